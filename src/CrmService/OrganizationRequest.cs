namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.DataContractAttribute(Name="OrganizationRequest", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CopyRecordSettingsAreaNew.CrmService.EntityFilters))]
    public partial class OrganizationRequest : object {
        
        public OrganizationRequest() {
            this.ParametersField = new CopyRecordSettingsAreaNew.CrmService.ParameterCollection();
        }
        
        private CopyRecordSettingsAreaNew.CrmService.ParameterCollection ParametersField;
        
        private string RequestNameField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CopyRecordSettingsAreaNew.CrmService.ParameterCollection Parameters {
            get {
                return this.ParametersField;
            }
            set {
                this.ParametersField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestName {
            get {
                return this.RequestNameField;
            }
            set {
                this.RequestNameField = value;
            }
        }
        
        public object this[string key] {
            get {
                return this.ParametersField[key];
            }
            set {
                this.ParametersField[key] = value;
            }
        }
    }
}
