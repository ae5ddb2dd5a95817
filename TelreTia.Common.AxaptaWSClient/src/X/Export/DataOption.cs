namespace TelreTia.Common.AxaptaWSClient.X.Export {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataOption", Namespace="http://ws.xledger.net/")]
    public enum DataOption {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Open,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Closed,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All,
    }
}
