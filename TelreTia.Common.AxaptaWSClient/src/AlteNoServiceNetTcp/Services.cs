#pragma warning disable 1591

namespace TelreTia.Common.AxaptaWSClient.AlteNoServiceNetTcp {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts")]
    public partial class CallContext {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Company { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Language { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string LogonAsUser { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string MessageId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string PartitionKey { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey")]
    public partial class EntityKey {
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public KeyField[] KeyData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey")]
    public partial class KeyField {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Field { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Value { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/QueryCriteria")]
    public partial class QueryCriteria {
        [System.Xml.Serialization.XmlElementAttribute("CriteriaElement", Order=0)]
        public CriteriaElement[] CriteriaElement { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/QueryCriteria")]
    public partial class CriteriaElement {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DataSourceName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FieldName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Operator Operator { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Value1 { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Value2 { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/QueryCriteria")]
    public enum Operator {
        Equal,
        NotEqual,
        Greater,
        GreaterOrEqual,
        Less,
        LessOrEqual,
        Range,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder")]
    public partial class AxdSalesOrder {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string DocPurpose { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string SenderId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("SalesTable", Order=2)]
        public AxdEntity_SalesTable[] SalesTable { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<AxdEnum_boolean> ClearNilFieldsOnUpdate { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClearNilFieldsOnUpdateSpecified { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Customer")]
    public partial class AxdCustomer {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string DocPurpose { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string SenderId { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("CustTable", Order=2)]
        public AxdEntity_CustTable[] CustTable { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<AxdEnum_boolean> ClearNilFieldsOnUpdate { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClearNilFieldsOnUpdateSpecified { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/services", ConfigurationName="AlteNoServiceNetTcp.SalesOrderService")]
    public interface SalesOrderService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/SalesOrderService/create", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/SalesOrderService/createResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalesOrderServiceCreateResponse create(SalesOrderServiceCreateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/SalesOrderService/find", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/SalesOrderService/findResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalesOrderServiceFindResponse find(SalesOrderServiceFindRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/SalesOrderService/read", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/SalesOrderService/readResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalesOrderServiceReadResponse read(SalesOrderServiceReadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/SalesOrderService/update", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/SalesOrderService/updateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SalesOrderServiceUpdateResponse update(SalesOrderServiceUpdateRequest request);
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalesOrderServiceCreateRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class SalesOrderServiceCreateRequest {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts")]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder", Order=0)]
        public AxdSalesOrder SalesOrder;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalesOrderServiceCreateResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class SalesOrderServiceCreateResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKeyList", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey", IsNullable=false)]
        public EntityKey[] EntityKeyList;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalesOrderServiceFindRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class SalesOrderServiceFindRequest {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts")]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/QueryCriteria", Order=0)]
        public QueryCriteria QueryCriteria;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalesOrderServiceFindResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class SalesOrderServiceFindResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder", Order=0)]
        public AxdSalesOrder SalesOrder;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalesOrderServiceReadRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class SalesOrderServiceReadRequest {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts")]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKeyList", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey", IsNullable=false)]
        public EntityKey[] EntityKeyList;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalesOrderServiceReadResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class SalesOrderServiceReadResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder", Order=0)]
        public AxdSalesOrder SalesOrder;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalesOrderServiceUpdateRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class SalesOrderServiceUpdateRequest {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts")]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKeyList", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey", IsNullable=false)]
        public EntityKey[] EntityKeyList;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/SalesOrder", Order=1)]
        public AxdSalesOrder SalesOrder;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="SalesOrderServiceUpdateResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class SalesOrderServiceUpdateResponse {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SalesOrderServiceClient : System.ServiceModel.ClientBase<SalesOrderService>, SalesOrderService {
        
        public SalesOrderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        SalesOrderServiceCreateResponse SalesOrderService.create(SalesOrderServiceCreateRequest request) {
            return base.Channel.create(request);
        }
        
        public EntityKey[] create(CallContext CallContext, AxdSalesOrder SalesOrder) {
            SalesOrderServiceCreateRequest inValue = new SalesOrderServiceCreateRequest();
            inValue.CallContext = CallContext;
            inValue.SalesOrder = SalesOrder;
            SalesOrderServiceCreateResponse retVal = ((SalesOrderService)(this)).create(inValue);
            return retVal.EntityKeyList;
        }
        
        SalesOrderServiceFindResponse SalesOrderService.find(SalesOrderServiceFindRequest request) {
            return base.Channel.find(request);
        }
        
        public AxdSalesOrder find(CallContext CallContext, QueryCriteria QueryCriteria) {
            SalesOrderServiceFindRequest inValue = new SalesOrderServiceFindRequest();
            inValue.CallContext = CallContext;
            inValue.QueryCriteria = QueryCriteria;
            SalesOrderServiceFindResponse retVal = ((SalesOrderService)(this)).find(inValue);
            return retVal.SalesOrder;
        }
        
        SalesOrderServiceReadResponse SalesOrderService.read(SalesOrderServiceReadRequest request) {
            return base.Channel.read(request);
        }
        
        public AxdSalesOrder read(CallContext CallContext, EntityKey[] EntityKeyList) {
            SalesOrderServiceReadRequest inValue = new SalesOrderServiceReadRequest();
            inValue.CallContext = CallContext;
            inValue.EntityKeyList = EntityKeyList;
            SalesOrderServiceReadResponse retVal = ((SalesOrderService)(this)).read(inValue);
            return retVal.SalesOrder;
        }
        
        SalesOrderServiceUpdateResponse SalesOrderService.update(SalesOrderServiceUpdateRequest request) {
            return base.Channel.update(request);
        }
        
        public void update(CallContext CallContext, EntityKey[] EntityKeyList, AxdSalesOrder SalesOrder) {
            SalesOrderServiceUpdateRequest inValue = new SalesOrderServiceUpdateRequest();
            inValue.CallContext = CallContext;
            inValue.EntityKeyList = EntityKeyList;
            inValue.SalesOrder = SalesOrder;
            ((SalesOrderService)(this)).update(inValue);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/services", ConfigurationName="AlteNoServiceNetTcp.CustomerService")]
    public interface CustomerService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.microsoft.com/dynamics/2008/01/services/CustomerService/read", ReplyAction="http://schemas.microsoft.com/dynamics/2008/01/services/CustomerService/readResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CustomerServiceReadResponse read(CustomerServiceReadRequest request);
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CustomerServiceReadRequest", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class CustomerServiceReadRequest {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.microsoft.com/dynamics/2010/01/datacontracts")]
        public CallContext CallContext;
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKeyList", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/dynamics/2006/02/documents/EntityKey", IsNullable=false)]
        public EntityKey[] EntityKeyList;
    }
    
    [System.ServiceModel.MessageContractAttribute(WrapperName="CustomerServiceReadResponse", WrapperNamespace="http://schemas.microsoft.com/dynamics/2008/01/services", IsWrapped=true)]
    public partial class CustomerServiceReadResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://schemas.microsoft.com/dynamics/2008/01/documents/Customer", Order=0)]
        public AxdCustomer Customer;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CustomerServiceClient : System.ServiceModel.ClientBase<CustomerService>, CustomerService {
        
        public CustomerServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        CustomerServiceReadResponse CustomerService.read(CustomerServiceReadRequest request) {
            return base.Channel.read(request);
        }
        
        public AxdCustomer read(CallContext CallContext, EntityKey[] EntityKeyList) {
            CustomerServiceReadRequest inValue = new CustomerServiceReadRequest();
            inValue.CallContext = CallContext;
            inValue.EntityKeyList = EntityKeyList;
            CustomerServiceReadResponse retVal = ((CustomerService)(this)).read(inValue);
            return retVal.Customer;
        }
    }
}
