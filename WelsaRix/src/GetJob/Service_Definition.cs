namespace GetJob {
    // このソース コードは xsd によって自動生成されました、Version=2.0.50727.3038。
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
    public class Xmldocout {
        
        [System.Xml.Serialization.XmlAttributeAttribute("fileId")]
        public string fileId;
        
        [System.Xml.Serialization.XmlElementAttribute("device-info")]
        public Deviceinfo deviceinfo;
        
        [System.Xml.Serialization.XmlElementAttribute("meta-element")]
        public Metadata metadata;
        
        [System.Xml.Serialization.XmlElementAttribute("complex")]
        public complex[] complex;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
    public class Deviceinfo {
        
        [System.Xml.Serialization.XmlElementAttribute("serial-number")]
        public string serialnumber;
        
        public string modelname;
        
        public string location;
        
        public string mac_address;
        
        public string network_address;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uuid;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
    public class Metadata {
        
        [System.Xml.Serialization.XmlAttributeAttribute("sys-name")]
        public string sysname;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1", IsNullable=false)]
    public class complex {
        
        [System.Xml.Serialization.XmlElementAttribute("property")]
        public Property[] property;
        
        [System.Xml.Serialization.XmlAttributeAttribute("sys-name")]
        public string sysname;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string isType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string minOccurs;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string maxOccurs;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
    public class Property {
        
        public string value;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("hasConstraint", typeof(PropertyAppInfo))]
        public PropertyAppInfo[] appInfo;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("allowed", typeof(string))]
        public string[] allowedValueList;
        
        [System.Xml.Serialization.XmlAttributeAttribute("sys-name")]
        public string sysname;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string isType;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string minOccurs;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string maxOccurs;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
    public class PropertyAppInfo {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
}
