namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ExecuteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public ExecuteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CopyRecordSettingsAreaNew.CrmService.OrganizationResponse Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CopyRecordSettingsAreaNew.CrmService.OrganizationResponse)(this.results[0]));
            }
        }
    }
}
