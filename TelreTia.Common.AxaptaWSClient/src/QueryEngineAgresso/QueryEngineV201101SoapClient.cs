#pragma warning disable 1591

namespace TelreTia.Common.AxaptaWSClient.QueryEngineAgresso {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.agresso.com/QueryEngineService/QueryEngineV201101")]
    public partial class WSCredentials {
        
        /// <remarks/>
        public string Username { get; set; }
        
        /// <remarks/>
        public string Client { get; set; }
        
        /// <remarks/>
        public string Password { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.agresso.com/QueryEngineService/QueryEngineV201101")]
    public partial class InputForTemplateResult {
        
        /// <remarks/>
        public long TemplateId { get; set; }
        
        /// <remarks/>
        public TemplateResultOptions TemplateResultOptions { get; set; }
        
        /// <remarks/>
        public SearchCriteriaProperties[] SearchCriteriaPropertiesList { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.agresso.com/QueryEngineService/QueryEngineV201101")]
    public partial class TemplateResultOptions {
        
        /// <remarks/>
        public bool ShowDescriptions { get; set; }
        
        /// <remarks/>
        public bool Aggregated { get; set; }
        
        /// <remarks/>
        public bool OverrideAggregation { get; set; }
        
        /// <remarks/>
        public bool CalculateFormulas { get; set; }
        
        /// <remarks/>
        public bool FormatAlternativeBreakColumns { get; set; }
        
        /// <remarks/>
        public bool RemoveHiddenColumns { get; set; }
        
        /// <remarks/>
        public string Filter { get; set; }
        
        /// <remarks/>
        public int FirstRecord { get; set; }
        
        /// <remarks/>
        public int LastRecord { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.agresso.com/QueryEngineService/QueryEngineV201101")]
    public partial class SearchCriteria {
        
        /// <remarks/>
        public SearchCriteriaProperties[] SearchCriteriaPropertiesList { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.agresso.com/QueryEngineService/QueryEngineV201101")]
    public partial class SearchCriteriaProperties {
        
        /// <remarks/>
        public string ColumnName { get; set; }
        
        /// <remarks/>
        public string Description { get; set; }
        
        /// <remarks/>
        public string RestrictionType { get; set; }
        
        /// <remarks/>
        public string FromValue { get; set; }
        
        /// <remarks/>
        public string ToValue { get; set; }
        
        /// <remarks/>
        public int DataType { get; set; }
        
        /// <remarks/>
        public int DataLength { get; set; }
        
        /// <remarks/>
        public int DataCase { get; set; }
        
        /// <remarks/>
        public bool IsParameter { get; set; }
        
        /// <remarks/>
        public bool IsVisible { get; set; }
        
        /// <remarks/>
        public bool IsPrompt { get; set; }
        
        /// <remarks/>
        public bool IsMandatory { get; set; }
        
        /// <remarks/>
        public bool CanBeOverridden { get; set; }
        
        /// <remarks/>
        public string RelDateCrit { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.agresso.com/QueryEngineService/QueryEngineV201101")]
    public partial class TemplateResultAsDataSet {
        
        /// <remarks/>
        public System.Data.DataSet TemplateResult { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.agresso.com/QueryEngineService/QueryEngineV201101")]
    public partial class TemplateResultAsXML {
        
        /// <remarks/>
        public string TemplateResult { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.agresso.com/QueryEngineService/QueryEngineV201101")]
    public partial class TemplateProperties {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.agresso.com/QueryEngineService/QueryEngineV201101")]
    public partial class Expression {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.agresso.com/QueryEngineService/QueryEngineV201101")]
    public partial class StatisticalFormula {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.agresso.com/QueryEngineService/QueryEngineV201101")]
    public partial class FormatInfo {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.agresso.com/QueryEngineService/QueryEngineV201101")]
    public partial class TemplateList {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.agresso.com/QueryEngineService/QueryEngineV201101")]
    public partial class TemplateMetaData {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class QueryEngineV201101SoapClient : System.ServiceModel.ClientBase<QueryEngineV201101Soap>, QueryEngineV201101Soap {
        
        public QueryEngineV201101SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public TemplateProperties GetTemplateProperties(long templateId, WSCredentials credentials) {
            return base.Channel.GetTemplateProperties(templateId, credentials);
        }
        
        public System.Threading.Tasks.Task<TemplateProperties> GetTemplatePropertiesAsync(long templateId, WSCredentials credentials) {
            return base.Channel.GetTemplatePropertiesAsync(templateId, credentials);
        }
        
        public TemplateResultAsDataSet GetTemplateResultAsDataSet(InputForTemplateResult input, WSCredentials credentials) {
            return base.Channel.GetTemplateResultAsDataSet(input, credentials);
        }
        
        public System.Threading.Tasks.Task<TemplateResultAsDataSet> GetTemplateResultAsDataSetAsync(InputForTemplateResult input, WSCredentials credentials) {
            return base.Channel.GetTemplateResultAsDataSetAsync(input, credentials);
        }
        
        public TemplateResultOptions GetTemplateResultOptions(WSCredentials credentials) {
            return base.Channel.GetTemplateResultOptions(credentials);
        }
        
        public System.Threading.Tasks.Task<TemplateResultOptions> GetTemplateResultOptionsAsync(WSCredentials credentials) {
            return base.Channel.GetTemplateResultOptionsAsync(credentials);
        }
        
        public TemplateResultAsXML GetTemplateResultAsXML(InputForTemplateResult input, WSCredentials credentials) {
            return base.Channel.GetTemplateResultAsXML(input, credentials);
        }
        
        public System.Threading.Tasks.Task<TemplateResultAsXML> GetTemplateResultAsXMLAsync(InputForTemplateResult input, WSCredentials credentials) {
            return base.Channel.GetTemplateResultAsXMLAsync(input, credentials);
        }
        
        public SearchCriteria GetSearchCriteria(long templateId, bool hideUnused, WSCredentials credentials) {
            return base.Channel.GetSearchCriteria(templateId, hideUnused, credentials);
        }
        
        public System.Threading.Tasks.Task<SearchCriteria> GetSearchCriteriaAsync(long templateId, bool hideUnused, WSCredentials credentials) {
            return base.Channel.GetSearchCriteriaAsync(templateId, hideUnused, credentials);
        }
        
        public Expression GetExpression(long templateId, WSCredentials credentials) {
            return base.Channel.GetExpression(templateId, credentials);
        }
        
        public System.Threading.Tasks.Task<Expression> GetExpressionAsync(long templateId, WSCredentials credentials) {
            return base.Channel.GetExpressionAsync(templateId, credentials);
        }
        
        public StatisticalFormula GetStatisticalFormula(long templateId, WSCredentials credentials) {
            return base.Channel.GetStatisticalFormula(templateId, credentials);
        }
        
        public System.Threading.Tasks.Task<StatisticalFormula> GetStatisticalFormulaAsync(long templateId, WSCredentials credentials) {
            return base.Channel.GetStatisticalFormulaAsync(templateId, credentials);
        }
        
        public FormatInfo GetFormatInfo(long templateId, WSCredentials credentials) {
            return base.Channel.GetFormatInfo(templateId, credentials);
        }
        
        public System.Threading.Tasks.Task<FormatInfo> GetFormatInfoAsync(long templateId, WSCredentials credentials) {
            return base.Channel.GetFormatInfoAsync(templateId, credentials);
        }
        
        public TemplateList GetTemplateList(string formList, string descrList, WSCredentials credentials) {
            return base.Channel.GetTemplateList(formList, descrList, credentials);
        }
        
        public System.Threading.Tasks.Task<TemplateList> GetTemplateListAsync(string formList, string descrList, WSCredentials credentials) {
            return base.Channel.GetTemplateListAsync(formList, descrList, credentials);
        }
        
        public TemplateMetaData GetTemplateMetaData(long templateId, WSCredentials credentials) {
            return base.Channel.GetTemplateMetaData(templateId, credentials);
        }
        
        public System.Threading.Tasks.Task<TemplateMetaData> GetTemplateMetaDataAsync(long templateId, WSCredentials credentials) {
            return base.Channel.GetTemplateMetaDataAsync(templateId, credentials);
        }
        
        public string About() {
            return base.Channel.About();
        }
        
        public System.Threading.Tasks.Task<string> AboutAsync() {
            return base.Channel.AboutAsync();
        }
    }
}

#pragma warning restore 1591
