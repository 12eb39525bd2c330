namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.DataContractAttribute(Name="OneToManyRelationshipMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class OneToManyRelationshipMetadata : object {
        
        private System.Nullable<bool> IsValidForAdvancedFindField;
        
        private string ReferencingEntityField;
        
        private string SchemaNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsValidForAdvancedFind {
            get {
                return this.IsValidForAdvancedFindField;
            }
            set {
                this.IsValidForAdvancedFindField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferencingEntity {
            get {
                return this.ReferencingEntityField;
            }
            set {
                this.ReferencingEntityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SchemaName {
            get {
                return this.SchemaNameField;
            }
            set {
                this.SchemaNameField = value;
            }
        }
    }
}
