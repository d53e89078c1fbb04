namespace CommonService.RalroriaWS {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://supplier.example/")]
    public class CommonUnitResult : Result {
        
        private CommonUnit[] commonUnitsField;
        
        /// <remarks/>
        public CommonUnit[] CommonUnits {
            get {
                return this.commonUnitsField;
            }
            set {
                this.commonUnitsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://supplier.example/")]
    public class MaterialResult : Result {
        
        private Material[] materialsField;
        
        /// <remarks/>
        public Material[] Materials {
            get {
                return this.materialsField;
            }
            set {
                this.materialsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://supplier.example/")]
    public class MaterialTypeResult : Result {
        
        private MaterialType[] materialTypesField;
        
        /// <remarks/>
        public MaterialType[] MaterialTypes {
            get {
                return this.materialTypesField;
            }
            set {
                this.materialTypesField = value;
            }
        }
    }
}
