namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.DataContractAttribute(Name="AttributeMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class AttributeMetadata : object {
        
        private CopyRecordSettingsAreaNew.CrmService.Label DisplayNameField;
        
        private System.Nullable<bool> IsValidForCreateField;
        
        private string LogicalNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CopyRecordSettingsAreaNew.CrmService.Label DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                this.DisplayNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsValidForCreate {
            get {
                return this.IsValidForCreateField;
            }
            set {
                this.IsValidForCreateField = value;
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
    }
}
