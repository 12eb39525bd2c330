namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessNotificationSeverity", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Crm.Sdk.Messages")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum BusinessNotificationSeverity : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Warning = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Information = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserDefined = 4,
    }
}
