namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityMetadata", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class EntityMetadata : object {
        
        private System.Collections.ObjectModel.ObservableCollection<CopyRecordSettingsAreaNew.CrmService.AttributeMetadata> AttributesField;
        
        private System.Nullable<bool> IsValidForAdvancedFindField;
        
        private string LogicalNameField;
        
        private System.Collections.ObjectModel.ObservableCollection<CopyRecordSettingsAreaNew.CrmService.ManyToManyRelationshipMetadata> ManyToManyRelationshipsField;
        
        private System.Collections.ObjectModel.ObservableCollection<CopyRecordSettingsAreaNew.CrmService.OneToManyRelationshipMetadata> OneToManyRelationshipsField;
        
        private string PrimaryIdAttributeField;
        
        private string SchemaNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CopyRecordSettingsAreaNew.CrmService.AttributeMetadata> Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
        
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
        public string LogicalName {
            get {
                return this.LogicalNameField;
            }
            set {
                this.LogicalNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CopyRecordSettingsAreaNew.CrmService.ManyToManyRelationshipMetadata> ManyToManyRelationships {
            get {
                return this.ManyToManyRelationshipsField;
            }
            set {
                this.ManyToManyRelationshipsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CopyRecordSettingsAreaNew.CrmService.OneToManyRelationshipMetadata> OneToManyRelationships {
            get {
                return this.OneToManyRelationshipsField;
            }
            set {
                this.OneToManyRelationshipsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimaryIdAttribute {
            get {
                return this.PrimaryIdAttributeField;
            }
            set {
                this.PrimaryIdAttributeField = value;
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
