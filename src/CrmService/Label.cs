namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.DataContractAttribute(Name="Label", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class Label : object {
        
        private CopyRecordSettingsAreaNew.CrmService.LocalizedLabel UserLocalizedLabelField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CopyRecordSettingsAreaNew.CrmService.LocalizedLabel UserLocalizedLabel {
            get {
                return this.UserLocalizedLabelField;
            }
            set {
                this.UserLocalizedLabelField = value;
            }
        }
    }
}
