namespace TelreTia.Common.AxaptaWSClient.Webgate {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://webservice.tarp.dk", ConfigurationName="Webgate.IWebgate")]
    public interface IWebgate {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://webservice.tarp.dk/IWebgate/CheckLogin", ReplyAction="https://webservice.tarp.dk" +
            "/IWebgate/CheckLoginResponse")]
        TelreTia.Common.AxaptaWSClient.Webgate.wgLoginResponse CheckLogin(TelreTia.Common.AxaptaWSClient.Webgate.wgLoginRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://webservice.tarp.dk/IWebgate/GetProjectBox", ReplyAction="https://webservice.tarp.d" +
            "k/IWebgate/GetProjectBoxResponse")]
        TelreTia.Common.AxaptaWSClient.Webgate.wgUserProjectBoxResponse GetProjectBox(TelreTia.Common.AxaptaWSClient.Webgate.wgToken Token);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://webservice.tarp.dk/IWebgate/GetNewestPosition", ReplyAction="https://webservice.tarp" +
            ".dk/IWebgate/GetNewestPositionResponse")]
        TelreTia.Common.AxaptaWSClient.Webgate.wgNewestPositionResponse GetNewestPosition(TelreTia.Common.AxaptaWSClient.Webgate.wgToken Token, int BoxId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://webservice.tarp.dk/IWebgate/GetTourDays", ReplyAction="https://webservice.tarp.dk/IWe" +
            "bgate/GetTourDaysResponse")]
        TelreTia.Common.AxaptaWSClient.Webgate.wgTourDaysResponse GetTourDays(TelreTia.Common.AxaptaWSClient.Webgate.wgTourDaysRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://webservice.tarp.dk/IWebgate/GetTours", ReplyAction="https://webservice.tarp.dk/IWeb" +
            "gate/GetToursResponse")]
        TelreTia.Common.AxaptaWSClient.Webgate.wgToursResponse GetTours(TelreTia.Common.AxaptaWSClient.Webgate.wgToursRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://webservice.tarp.dk/IWebgate/GetTour", ReplyAction="https://webservice.tarp.dk/IWeb" +
            "gate/GetTourResponse")]
        TelreTia.Common.AxaptaWSClient.Webgate.wgTourResponse GetTour(TelreTia.Common.AxaptaWSClient.Webgate.wgTourRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://webservice.tarp.dk/IWebgate/EditTour", ReplyAction="https://webservice.tarp.dk/IWe" +
            "bgate/EditTourResponse")]
        TelreTia.Common.AxaptaWSClient.Webgate.wgTourEditResponse EditTour(TelreTia.Common.AxaptaWSClient.Webgate.wgTourEditRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://webservice.tarp.dk/IWebgate/GetOrderNoTours", ReplyAction="https://webservice.tarp" +
            ".dk/IWebgate/GetOrderNoToursResponse")]
        TelreTia.Common.AxaptaWSClient.Webgate.wgOrderNoResponse GetOrderNoTours(TelreTia.Common.AxaptaWSClient.Webgate.wgOrderNoRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://webservice.tarp.dk/IWebgate/GetDrivingbook", ReplyAction="https://webservice.tarp." +
            "dk/IWebgate/GetDrivingbookResponse")]
        TelreTia.Common.AxaptaWSClient.Webgate.wgDrivingbookResponse GetDrivingbook(TelreTia.Common.AxaptaWSClient.Webgate.wgDrivingbookRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://webservice.tarp.dk/IWebgate/InsertPositions", ReplyAction="https://webservice.tar" +
            "p.dk/IWebgate/InsertPositionsResponse")]
        TelreTia.Common.AxaptaWSClient.Webgate.wgInsertPositionsResponse InsertPositions(TelreTia.Common.AxaptaWSClient.Webgate.wgInsertPositionsRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://webservice.tarp.dk/IWebgate/GetLogs", ReplyAction="https://webservice.tarp.dk/IWeb" +
            "gate/GetLogsResponse")]
        TelreTia.Common.AxaptaWSClient.Webgate.wgGetLogResponse GetLogs(TelreTia.Common.AxaptaWSClient.Webgate.wgGetLogRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://webservice.tarp.dk/IWebgate/GetWeights", ReplyAction="https://webservice.tarp.dk/I" +
            "Webgate/GetWeightsResponse")]
        TelreTia.Common.AxaptaWSClient.Webgate.wgGetWeightResponse GetWeights(TelreTia.Common.AxaptaWSClient.Webgate.wgGetWeightRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://webservice.tarp.dk/IWebgate/GetWeightMessages", ReplyAction="https://webservice.ta" +
            "rp.dk/IWebgate/GetWeightMessagesResponse")]
        TelreTia.Common.AxaptaWSClient.Webgate.wgGetWeightMessageResponse GetWeightMessages(TelreTia.Common.AxaptaWSClient.Webgate.wgGetWeightMessageRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://webservice.tarp.dk/IWebgate/GetWeightProducts", ReplyAction="https://webservice.ta" +
            "rp.dk/IWebgate/GetWeightProductsResponse")]
        TelreTia.Common.AxaptaWSClient.Webgate.wgGetWeightProductResponse GetWeightProducts(TelreTia.Common.AxaptaWSClient.Webgate.wgGetWeightProductRequest Request);
    }
}
