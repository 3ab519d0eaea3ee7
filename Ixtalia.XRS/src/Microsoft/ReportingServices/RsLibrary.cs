/*
 * Declares a SOAP client for the report server, the XML-serializable types it sends and receives,
 * and CatalogManager, which wraps that client. CatalogManager.Connect must run before any other
 * CatalogManager call, because the other calls use the client it creates. Each call passes through
 * a ReportingService method to SoapHttpClientProtocol.Invoke, which returns the results by
 * position. CatalogManager then either returns those arrays typed or turns them back into a new
 * XmlDocument with XmlSerializer. Every type carries the service namespace, so the element names
 * it serializes match what the server expects.
 */
namespace Microsoft.ReportingServices
{
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using System.Xml.Serialization;

	/// <summary>
	/// XmlSerializer writes and reads enum values by member name. Each member name is the exact
	/// text on the wire, so renaming or reordering text here changes what is sent and what can be
	/// parsed.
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

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum SensitivityEnum {
		
		True,
		
		False,
		
		Auto,
	}

	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
	public enum WeekNumberEnum {
		
		FirstWeek,
		
		SecondWeek,
		
		ThirdWeek,
		
		FourthWeek,
		
		LastWeek,
	}

	/// <summary>
	/// Client of the report server's SOAP endpoint (ReportService.asmx), document/literal, with
	/// only the methods that this service calls.
	/// </summary>
	[System.Web.Services.WebServiceBindingAttribute(Name="ReportingServiceSoap", Namespace=ReportingService.Namespace)]
	public class ReportingService : SoapHttpClientProtocol {

		/// <summary>
		/// Attributes reuse this constant both as the element namespace and as the prefix of every
		/// SOAP action, for example Namespace + "/Render". Changing it affects every call.
		/// </summary>
		public const string Namespace = "http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices";

		/// <summary>
		/// Sent only with GetProperties, because that method's SoapHeader attribute names this
		/// field. The field name and that attribute string must stay identical.
		/// </summary>
		public ItemNamespaceHeader ItemNamespaceHeaderValue;

