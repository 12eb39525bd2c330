namespace CopyRecordSettingsAreaNew.CrmService {
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="AttributeCollection", Namespace="http://schemas.microsoft.com/xrm/2011/Contracts", ItemName="KeyValuePairOfstringanyType")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class AttributeCollection : CopyRecordSettingsAreaNew.CrmService.DataCollection {
    }
}
