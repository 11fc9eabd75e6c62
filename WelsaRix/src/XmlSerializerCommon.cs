using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public enum E_JOB_STATUS_TYPE {
	
	/// <remarks/>
	QUEUED,
	
	/// <remarks/>
	STARTED,
	
	/// <remarks/>
	CANCELED,
	
	/// <remarks/>
	SUSPENDED,
	
	/// <remarks/>
	FINISHED,
	
	/// <remarks/>
	ERROR,
	
	/// <remarks/>
	SCANNED,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public enum E_JOB_MARK_TYPE {
	
	/// <remarks/>
	reserved,
	
	/// <remarks/>
	completed,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public enum E_TDSTAMP_MARK_TYPE {
	
	/// <remarks/>
	JOB_START,
	
	/// <remarks/>
	JOB_END,
}
