namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.DataContractAttribute(Name="EntityFilters", Namespace="http://schemas.microsoft.com/xrm/2011/Metadata")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.FlagsAttribute()]
    public enum EntityFilters : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Attributes = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Relationships = 8,
    }
}
