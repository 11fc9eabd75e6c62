using System.Xml.Serialization;

namespace SetJob
{


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1", IsNullable=false)]
    public partial class SetJobElements {
    
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("JobId")]
        public SetJobElementsJobId[] JobId;
    
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("config-data")]
        [System.Xml.Serialization.XmlArrayItemAttribute("complex", typeof(complex), IsNullable=false)]
        public complex[] complex;
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string generic;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1", IsNullable=false)]
    public partial class complex {
    
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("property", IsNullable=true)]
        public Property[] property;
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("sys-name")]
        public string sysname;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
    public partial class Property {

        [System.Xml.Serialization.XmlAttributeAttribute("sys-name")]
        public string sysname;


        [XmlTextAttribute()]
        public string Value;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
    public partial class SetJobElementsJobId {
    
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("job-type")]
        public string jobtype;

        public string UISessionId;
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uid;
    }
}
