namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RetrieveMultipleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public RetrieveMultipleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CopyRecordSettingsAreaNew.CrmService.EntityCollection Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CopyRecordSettingsAreaNew.CrmService.EntityCollection)(this.results[0]));
            }
        }
    }
}
