namespace CommonService.WebReferenceUuiaBrinotia {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UuiaSoap", Namespace="http://uuia.example/")]
    public partial class uuia : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public uuia() {
            this.Url = global::CommonService.Properties.Settings.Default.CommonService_WebReferenceUuiaBrinotia_uuia;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uuia.example/authentication", RequestNamespace="http://uuia.example/", ResponseNamespace="http://uuia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TokenResponse authentication(string name, string passwd) {
            object[] results = this.Invoke("authentication", new object[] {
                        name,
                        passwd});
            return ((TokenResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uuia.example/addUser", RequestNamespace="http://uuia.example/", ResponseNamespace="http://uuia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserResponse addUser(UserBean user) {
            object[] results = this.Invoke("addUser", new object[] {
                        user});
            return ((UserResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uuia.example/getUserByID", RequestNamespace="http://uuia.example/", ResponseNamespace="http://uuia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserResponse getUserByID(string id) {
            object[] results = this.Invoke("getUserByID", new object[] {
                        id});
            return ((UserResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uuia.example/getUserByToken", RequestNamespace="http://uuia.example/", ResponseNamespace="http://uuia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserResponse getUserByToken(string token) {
            object[] results = this.Invoke("getUserByToken", new object[] {
                        token});
            return ((UserResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uuia.example/getUserCount", RequestNamespace="http://uuia.example/", ResponseNamespace="http://uuia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CountResponse getUserCount() {
            object[] results = this.Invoke("getUserCount", new object[0]);
            return ((CountResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uuia.example/getUser", RequestNamespace="http://uuia.example/", ResponseNamespace="http://uuia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UsersResponse getUser(System.DateTime time, bool bean) {
            object[] results = this.Invoke("getUser", new object[] {
                        time,
                        bean});
            return ((UsersResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uuia.example/getUsers", RequestNamespace="http://uuia.example/", ResponseNamespace="http://uuia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UsersResponse getUsers(int start, bool beanstart, int max, bool bean) {
            object[] results = this.Invoke("getUsers", new object[] {
                        start,
                        beanstart,
                        max,
                        bean});
            return ((UsersResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uuia.example/modifyUser", RequestNamespace="http://uuia.example/", ResponseNamespace="http://uuia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BaseResponse modifyUser(UserBean user) {
            object[] results = this.Invoke("modifyUser", new object[] {
                        user});
            return ((BaseResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uuia.example/frozenUser", RequestNamespace="http://uuia.example/", ResponseNamespace="http://uuia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BaseResponse frozenUser(string id) {
            object[] results = this.Invoke("frozenUser", new object[] {
                        id});
            return ((BaseResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://uuia.example/unFrozenUser", RequestNamespace="http://uuia.example/", ResponseNamespace="http://uuia.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BaseResponse unFrozenUser(string id) {
            object[] results = this.Invoke("unFrozenUser", new object[] {
                        id});
            return ((BaseResponse)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uuia.example/")]
    public partial class TokenResponse : BaseResponse {
        
        private string tokenField;
        
        /// <remarks/>
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UsersResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CountResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TokenResponse))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uuia.example/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uuia.example/")]
    public partial class UserBean {
        
        private string idField;
        
        private string accountField;
        
        private string passwordField;
        
        private string nameField;
        
        private bool frozenField;
        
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
        public string account {
            get {
                return this.accountField;
            }
            set {
                this.accountField = value;
            }
        }
        
        /// <remarks/>
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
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
        public bool frozen {
            get {
                return this.frozenField;
            }
            set {
                this.frozenField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uuia.example/")]
    public partial class UsersResponse : BaseResponse {
        
        private UserBean[] usersField;
        
        /// <remarks/>
        public UserBean[] users {
            get {
                return this.usersField;
            }
            set {
                this.usersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uuia.example/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://uuia.example/")]
    public partial class UserResponse : BaseResponse {
        
        private UserBean userField;
        
        /// <remarks/>
        public UserBean user {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
    }
}
