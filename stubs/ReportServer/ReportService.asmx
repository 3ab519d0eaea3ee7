<%@ WebService Language="C#" Class="ReportServerStandIn.ReportService" %>
// Stand-in for the report server's SOAP endpoint (ReportService.asmx), which can't be had here.
// It answers the five methods that the XRS service calls, from catalog.xml beside it, with the
// message types of Microsoft.ReportingServices (Ixtalia.XRS.dll, copied into bin/ by ./serve.sh).
// Render knows only the "XML" format.
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.ReportingServices;

namespace ReportServerStandIn
{
	[WebService(Namespace = ReportingService.Namespace)]
	[WebServiceBinding(Name = "ReportingServiceSoap", Namespace = ReportingService.Namespace)]
	public class ReportService : WebService
	{
		const string NS = ReportingService.Namespace;

		public ItemNamespaceHeader ItemNamespaceHeaderValue;

		[WebMethod]
		[SoapDocumentMethod(NS + "/ListChildren", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlArray("CatalogItems")]
		public CatalogItem[] ListChildren(string Item, bool Recursive)
		{
			string prefix = Item.TrimEnd('/') + "/";
			List<CatalogItem> items = new List<CatalogItem>();
			foreach (XmlElement e in Catalog().SelectNodes("/catalog/folder|/catalog/report"))
			{
				string path = e.GetAttribute("path");
				if (!path.StartsWith(prefix) || (!Recursive && path.IndexOf('/', prefix.Length) >= 0))
					continue;
				CatalogItem item = new CatalogItem();
				item.ID = e.GetAttribute("id");
				item.Name = e.GetAttribute("name");
				item.Path = path;
				item.Type = e.Name == "folder" ? ItemTypeEnum.Folder : ItemTypeEnum.Report;
				items.Add(item);
			}
			return items.ToArray();
		}

		[WebMethod]
		[SoapHeader("ItemNamespaceHeaderValue")]
		[SoapDocumentMethod(NS + "/GetProperties", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlArray("Values")]
		public Property[] GetProperties(string Item, Property[] Properties)
		{
			bool byGuid = ItemNamespaceHeaderValue != null && ItemNamespaceHeaderValue.ItemNamespace == ItemNamespaceEnum.GUIDBased;
			XmlElement e = Find(Catalog(), "/catalog/*", byGuid ? "id" : "path", Item);
			Property[] values = new Property[Properties.Length];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = new Property();
				values[i].Name = Properties[i].Name;
				values[i].Value = e.GetAttribute(Properties[i].Name.ToLower());
			}
			return values;
		}

		[WebMethod]
		[SoapDocumentMethod(NS + "/ListReportHistory", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlArray("ReportHistory")]
		public ReportHistorySnapshot[] ListReportHistory(string Report)
		{
			List<ReportHistorySnapshot> history = new List<ReportHistorySnapshot>();
			foreach (XmlElement e in Find(Catalog(), "/catalog/report", "path", Report).SelectNodes("snapshot"))
			{
				ReportHistorySnapshot snapshot = new ReportHistorySnapshot();
				snapshot.HistoryID = e.GetAttribute("id");
				snapshot.CreationDate = XmlConvert.ToDateTime(e.GetAttribute("created"), XmlDateTimeSerializationMode.Unspecified);
				history.Add(snapshot);
			}
			return history.ToArray();
		}

		// A parameter that depends on another offers only the valid values whose attribute of
		// that name matches the value given for it; with no value given, all of them.
		[WebMethod]
		[SoapDocumentMethod(NS + "/GetReportParameters", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlArray("Parameters")]
		public ReportParameter[] GetReportParameters(string Report, string HistoryID, bool ForRendering, ParameterValue[] Values, DataSourceCredentials[] Credentials)
		{
			List<ReportParameter> parameters = new List<ReportParameter>();
			foreach (XmlElement e in Find(Catalog(), "/catalog/report", "path", Report).SelectNodes("parameter"))
			{
				ReportParameter p = new ReportParameter();
				p.Name = e.GetAttribute("name");
				p.Type = (ParameterTypeEnum)Enum.Parse(typeof(ParameterTypeEnum), e.GetAttribute("type"));
				p.Prompt = e.GetAttribute("prompt");
				string dependsOn = e.GetAttribute("dependsOn");
				if (dependsOn != "")
					p.Dependencies = new string[] { dependsOn };
				string given = ValueOf(Values, dependsOn);
				List<ValidValue> valid = new List<ValidValue>();
				foreach (XmlElement v in e.SelectNodes("validValue"))
				{
					if (given != null && v.GetAttribute(dependsOn) != given)
						continue;
					ValidValue value = new ValidValue();
					value.Label = v.GetAttribute("label");
					value.Value = v.GetAttribute("value");
					valid.Add(value);
				}
				p.ValidValues = valid.ToArray();
				parameters.Add(p);
			}
			return parameters.ToArray();
		}

		// The XML rendering: UTF-16LE behind a byte-order mark, a declaration, and a root whose
		// first four attributes are xsi:schemaLocation, Name, xmlns:xsi and xmlns. A HistoryID
		// renders that snapshot; each parameter keeps only the rows whose attribute of its name
		// matches its value.
		[WebMethod]
		[SoapDocumentMethod(NS + "/Render", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlElement("Result", DataType = "base64Binary")]
		public byte[] Render(string Report, string Format, string HistoryID, string DeviceInfo, ParameterValue[] Parameters, DataSourceCredentials[] Credentials, string ShowHideToggle, out string Encoding, out string MimeType, out ParameterValue[] ParametersUsed, out Warning[] Warnings, out string[] StreamIds)
		{
			if (Format != "XML")
				throw new SoapException("The rendering extension '" + Format + "' is not available.", SoapException.ClientFaultCode);
			XmlElement report = Find(Catalog(), "/catalog/report", "path", Report);
			XmlNode data = String.IsNullOrEmpty(HistoryID) ? report.SelectSingleNode("data") : Find(report, "snapshot", "id", HistoryID);
			data = data.CloneNode(true);
			foreach (ParameterValue p in Parameters ?? new ParameterValue[0])
			{
				foreach (XmlElement row in data.SelectNodes(".//*[@" + XmlConvert.EncodeLocalName(p.Name) + "]"))
				{
					if (row.GetAttribute(p.Name) != p.Value)
						row.ParentNode.RemoveChild(row);
				}
			}

			string name = report.GetAttribute("name");
			string ns = name.Replace(" ", "");
			string xml = "<?xml version=\"1.0\" encoding=\"utf-16\"?><Report xsi:schemaLocation=\"" + Escape(ns + " " + Context.Request.Url.GetLeftPart(UriPartial.Path) + "?" + Report + "&rs:Format=XML&rc:Schema=True")
				+ "\" Name=\"" + Escape(name) + "\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"" + Escape(ns) + "\">"
				+ data.InnerXml + "</Report>";

			Encoding = "Unicode";
			MimeType = "text/xml";
			ParametersUsed = Parameters;
			Warnings = null;
			StreamIds = new string[0];
			byte[] bom = System.Text.Encoding.Unicode.GetPreamble();
			byte[] text = System.Text.Encoding.Unicode.GetBytes(xml);
			byte[] result = new byte[bom.Length + text.Length];
			bom.CopyTo(result, 0);
			text.CopyTo(result, bom.Length);
			return result;
		}

		XmlDocument Catalog()
		{
			XmlDocument catalog = new XmlDocument();
			catalog.Load(Server.MapPath("catalog.xml"));
			return catalog;
		}

		// The element at xpath from node whose attribute has the value; a SOAP fault when there is
		// none.
		static XmlElement Find(XmlNode node, string xpath, string attribute, string value)
		{
			XmlElement e = (XmlElement)node.SelectSingleNode(xpath + "[@" + attribute + "=" + Quote(value) + "]");
			if (e == null)
				throw new SoapException("The item '" + value + "' cannot be found.", SoapException.ClientFaultCode);
			return e;
		}

		static string ValueOf(ParameterValue[] values, string name)
		{
			foreach (ParameterValue v in values ?? new ParameterValue[0])
			{
				if (v.Name == name)
					return v.Value;
			}
			return null;
		}

		static string Quote(string text)
		{
			return text.IndexOf('\'') < 0 ? "'" + text + "'" : "concat('" + text.Replace("'", "',\"'\",'") + "')";
		}

		static string Escape(string text)
		{
			return System.Security.SecurityElement.Escape(text);
		}
	}
}
