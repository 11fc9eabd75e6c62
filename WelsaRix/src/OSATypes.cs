using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public partial class JOB_MODE_TYPE {
    
    private string sysnameField;
    
    private string valueField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute("sys-name")]
    public string sysname {
        get {
            return this.sysnameField;
        }
        set {
            this.sysnameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public partial class OSA_JOB_ID_TYPE {
    
    private string jobtypeField;
    
    private string uISessionIdField;
    
    private string uidField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("job-type")]
    public string jobtype {
        get {
            return this.jobtypeField;
        }
        set {
            this.jobtypeField = value;
        }
    }
    
    /// <remarks/>
    public string UISessionId {
        get {
            return this.uISessionIdField;
        }
        set {
            this.uISessionIdField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string uid {
        get {
            return this.uidField;
        }
        set {
            this.uidField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public partial class MFP_JOB_ID_TYPE {
    
    private OSA_JOB_ID_TYPE jobIdField;
    
    /// <remarks/>
    public OSA_JOB_ID_TYPE JobId {
        get {
            return this.jobIdField;
        }
        set {
            this.jobIdField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(JOB_RESULTS_PRINT_TYPE))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(JOB_RESULTS_BASE_TYPE))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(JOB_RESULTS_DOCFILING_TYPE))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(JOB_RESULTS_COPY_TYPE))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(JOB_RESULTS_SCAN_TYPE))]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public abstract partial class JOB_RESULTS_ABSTRACT_TYPE {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(JOB_RESULTS_PRINT_TYPE))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(JOB_RESULTS_DOCFILING_TYPE))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(JOB_RESULTS_COPY_TYPE))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(JOB_RESULTS_SCAN_TYPE))]
public partial class JOB_RESULTS_BASE_TYPE : JOB_RESULTS_ABSTRACT_TYPE {
    
    private MFP_JOB_ID_TYPE mfpjobidField;
    
    private JOB_MODE_TYPE jobmodeField;
    
    private JOB_STATUS_TYPE jobstatusField;
    
    private TDSTAMP_TYPE[] timestampField;
    
    private CREDENTIALS_BASE_TYPE userinfoField;
    
    private DEVICE_INFO_TYPE deviceinfoField;
    
