namespace CommonService.LawWS {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LawsysImplSoap", Namespace="http://law.example/")]
    public partial class LawsysImpl : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public LawsysImpl() {
            this.Url = global::CommonService.Properties.Settings.Default.CommonService_LawWS_LawsysImpl;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://law.example/contractManger", RequestNamespace="http://law.example/", ResponseNamespace="http://law.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ContractResponse contractManger(
                    string id, 
                    string systemID, 
                    string contracted, 
                    string contractName, 
                    string contractTypeID, 
                    string account, 
                    string firstPartyID, 
                    string firstPartyName, 
                    string secondPartyID, 
                    string secondPartyName, 
                    string mainContractID, 
                    string mainContractName, 
                    string time, 
                    string writeUnitID, 
                    string writeDepID, 
                    string writer, 
                    string assumeUnit, 
                    string assumeDep, 
                    string contractDoc, 
                    string remark) {
            object[] results = this.Invoke("contractManger", new object[] {
                        id,
                        systemID,
                        contracted,
                        contractName,
                        contractTypeID,
                        account,
                        firstPartyID,
                        firstPartyName,
                        secondPartyID,
                        secondPartyName,
                        mainContractID,
                        mainContractName,
                        time,
                        writeUnitID,
                        writeDepID,
                        writer,
                        assumeUnit,
                        assumeDep,
                        contractDoc,
                        remark});
            return ((ContractResponse)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "0.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://law.example/")]
    public partial class ContractResponse {
        
        private int successField;
        
        private string messageField;
        
        private string errcodeField;
        
        /// <remarks/>
        public int success {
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
}
