namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.DataContractAttribute(Name="AttributeRequiredLevel", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum AttributeRequiredLevel : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SystemRequired = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ApplicationRequired = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Recommended = 3,
    }
}
