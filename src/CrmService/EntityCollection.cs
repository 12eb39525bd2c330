namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class EntityCollection : object {
        
        private System.Collections.ObjectModel.ObservableCollection<CopyRecordSettingsAreaNew.CrmService.Entity> EntitiesField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<CopyRecordSettingsAreaNew.CrmService.Entity> Entities {
            get {
                return this.EntitiesField;
            }
            set {
                this.EntitiesField = value;
            }
        }
    }
}
