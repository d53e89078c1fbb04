namespace CommonService.localhostFileService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FileServiceSoap", Namespace="http://archive.example/")]
    public partial class FileService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public FileService() {
            this.Url = global::CommonService.Properties.Settings.Default.CommonService_localhostFileService_FileService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://archive.example/uploadFile", RequestNamespace="http://archive.example/", ResponseNamespace="http://archive.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BaseResponse uploadFile([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] file, string fileName, string user, string path, string ftpUrl) {
            object[] results = this.Invoke("uploadFile", new object[] {
                        file,
                        fileName,
                        user,
                        path,
                        ftpUrl});
            return ((BaseResponse)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://archive.example/")]
    public partial class BaseResponse {
        
        private string successField;
        
        private string messageField;
        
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
    }
}
