namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.DataContractAttribute(Name="ManyToManyRelationshipMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ManyToManyRelationshipMetadata : object {
        
        private CopyRecordSettingsAreaNew.CrmService.BooleanManagedProperty IsCustomizableField;
        
        private string SchemaNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CopyRecordSettingsAreaNew.CrmService.BooleanManagedProperty IsCustomizable {
            get {
                return this.IsCustomizableField;
            }
            set {
                this.IsCustomizableField = value;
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
