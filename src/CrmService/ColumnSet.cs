namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.DataContractAttribute(Name="ColumnSet", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class ColumnSet : object {
        
        private bool AllColumnsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllColumns {
            get {
                return this.AllColumnsField;
            }
            set {
                this.AllColumnsField = value;
            }
        }
    }
}
