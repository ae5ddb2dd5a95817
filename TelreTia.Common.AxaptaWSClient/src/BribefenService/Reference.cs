namespace TelreTia.Common.AxaptaWSClient.BribefenService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void WeightCompletedEventHandler(object sender, WeightCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void CanChangeWeightCompletedEventHandler(object sender, CanChangeWeightCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void CanChangeOrderCompletedEventHandler(object sender, CanChangeOrderCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    public delegate void TestCommunicationCompletedEventHandler(object sender, TestCommunicationCompletedEventArgs e);
}
