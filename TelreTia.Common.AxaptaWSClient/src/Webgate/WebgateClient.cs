#pragma warning disable 1591

namespace TelreTia.Common.AxaptaWSClient.Webgate {
    using System.Runtime.Serialization;
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgDrivingbookRequest", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgDrivingbookRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgDrivingbookResponse", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgDrivingbookResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgError Error { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgError", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgError : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgGetLogRequest", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgGetLogRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgGetLogResponse", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgGetLogResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgError Error { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgGetWeightMessageRequest", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgGetWeightMessageRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgGetWeightMessageResponse", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgGetWeightMessageResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgError Error { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgGetWeightProductRequest", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgGetWeightProductRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgGetWeightProductResponse", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgGetWeightProductResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgError Error { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgGetWeightRequest", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgGetWeightRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BoxId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EndDate { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FromDate { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProjectId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgToken Token { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgGetWeightResponse", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgGetWeightResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgError Error { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgPosition[] Positions { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgInsertPositionsRequest", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgInsertPositionsRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgInsertPositionsResponse", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgInsertPositionsResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgError Error { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgLoginRequest", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgLoginRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgLoginResponse", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgLoginResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgError Error { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Token { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgNewestPositionResponse", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgNewestPositionResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgError Error { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgOrderNoRequest", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgOrderNoRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgOrderNoResponse", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgOrderNoResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgError Error { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgPosition", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgPosition : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BoxName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgWeight Weight { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgProjectBox", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgProjectBox : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BoxId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProjectId { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgToken", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgToken : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Token { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgTourDaysRequest", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgTourDaysRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgTourDaysResponse", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgTourDaysResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgError Error { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgTourEditRequest", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgTourEditRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgTourEditResponse", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgTourEditResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgError Error { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgTourRequest", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgTourRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgTourResponse", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgTourResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgError Error { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgToursRequest", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgToursRequest : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgToursResponse", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgToursResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgError Error { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgUserProjectBoxResponse", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgUserProjectBoxResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgError Error { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public wgProjectBox[] ProjectBox { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Result { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="wgWeight", Namespace="http://schemas.datacontract.org/2004/07/Webgate")]
    [System.SerializableAttribute()]
    public partial class wgWeight : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get { return this.extensionDataField; }
            set { this.extensionDataField = value; }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContainerId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RegTime { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Weight { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WeightId { get; set; }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WebgateClient : System.ServiceModel.ClientBase<IWebgate>, IWebgate {
        
        public WebgateClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public wgLoginResponse CheckLogin(wgLoginRequest Request) {
            return base.Channel.CheckLogin(Request);
        }
        
        public wgUserProjectBoxResponse GetProjectBox(wgToken Token) {
            return base.Channel.GetProjectBox(Token);
        }
        
        public wgNewestPositionResponse GetNewestPosition(wgToken Token, int BoxId) {
            return base.Channel.GetNewestPosition(Token, BoxId);
        }
        
        public wgTourDaysResponse GetTourDays(wgTourDaysRequest Request) {
            return base.Channel.GetTourDays(Request);
        }
        
        public wgToursResponse GetTours(wgToursRequest Request) {
            return base.Channel.GetTours(Request);
        }
        
        public wgTourResponse GetTour(wgTourRequest Request) {
            return base.Channel.GetTour(Request);
        }
        
        public wgTourEditResponse EditTour(wgTourEditRequest Request) {
            return base.Channel.EditTour(Request);
        }
        
        public wgOrderNoResponse GetOrderNoTours(wgOrderNoRequest Request) {
            return base.Channel.GetOrderNoTours(Request);
        }
        
        public wgDrivingbookResponse GetDrivingbook(wgDrivingbookRequest Request) {
            return base.Channel.GetDrivingbook(Request);
        }
        
        public wgInsertPositionsResponse InsertPositions(wgInsertPositionsRequest Request) {
            return base.Channel.InsertPositions(Request);
        }
        
        public wgGetLogResponse GetLogs(wgGetLogRequest Request) {
            return base.Channel.GetLogs(Request);
        }
        
        public wgGetWeightResponse GetWeights(wgGetWeightRequest Request) {
            return base.Channel.GetWeights(Request);
        }
        
        public wgGetWeightMessageResponse GetWeightMessages(wgGetWeightMessageRequest Request) {
            return base.Channel.GetWeightMessages(Request);
        }
        
        public wgGetWeightProductResponse GetWeightProducts(wgGetWeightProductRequest Request) {
            return base.Channel.GetWeightProducts(Request);
        }
    }
}

#pragma warning restore 1591
