using System.Xml.Serialization;

namespace GetJob
{


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1", IsNullable=false)]
    public partial class result {

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GetJobSettableElementsResponse")]
        public GetJobSettableElementsResponse JobSettableElementsResponse;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1", IsNullable=false)]
    public partial class GetJobSettableElementsResponse {
    
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("xml-doc-out")]
        public Xmldocout xmldocout;
    
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string generic;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("product-family")]
        public string productfamily;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("product-version")]
        public string productversion;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("operation-version")]
        public string operationversion;
    }
}
