namespace TelreTia.Common.AxaptaWSClient.QueryEngineAgresso {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://services.agresso.com/QueryEngineService/QueryEngineV201101", ConfigurationName="QueryEngineAgresso.QueryEngineV201101Soap")]
    public interface QueryEngineV201101Soap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetTemplateProperties" +
            "", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.TemplateProperties GetTemplateProperties(long templateId, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetTemplateProperties" +
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.TemplateProperties> GetTemplatePropertiesAsync(long templateId, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetTemplateResul" +
            "tAsDataSet", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.TemplateResultAsDataSet GetTemplateResultAsDataSet(TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.InputForTemplateResult input, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetTemplateResul" +
            "tAsDataSet", ReplyAction="*")]
        System.Threading.Tasks.Task<TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.TemplateResultAsDataSet> GetTemplateResultAsDataSetAsync(TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.InputForTemplateResult input, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetTemplateResul" +
            "tOptions", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.TemplateResultOptions GetTemplateResultOptions(TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetTemplateResul" +
            "tOptions", ReplyAction="*")]
        System.Threading.Tasks.Task<TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.TemplateResultOptions> GetTemplateResultOptionsAsync(TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetTemplateResul" +
            "tAsXML", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.TemplateResultAsXML GetTemplateResultAsXML(TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.InputForTemplateResult input, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetTemplateResul" +
            "tAsXML", ReplyAction="*")]
        System.Threading.Tasks.Task<TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.TemplateResultAsXML> GetTemplateResultAsXMLAsync(TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.InputForTemplateResult input, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetSearchCriteri" +
            "a", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.SearchCriteria GetSearchCriteria(long templateId, bool hideUnused, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetSearchCriteri" +
            "a", ReplyAction="*")]
        System.Threading.Tasks.Task<TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.SearchCriteria> GetSearchCriteriaAsync(long templateId, bool hideUnused, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetExpression", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.Expression GetExpression(long templateId, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetExpression", ReplyAction="*")]
        System.Threading.Tasks.Task<TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.Expression> GetExpressionAsync(long templateId, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetStatisticalFo" +
            "rmula", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.StatisticalFormula GetStatisticalFormula(long templateId, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetStatisticalFo" +
            "rmula", ReplyAction="*")]
        System.Threading.Tasks.Task<TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.StatisticalFormula> GetStatisticalFormulaAsync(long templateId, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetFormatInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.FormatInfo GetFormatInfo(long templateId, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetFormatInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.FormatInfo> GetFormatInfoAsync(long templateId, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetTemplateList" +
            "", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.TemplateList GetTemplateList(string formList, string descrList, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetTemplateList" +
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.TemplateList> GetTemplateListAsync(string formList, string descrList, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetTemplateMeta" +
            "Data", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.TemplateMetaData GetTemplateMetaData(long templateId, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/GetTemplateMeta" +
            "Data", ReplyAction="*")]
        System.Threading.Tasks.Task<TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.TemplateMetaData> GetTemplateMetaDataAsync(long templateId, TelreTia.Common.AxaptaWSClient.QueryEngineAgresso.WSCredentials credentials);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/About", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string About();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://services.agresso.com/QueryEngineService/QueryEngineV201101/About", ReplyAction="*")]
        System.Threading.Tasks.Task<string> AboutAsync();
    }
}
