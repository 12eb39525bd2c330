namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.DataContractAttribute(Name="Entity", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class Entity : object {
        
        public Entity() {
            this.AttributesField = new CopyRecordSettingsAreaNew.CrmService.AttributeCollection();
        }
        
        private CopyRecordSettingsAreaNew.CrmService.AttributeCollection AttributesField;
        
        private System.Guid IdField;
        
        private string LogicalNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CopyRecordSettingsAreaNew.CrmService.AttributeCollection Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LogicalName {
            get {
                return this.LogicalNameField;
            }
            set {
                this.LogicalNameField = value;
            }
        }
        
        public object this[string key] {
            get {
                return this.AttributesField[key];
            }
            set {
                this.AttributesField[key] = value;
            }
        }
    }
}
