namespace CopyRecordSettingsAreaNew.CrmService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.microsoft.com/xrm/2011/Contracts/Services", ConfigurationName="CrmService.IOrganizationService")]
    public interface IOrganizationService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/Create", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/CreateResponse")]
        System.IAsyncResult BeginCreate(CopyRecordSettingsAreaNew.CrmService.Entity entity, System.AsyncCallback callback, object asyncState);
        
        System.Guid EndCreate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/Update", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/UpdateResponse")]
        System.IAsyncResult BeginUpdate(CopyRecordSettingsAreaNew.CrmService.Entity entity, System.AsyncCallback callback, object asyncState);
        
        void EndUpdate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/Delete", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/DeleteResponse")]
        System.IAsyncResult BeginDelete(string entityName, System.Guid id, System.AsyncCallback callback, object asyncState);
        
        void EndDelete(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/Execute", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/ExecuteResponse")]
        System.IAsyncResult BeginExecute(CopyRecordSettingsAreaNew.CrmService.OrganizationRequest request, System.AsyncCallback callback, object asyncState);
        
        CopyRecordSettingsAreaNew.CrmService.OrganizationResponse EndExecute(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/RetrieveMultiple", ReplyAction="http://schemas.microsoft.com/xrm/2011/Contracts/Services/IOrganizationService/RetrieveMultipleResponse")]
        System.IAsyncResult BeginRetrieveMultiple(CopyRecordSettingsAreaNew.CrmService.QueryExpression query, System.AsyncCallback callback, object asyncState);
        
        CopyRecordSettingsAreaNew.CrmService.EntityCollection EndRetrieveMultiple(System.IAsyncResult result);
    }
}
