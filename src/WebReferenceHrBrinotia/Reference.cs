namespace CommonService.WebReferenceHrBrinotia {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="HrServiceSoap", Namespace="http://hr.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Record))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseResponse))]
    public partial class hr : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public hr() {
            this.Url = global::CommonService.Properties.Settings.Default.CommonService_WebReferenceHrBrinotia_hr;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://hr.example/getAllDepart", RequestNamespace="http://hr.example/", ResponseNamespace="http://hr.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DepartsResponse getAllDepart() {
            object[] results = this.Invoke("getAllDepart", new object[0]);
            return ((DepartsResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://hr.example/getAllUnit", RequestNamespace="http://hr.example/", ResponseNamespace="http://hr.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UnitsResponse getAllUnit() {
            object[] results = this.Invoke("getAllUnit", new object[0]);
            return ((UnitsResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://hr.example/getDepartById", RequestNamespace="http://hr.example/", ResponseNamespace="http://hr.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DepartResponse getDepartById(string id) {
            object[] results = this.Invoke("getDepartById", new object[] {
                        id});
            return ((DepartResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://hr.example/getDeparts", RequestNamespace="http://hr.example/", ResponseNamespace="http://hr.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DepartsResponse getDeparts(System.DateTime time, [System.Xml.Serialization.XmlIgnoreAttribute()] bool timeSpecified) {
            object[] results = this.Invoke("getDeparts", new object[] {
                        time,
                        timeSpecified});
            return ((DepartsResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://hr.example/getPerson", RequestNamespace="http://hr.example/", ResponseNamespace="http://hr.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PersonsResponse getPerson(System.DateTime time, [System.Xml.Serialization.XmlIgnoreAttribute()] bool timeSpecified) {
            object[] results = this.Invoke("getPerson", new object[] {
                        time,
                        timeSpecified});
            return ((PersonsResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://hr.example/getPersonById", RequestNamespace="http://hr.example/", ResponseNamespace="http://hr.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PersonResponse getPersonById(string id) {
            object[] results = this.Invoke("getPersonById", new object[] {
                        id});
            return ((PersonResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://hr.example/getPersonCount", RequestNamespace="http://hr.example/", ResponseNamespace="http://hr.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CountResponse getPersonCount() {
            object[] results = this.Invoke("getPersonCount", new object[0]);
            return ((CountResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://hr.example/getPersons", RequestNamespace="http://hr.example/", ResponseNamespace="http://hr.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PersonsResponse getPersons(int start, [System.Xml.Serialization.XmlIgnoreAttribute()] bool startSpecified, int max, [System.Xml.Serialization.XmlIgnoreAttribute()] bool maxSpecified) {
            object[] results = this.Invoke("getPersons", new object[] {
                        start,
                        startSpecified,
                        max,
                        maxSpecified});
            return ((PersonsResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://hr.example/getUnitById", RequestNamespace="http://hr.example/", ResponseNamespace="http://hr.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UnitResponse getUnitById(string id) {
            object[] results = this.Invoke("getUnitById", new object[] {
                        id});
            return ((UnitResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://hr.example/getUnits", RequestNamespace="http://hr.example/", ResponseNamespace="http://hr.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UnitsResponse getUnits(System.DateTime time, [System.Xml.Serialization.XmlIgnoreAttribute()] bool timeSpecified) {
            object[] results = this.Invoke("getUnits", new object[] {
                        time,
                        timeSpecified});
            return ((UnitsResponse)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://hr.example/")]
    public partial class DepartsResponse : BaseResponse {
        
        private Depart[] departsField;
        
        /// <remarks/>
        public Depart[] departs {
            get {
                return this.departsField;
            }
            set {
                this.departsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://hr.example/")]
    public partial class Depart : Record {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Person))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Unit))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Depart))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://hr.example/")]
    public partial class Record {
        
        private string idField;
        
        private string nameField;
        
        private System.DateTime timeField;
        
        /// <remarks/>
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UnitResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CountResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PersonResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PersonsResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DepartResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UnitsResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DepartsResponse))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://hr.example/")]
    public partial class BaseResponse {
        
        private string successField;
        
        private string messageField;
        
        private string errcodeField;
        
        /// <remarks/>
        public string success {
            get {
                return this.successField;
            }
            set {
                this.successField = value;
            }
        }
        
        /// <remarks/>
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public string errcode {
            get {
                return this.errcodeField;
            }
            set {
                this.errcodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://hr.example/")]
    public partial class UnitResponse : BaseResponse {
        
        private Unit unitField;
        
        /// <remarks/>
        public Unit unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://hr.example/")]
    public partial class Unit : Record {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://hr.example/")]
    public partial class CountResponse : BaseResponse {
        
        private int countField;
        
        /// <remarks/>
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://hr.example/")]
    public partial class PersonResponse : BaseResponse {
        
        private Person personField;
        
        /// <remarks/>
        public Person person {
            get {
                return this.personField;
            }
            set {
                this.personField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://hr.example/")]
    public partial class Person : Record {
        
        private string departIdField;
        
        /// <remarks/>
        public string departId {
            get {
                return this.departIdField;
            }
            set {
                this.departIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://hr.example/")]
    public partial class PersonsResponse : BaseResponse {
        
        private Person[] personsField;
        
        /// <remarks/>
        public Person[] persons {
            get {
                return this.personsField;
            }
            set {
                this.personsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://hr.example/")]
    public partial class DepartResponse : BaseResponse {
        
        private Depart departField;
        
        /// <remarks/>
        public Depart depart {
            get {
                return this.departField;
            }
            set {
                this.departField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://hr.example/")]
    public partial class UnitsResponse : BaseResponse {
        
        private Unit[] unitsField;
        
        /// <remarks/>
        public Unit[] units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }
    }
}
