namespace Microsoft.ReportingServices
{
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using System.Xml.Serialization;

	/// <summary>
	/// XmlSerializer writes each member's name as text in this namespace, so the names must match
	/// the server's schema exactly; renaming one breaks calls, while reordering changes only the
	/// integer values.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum BooleanOperatorEnum {
		
		And,
		
		Or,
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum ConditionEnum {
		
		Contains,
		
		Equals,
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum CredentialRetrievalEnum {
		
		Prompt,
		
		Store,
		
		Integrated,
		
		None,
	}

	/// <summary>
	/// Live is first, so an unset field means Live.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum ExecutionSettingEnum {
		
		Live,
		
		Snapshot,
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum ExtensionTypeEnum {
		
		Delivery,
		
		Render,
		
		Data,
		
		All,
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum ItemNamespaceEnum {
		
		PathBased,
		
		GUIDBased,
	}

	/// <summary>
	/// Unknown comes first, so an unset ItemTypeEnum field defaults to it.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum ItemTypeEnum {
		
		Unknown,
		
		Folder,
		
		Report,
		
		Resource,
		
		LinkedReport,
		
		DataSource,
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum JobActionEnum {
		
		Render,
		
		SnapshotCreation,
		
		ReportHistoryCreation,
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum JobStatusEnum {
		
		New,
		
		Running,
		
		CancelRequested,
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum JobTypeEnum {
		
		User,
		
		System,
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum ParameterStateEnum {
		
		HasValidValue,
		
		MissingValidValue,
		
		HasOutstandingDependencies,
		
		DynamicValuesUnavailable,
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum ParameterTypeEnum {
		
		Boolean,
		
		DateTime,
		
		Integer,
		
		Float,
		
		String,
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum ScheduleStateEnum {
		
		Ready,
		
		Running,
		
		Paused,
		
		Expired,
		
		Failing,
	}

	/// <summary>
	/// These are member names, not a bool; they are sent as the text "True", "False" or "Auto".
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum SensitivityEnum {
		
		True,
		
		False,
		
		Auto,
	}

	/// <summary>
	/// LastWeek has integer value 4, right after FourthWeek; convert by name, not by counting weeks
	/// from FirstWeek.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum WeekNumberEnum {
		
		FirstWeek,
		
		SecondWeek,
		
		ThirdWeek,
		
		FourthWeek,
		
		LastWeek,
	}
}
