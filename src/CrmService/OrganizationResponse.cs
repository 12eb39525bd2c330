namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationResponse", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CopyRecordSettingsAreaNew.CrmService.EntityMetadata))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<CopyRecordSettingsAreaNew.CrmService.EntityMetadata>))]
    public partial class OrganizationResponse : object {
        
        private string ResponseNameField;
        
        private CopyRecordSettingsAreaNew.CrmService.ParameterCollection ResultsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResponseName {
            get {
                return this.ResponseNameField;
            }
            set {
                this.ResponseNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CopyRecordSettingsAreaNew.CrmService.ParameterCollection Results {
            get {
                return this.ResultsField;
            }
            set {
                this.ResultsField = value;
            }
        }
        
        public object this[string key] {
            get {
                return this.ResultsField[key];
            }
        }
    }
}
