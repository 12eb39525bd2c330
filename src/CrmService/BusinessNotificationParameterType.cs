namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.DataContractAttribute(Name="BusinessNotificationParameterType", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Crm.Sdk.Messages")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum BusinessNotificationParameterType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Attribute = 2,
    }
}