    private PROPERTY_SET_TYPE[] propertiesField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("mfp-job-id")]
    public MFP_JOB_ID_TYPE mfpjobid {
        get {
            return this.mfpjobidField;
        }
        set {
            this.mfpjobidField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("job-mode")]
    public JOB_MODE_TYPE jobmode {
        get {
            return this.jobmodeField;
        }
        set {
            this.jobmodeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("job-status")]
    public JOB_STATUS_TYPE jobstatus {
        get {
            return this.jobstatusField;
        }
        set {
            this.jobstatusField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("timestamp")]
    public TDSTAMP_TYPE[] timestamp {
        get {
            return this.timestampField;
        }
        set {
            this.timestampField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("user-info")]
    public CREDENTIALS_BASE_TYPE userinfo {
        get {
            return this.userinfoField;
        }
        set {
            this.userinfoField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("device-info")]
    public DEVICE_INFO_TYPE deviceinfo {
        get {
            return this.deviceinfoField;
        }
        set {
            this.deviceinfoField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("property", IsNullable=false)]
    public PROPERTY_SET_TYPE[] properties {
        get {
            return this.propertiesField;
        }
        set {
            this.propertiesField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public partial class DEVICE_INFO_TYPE {
    
    private string serialnumberField;
    
    private string modelnameField;
    
    private string locationField;
    
    private string macaddressField;
    
    private string networkaddressField;
    
    private string nameField;
    
    private string uuidField;

    private string machineidField;

    private string osaversionField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("serial-number")]
    public string serialnumber {
        get {
            return this.serialnumberField;
        }
        set {
            this.serialnumberField = value;
        }
    }
    
    /// <remarks/>
    public string modelname {
        get {
            return this.modelnameField;
        }
        set {
            this.modelnameField = value;
        }
    }
    
    /// <remarks/>
    public string location {
        get {
            return this.locationField;
        }
        set {
            this.locationField = value;
        }
    }
    
    /// <remarks/>
    public string mac_address {
        get {
            return this.macaddressField;
        }
        set {
            this.macaddressField = value;
        }
    }
    
    /// <remarks/>
    public string network_address {
        get {
            return this.networkaddressField;
        }
        set {
            this.networkaddressField = value;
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
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string uuid {
        get {
            return this.uuidField;
        }
        set {
            this.uuidField = value;
        }
    }
    
	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string machineid {
		get {
			return this.machineidField;
		}
		set {
			this.machineidField = value;
		}
	}

	/// <remarks/>
	[System.Xml.Serialization.XmlAttributeAttribute()]
	public string osaversion {
		get {
			return this.osaversionField;
		}
		set {
			this.osaversionField = value;
		}
	}
    
}


/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public partial class JOB_RESULTS_PRINT_TYPE : JOB_RESULTS_BASE_TYPE {
    
    private RESOURCE_LIST_PRINT_TYPE resourcesField;
    
    /// <remarks/>
    public RESOURCE_LIST_PRINT_TYPE resources {
        get {
            return this.resourcesField;
        }
        set {
            this.resourcesField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public partial class JOB_RESULTS_DOCFILING_TYPE : JOB_RESULTS_BASE_TYPE {
    
    private RESOURCE_LIST_DOCFILING_TYPE resourcesField;
    
    /// <remarks/>
    public RESOURCE_LIST_DOCFILING_TYPE resources {
        get {
            return this.resourcesField;
        }
        set {
            this.resourcesField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public partial class JOB_RESULTS_COPY_TYPE : JOB_RESULTS_BASE_TYPE {
    
    private RESOURCE_LIST_COPY_TYPE resourcesField;
    
    /// <remarks/>
    public RESOURCE_LIST_COPY_TYPE resources {
        get {
            return this.resourcesField;
        }
        set {
            this.resourcesField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public partial class JOB_RESULTS_SCAN_TYPE : JOB_RESULTS_BASE_TYPE {
    
    private RESOURCE_LIST_SCAN_TYPE resourcesField;
    
    /// <remarks/>
    public RESOURCE_LIST_SCAN_TYPE resources {
        get {
            return this.resourcesField;
        }
        set {
            this.resourcesField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(DETAILS_ON_JOB_STARTED_TYPE))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(DETAILS_ON_MODE_EXITED_TYPE))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(DETAILS_ON_FILE_TRANSFERRED_TYPE))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(DETAILS_ON_SCAN_COMPLETED_TYPE))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(DETAILS_ON_JOB_COMPLETED_TYPE))]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public abstract partial class DETAILS_ABSTRACT_BASE_TYPE {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public partial class DETAILS_ON_MODE_EXITED_TYPE : DETAILS_ABSTRACT_BASE_TYPE {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public partial class DETAILS_ON_FILE_TRANSFERRED_TYPE : DETAILS_ABSTRACT_BASE_TYPE {
    
    private MFP_JOB_ID_TYPE mfpjobidField;
    
    private string filenameField;
    
    private string pagecountField;
    
    private bool resultField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("mfp-job-id")]
    public MFP_JOB_ID_TYPE mfpjobid {
        get {
            return this.mfpjobidField;
        }
        set {
            this.mfpjobidField = value;
        }
    }
    
    /// <remarks/>
    public string filename {
        get {
            return this.filenameField;
        }
        set {
            this.filenameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("page-count", DataType="positiveInteger")]
    public string pagecount {
        get {
            return this.pagecountField;
        }
        set {
            this.pagecountField = value;
        }
    }
    
    /// <remarks/>
    public bool result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public partial class DETAILS_ON_SCAN_COMPLETED_TYPE : DETAILS_ABSTRACT_BASE_TYPE {
    
    private MFP_JOB_ID_TYPE mfpjobidField;
    
    private string pagecountField;
    
    private string originalsourceField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("mfp-job-id")]
    public MFP_JOB_ID_TYPE mfpjobid {
        get {
            return this.mfpjobidField;
        }
        set {
            this.mfpjobidField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("page-count", DataType="positiveInteger")]
    public string pagecount {
        get {
            return this.pagecountField;
        }
        set {
            this.pagecountField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("original-source")]
    public string originalsource {
        get {
            return this.originalsourceField;
        }
        set {
            this.originalsourceField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public partial class DETAILS_ON_JOB_STARTED_TYPE : DETAILS_ABSTRACT_BASE_TYPE {
    
    private MFP_JOB_ID_TYPE mfpjobidField;
    
    private JOB_MODE_TYPE jobmodeField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("mfp-job-id")]
    public MFP_JOB_ID_TYPE mfpjobid {
        get {
            return this.mfpjobidField;
        }
        set {
            this.mfpjobidField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("job-mode")]
    public JOB_MODE_TYPE jobmode {
        get {
            return this.jobmodeField;
        }
        set {
            this.jobmodeField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.233")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:schemas-sc-jp:mfp:osa-1-1")]
public partial class DETAILS_ON_JOB_COMPLETED_TYPE : DETAILS_ABSTRACT_BASE_TYPE {
    
    private JOB_RESULTS_ABSTRACT_TYPE jobResultsField;
    
    /// <remarks/>
    public JOB_RESULTS_ABSTRACT_TYPE JobResults {
        get {
            return this.jobResultsField;
        }
        set {
            this.jobResultsField = value;
        }
    }
}