		[SoapDocumentMethod(Namespace + "/ListChildren", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlArray("CatalogItems")]
		public CatalogItem[] ListChildren(string Item, bool Recursive) {
			// Invoke looks up this class's method by the name given, so the string must match the
			// C# method name. The arguments must be in parameter order. The return value comes
			// back in results[0].
			object[] results = this.Invoke("ListChildren", new object[] {Item, Recursive});
			return ((CatalogItem[])(results[0]));
		}

		[SoapHeader("ItemNamespaceHeaderValue")]
		[SoapDocumentMethod(Namespace + "/GetProperties", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlArray("Values")]
		public Property[] GetProperties(string Item, Property[] Properties) {
			object[] results = this.Invoke("GetProperties", new object[] {Item, Properties});
			return ((Property[])(results[0]));
		}

		[SoapDocumentMethod(Namespace + "/ListReportHistory", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlArray("ReportHistory")]
		public ReportHistorySnapshot[] ListReportHistory(string Report) {
			object[] results = this.Invoke("ListReportHistory", new object[] {Report});
			return ((ReportHistorySnapshot[])(results[0]));
		}

		[SoapDocumentMethod(Namespace + "/GetReportParameters", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlArray("Parameters")]
		public ReportParameter[] GetReportParameters(string Report, string HistoryID, bool ForRendering, ParameterValue[] Values, DataSourceCredentials[] Credentials) {
			object[] results = this.Invoke("GetReportParameters", new object[] {Report, HistoryID, ForRendering, Values, Credentials});
			return ((ReportParameter[])(results[0]));
		}

		[SoapDocumentMethod(Namespace + "/Render", RequestNamespace=Namespace, ResponseNamespace=Namespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
		[return: XmlElement("Result", DataType="base64Binary")]
		public byte[] Render(string Report, string Format, string HistoryID, string DeviceInfo, ParameterValue[] Parameters, DataSourceCredentials[] Credentials, string ShowHideToggle, out string Encoding, out string MimeType, out ParameterValue[] ParametersUsed, out Warning[] Warnings, out string[] StreamIds) {
			// Out values follow the return value in declaration order: results[0] holds the bytes,
			// and results[1] to results[5] hold Encoding, MimeType, ParametersUsed, Warnings and
			// StreamIds.
			object[] results = this.Invoke("Render", new object[] {Report, Format, HistoryID, DeviceInfo, Parameters, Credentials, ShowHideToggle});
			Encoding = ((string)(results[1]));
			MimeType = ((string)(results[2]));
			ParametersUsed = ((ParameterValue[])(results[3]));
			Warnings = ((Warning[])(results[4]));
			StreamIds = ((string[])(results[5]));
			return ((byte[])(results[0]));
		}
	}

	/// <summary>
	/// SOAP header that says whether an item is named by its path or by its GUID.
	/// </summary>
	[XmlType(Namespace=ReportingService.Namespace)]
	[XmlRoot(Namespace=ReportingService.Namespace, IsNullable=false)]
	public class ItemNamespaceHeader : SoapHeader {
		public ItemNamespaceEnum ItemNamespace;
	}

	[XmlType(Namespace=ReportingService.Namespace)]
	public class CatalogItem {
		public string ID;
		public string Name;
		public string Path;
		public ItemTypeEnum Type;
	}

	[XmlType(Namespace=ReportingService.Namespace)]
	public class Property {
		public string Name;
		public string Value;
	}

	[XmlType(Namespace=ReportingService.Namespace)]
	public class ReportHistorySnapshot {
		public string HistoryID;
		public System.DateTime CreationDate;
	}

	[XmlType(Namespace=ReportingService.Namespace)]
	public class ParameterValue {
		public string Name;
		public string Value;
	}

	[XmlType(Namespace=ReportingService.Namespace)]
	public class ValidValue {
		public string Label;
		public string Value;
	}

	[XmlType(Namespace=ReportingService.Namespace)]
	public class ReportParameter {
		public string Name;
		public ParameterTypeEnum Type;
		public string Prompt;
		/// <summary>
		/// Each string is read from and written to a Dependency element inside Dependencies.
		/// </summary>
		[XmlArrayItem("Dependency")]
		public string[] Dependencies;
		public ValidValue[] ValidValues;
	}

	[XmlType(Namespace=ReportingService.Namespace)]
	public class DataSourceCredentials {
		public string DataSourceName;
		public string UserName;
		public string Password;
	}

	[XmlType(Namespace=ReportingService.Namespace)]
	public class Warning {
		public string Code;
		public string Message;
	}

	/// <summary>
	/// Reads the report server's catalog and report parameters as XML documents.
	/// </summary>
	public class CatalogManager {

		/// <summary>
		/// Read only inside Connect, so it must be set first. The client keeps the reference it
		/// copied there, so assigning a new value to this field afterwards does not reach it.
		/// </summary>
		public System.Net.ICredentials Credentials;

		/// <summary>
		/// Null until Connect runs. Until then, every other method throws NullReferenceException.
		/// </summary>
		private ReportingService rs;

		/// <summary>
		/// Points the client at url + "/ReportService.asmx", as Service.getRSURL does.
		/// </summary>
		public void Connect(string url) {
			// Each call builds a new client and drops the previous one.
			rs = new ReportingService();
			rs.Credentials = Credentials;
			// A url of "x" becomes "x/ReportService.asmx". A trailing slash on url produces a
			// double slash.
			rs.Url = url + "/ReportService.asmx";
		}

		/// <summary>
		/// Every folder and report under "/".
		/// </summary>
		public System.Xml.XmlDocument SerializeToXML() {
			// A recursive listing from the root returns the whole tree as one flat array. Its
			// document root is ArrayOfCatalogItem.
			return Serialize(rs.ListChildren("/", true));
		}

		public System.Xml.XmlDocument GetReportParams(string path) {
			// Passes false for ForRendering and null for history, values and credentials, then
			// serializes the result with root ArrayOfReportParameter.
			return Serialize(rs.GetReportParameters(path, null, false, null, null));
		}

		/// <summary>
		/// The parameter's valid values, given the values of the parameters it depends on; null
		/// when the report has no such parameter.
		/// </summary>
		public ValidValue[] GetReportParameterValues(string path, string parameter, ParameterValue[] dependencies) {
			// ForRendering is true and dependency values are sent, so the server's answer reflects
			// them. Names are compared with case-sensitive ordinal ==, and the first match wins.
			foreach (ReportParameter p in rs.GetReportParameters(path, null, true, dependencies, null)) {
				if (p.Name == parameter)
					return p.ValidValues;
			}
			// A matching parameter whose ValidValues is null also returns null, so null alone does
			// not tell the two cases apart.
			return null;
		}

		private static System.Xml.XmlDocument Serialize<T>(T items) {
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			// The writer appends to the empty document. Nodes are added only when the writer
			// closes, so the using block must end before doc is returned.
			using (System.Xml.XmlWriter writer = doc.CreateNavigator().AppendChild()) {
				// typeof(T) is the static array type, for example ReportParameter[], and that type
				// decides the root element name.
				new XmlSerializer(typeof(T)).Serialize(writer, items);
			}
			return doc;
		}
	}
}
