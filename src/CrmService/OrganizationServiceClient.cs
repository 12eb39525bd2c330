namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class OrganizationServiceClient : System.ServiceModel.ClientBase<CopyRecordSettingsAreaNew.CrmService.IOrganizationService>, CopyRecordSettingsAreaNew.CrmService.IOrganizationService {
        
        private BeginOperationDelegate onBeginCreateDelegate;
        
        private EndOperationDelegate onEndCreateDelegate;
        
        private System.Threading.SendOrPostCallback onCreateCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateDelegate;
        
        private EndOperationDelegate onEndUpdateDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateCompletedDelegate;
        
        private BeginOperationDelegate onBeginDeleteDelegate;
        
        private EndOperationDelegate onEndDeleteDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteCompletedDelegate;
        
        private BeginOperationDelegate onBeginExecuteDelegate;
        
        private EndOperationDelegate onEndExecuteDelegate;
        
        private System.Threading.SendOrPostCallback onExecuteCompletedDelegate;
        
        private BeginOperationDelegate onBeginRetrieveMultipleDelegate;
        
        private EndOperationDelegate onEndRetrieveMultipleDelegate;
        
        private System.Threading.SendOrPostCallback onRetrieveMultipleCompletedDelegate;
        
        public OrganizationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<CopyRecordSettingsAreaNew.CrmService.CreateCompletedEventArgs> CreateCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UpdateCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DeleteCompleted;
        
        public event System.EventHandler<CopyRecordSettingsAreaNew.CrmService.ExecuteCompletedEventArgs> ExecuteCompleted;
        
        public event System.EventHandler<CopyRecordSettingsAreaNew.CrmService.RetrieveMultipleCompletedEventArgs> RetrieveMultipleCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CopyRecordSettingsAreaNew.CrmService.IOrganizationService.BeginCreate(CopyRecordSettingsAreaNew.CrmService.Entity entity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreate(entity, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Guid CopyRecordSettingsAreaNew.CrmService.IOrganizationService.EndCreate(System.IAsyncResult result) {
            return base.Channel.EndCreate(result);
        }
        
        private System.IAsyncResult OnBeginCreate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CopyRecordSettingsAreaNew.CrmService.Entity entity = ((CopyRecordSettingsAreaNew.CrmService.Entity)(inValues[0]));
            return ((CopyRecordSettingsAreaNew.CrmService.IOrganizationService)(this)).BeginCreate(entity, callback, asyncState);
        }
        
        private object[] OnEndCreate(System.IAsyncResult result) {
            System.Guid retVal = ((CopyRecordSettingsAreaNew.CrmService.IOrganizationService)(this)).EndCreate(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateCompleted(object state) {
            if ((this.CreateCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CreateCompleted(this, new CopyRecordSettingsAreaNew.CrmService.CreateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateAsync(CopyRecordSettingsAreaNew.CrmService.Entity entity) {
            if ((this.onBeginCreateDelegate == null)) {
                this.onBeginCreateDelegate = new BeginOperationDelegate(this.OnBeginCreate);
            }
            if ((this.onEndCreateDelegate == null)) {
                this.onEndCreateDelegate = new EndOperationDelegate(this.OnEndCreate);
            }
            if ((this.onCreateCompletedDelegate == null)) {
                this.onCreateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateCompleted);
            }
            base.InvokeAsync(this.onBeginCreateDelegate, new object[] {
                        entity}, this.onEndCreateDelegate, this.onCreateCompletedDelegate, null);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CopyRecordSettingsAreaNew.CrmService.IOrganizationService.BeginUpdate(CopyRecordSettingsAreaNew.CrmService.Entity entity, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdate(entity, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CopyRecordSettingsAreaNew.CrmService.IOrganizationService.EndUpdate(System.IAsyncResult result) {
            base.Channel.EndUpdate(result);
        }
        
        private System.IAsyncResult OnBeginUpdate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CopyRecordSettingsAreaNew.CrmService.Entity entity = ((CopyRecordSettingsAreaNew.CrmService.Entity)(inValues[0]));
            return ((CopyRecordSettingsAreaNew.CrmService.IOrganizationService)(this)).BeginUpdate(entity, callback, asyncState);
        }
        
        private object[] OnEndUpdate(System.IAsyncResult result) {
            ((CopyRecordSettingsAreaNew.CrmService.IOrganizationService)(this)).EndUpdate(result);
            return null;
        }
        
        private void OnUpdateCompleted(object state) {
            if ((this.UpdateCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateAsync(CopyRecordSettingsAreaNew.CrmService.Entity entity) {
            if ((this.onBeginUpdateDelegate == null)) {
                this.onBeginUpdateDelegate = new BeginOperationDelegate(this.OnBeginUpdate);
            }
            if ((this.onEndUpdateDelegate == null)) {
                this.onEndUpdateDelegate = new EndOperationDelegate(this.OnEndUpdate);
            }
            if ((this.onUpdateCompletedDelegate == null)) {
                this.onUpdateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateDelegate, new object[] {
                        entity}, this.onEndUpdateDelegate, this.onUpdateCompletedDelegate, null);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CopyRecordSettingsAreaNew.CrmService.IOrganizationService.BeginDelete(string entityName, System.Guid id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDelete(entityName, id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void CopyRecordSettingsAreaNew.CrmService.IOrganizationService.EndDelete(System.IAsyncResult result) {
            base.Channel.EndDelete(result);
        }
        
        private System.IAsyncResult OnBeginDelete(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string entityName = ((string)(inValues[0]));
            System.Guid id = ((System.Guid)(inValues[1]));
            return ((CopyRecordSettingsAreaNew.CrmService.IOrganizationService)(this)).BeginDelete(entityName, id, callback, asyncState);
        }
        
        private object[] OnEndDelete(System.IAsyncResult result) {
            ((CopyRecordSettingsAreaNew.CrmService.IOrganizationService)(this)).EndDelete(result);
            return null;
        }
        
        private void OnDeleteCompleted(object state) {
            if ((this.DeleteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteAsync(string entityName, System.Guid id) {
            if ((this.onBeginDeleteDelegate == null)) {
                this.onBeginDeleteDelegate = new BeginOperationDelegate(this.OnBeginDelete);
            }
            if ((this.onEndDeleteDelegate == null)) {
                this.onEndDeleteDelegate = new EndOperationDelegate(this.OnEndDelete);
            }
            if ((this.onDeleteCompletedDelegate == null)) {
                this.onDeleteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteDelegate, new object[] {
                        entityName, id}, this.onEndDeleteDelegate, this.onDeleteCompletedDelegate, null);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CopyRecordSettingsAreaNew.CrmService.IOrganizationService.BeginExecute(CopyRecordSettingsAreaNew.CrmService.OrganizationRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginExecute(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CopyRecordSettingsAreaNew.CrmService.OrganizationResponse CopyRecordSettingsAreaNew.CrmService.IOrganizationService.EndExecute(System.IAsyncResult result) {
            return base.Channel.EndExecute(result);
        }
        
        private System.IAsyncResult OnBeginExecute(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CopyRecordSettingsAreaNew.CrmService.OrganizationRequest request = ((CopyRecordSettingsAreaNew.CrmService.OrganizationRequest)(inValues[0]));
            return ((CopyRecordSettingsAreaNew.CrmService.IOrganizationService)(this)).BeginExecute(request, callback, asyncState);
        }
        
        private object[] OnEndExecute(System.IAsyncResult result) {
            CopyRecordSettingsAreaNew.CrmService.OrganizationResponse retVal = ((CopyRecordSettingsAreaNew.CrmService.IOrganizationService)(this)).EndExecute(result);
            return new object[] {
                    retVal};
        }
        
        private void OnExecuteCompleted(object state) {
            if ((this.ExecuteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ExecuteCompleted(this, new CopyRecordSettingsAreaNew.CrmService.ExecuteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ExecuteAsync(CopyRecordSettingsAreaNew.CrmService.OrganizationRequest request) {
            if ((this.onBeginExecuteDelegate == null)) {
                this.onBeginExecuteDelegate = new BeginOperationDelegate(this.OnBeginExecute);
            }
            if ((this.onEndExecuteDelegate == null)) {
                this.onEndExecuteDelegate = new EndOperationDelegate(this.OnEndExecute);
            }
            if ((this.onExecuteCompletedDelegate == null)) {
                this.onExecuteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnExecuteCompleted);
            }
            base.InvokeAsync(this.onBeginExecuteDelegate, new object[] {
                        request}, this.onEndExecuteDelegate, this.onExecuteCompletedDelegate, null);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CopyRecordSettingsAreaNew.CrmService.IOrganizationService.BeginRetrieveMultiple(CopyRecordSettingsAreaNew.CrmService.QueryExpression query, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRetrieveMultiple(query, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CopyRecordSettingsAreaNew.CrmService.EntityCollection CopyRecordSettingsAreaNew.CrmService.IOrganizationService.EndRetrieveMultiple(System.IAsyncResult result) {
            return base.Channel.EndRetrieveMultiple(result);
        }
        
        private System.IAsyncResult OnBeginRetrieveMultiple(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CopyRecordSettingsAreaNew.CrmService.QueryExpression query = ((CopyRecordSettingsAreaNew.CrmService.QueryExpression)(inValues[0]));
            return ((CopyRecordSettingsAreaNew.CrmService.IOrganizationService)(this)).BeginRetrieveMultiple(query, callback, asyncState);
        }
        
        private object[] OnEndRetrieveMultiple(System.IAsyncResult result) {
            CopyRecordSettingsAreaNew.CrmService.EntityCollection retVal = ((CopyRecordSettingsAreaNew.CrmService.IOrganizationService)(this)).EndRetrieveMultiple(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRetrieveMultipleCompleted(object state) {
            if ((this.RetrieveMultipleCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RetrieveMultipleCompleted(this, new CopyRecordSettingsAreaNew.CrmService.RetrieveMultipleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RetrieveMultipleAsync(CopyRecordSettingsAreaNew.CrmService.QueryExpression query) {
            if ((this.onBeginRetrieveMultipleDelegate == null)) {
                this.onBeginRetrieveMultipleDelegate = new BeginOperationDelegate(this.OnBeginRetrieveMultiple);
            }
            if ((this.onEndRetrieveMultipleDelegate == null)) {
                this.onEndRetrieveMultipleDelegate = new EndOperationDelegate(this.OnEndRetrieveMultiple);
            }
            if ((this.onRetrieveMultipleCompletedDelegate == null)) {
                this.onRetrieveMultipleCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRetrieveMultipleCompleted);
            }
            base.InvokeAsync(this.onBeginRetrieveMultipleDelegate, new object[] {
                        query}, this.onEndRetrieveMultipleDelegate, this.onRetrieveMultipleCompletedDelegate, null);
        }
    }
}
