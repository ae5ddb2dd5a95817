#pragma warning disable 1591

namespace TelreTia.Common.AxaptaWSClient.PKLWebService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CornReceptionServiceSoap", Namespace="http://tempuri.org/")]
    public partial class CornReceptionService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public CornReceptionService() {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetWeighingNoteInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public WeighingNoteInfo GetWeighingNoteInfo(string tag) {
            object[] results = this.Invoke("GetWeighingNoteInfo", new object[] {
                        tag});
            return ((WeighingNoteInfo)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ExistsTag", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ExistsTag(string tag) {
            object[] results = this.Invoke("ExistsTag", new object[] {
                        tag});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetTareWeight", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode SetTareWeight(string tag, double weight) {
            object[] results = this.Invoke("SetTareWeight", new object[] {
                        tag,
                        weight});
            return ((ErrorCode)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetGrossWeight", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ErrorCode SetGrossWeight(string tag, double weight) {
            object[] results = this.Invoke("SetGrossWeight", new object[] {
                        tag,
                        weight});
            return ((ErrorCode)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class WeighingNoteInfo {
        
        /// <remarks/>
        public int CornReceptionNo { get; set; }
        
        /// <remarks/>
        public string Comment { get; set; }
        
        /// <remarks/>
        public string ContractNo { get; set; }
        
        /// <remarks/>
        public string ProductType { get; set; }
        
        /// <remarks/>
        public string SampleMark { get; set; }
        
        /// <remarks/>
        public string SupplierAddress { get; set; }
        
        /// <remarks/>
        public string SupplierAddress2 { get; set; }
        
        /// <remarks/>
        public string SupplierCity { get; set; }
        
        /// <remarks/>
        public int SupplierID { get; set; }
        
        /// <remarks/>
        public string SupplierName { get; set; }
        
        /// <remarks/>
        public string SupplierPhone { get; set; }
        
        /// <remarks/>
        public string SupplierZipCode { get; set; }
        
        /// <remarks/>
        public string TruckNo { get; set; }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum ErrorCode {
        
        /// <remarks/>
        Ok,
        
        /// <remarks/>
        Error,
    }
}

#pragma warning restore 1591
