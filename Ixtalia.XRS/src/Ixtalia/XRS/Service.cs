using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Net;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using Microsoft.ReportingServices;
using System.Collections.Specialized;
using System.Text;
using System.Configuration;
using System.IO;

namespace Ixtalia.XRS
{
	[WebService(Namespace = "http://www.ixtalia.example/schemas/xrs/")]
	public class Service : System.Web.Services.WebService
	{
		public Service()
		{
			//CODEGEN: This call is required by the ASP.NET Web Services Designer
			InitializeComponent();
		}

		#region Component Designer generated code
		
		//Required by the Web Services Designer 
		private IContainer components = null;
				
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);		
		}
		
		#endregion
		
		[WebMethod]
		public XmlDocument GetReports()
		{
			XmlDocument retVal;

			Microsoft.ReportingServices.CatalogManager cm = new Microsoft.ReportingServices.CatalogManager();

			try
			{
				cm.Credentials = ValidateCredentials();
				cm.Connect(ConfigurationSettings.AppSettings["ReportingServicesUrl"].ToString());

				retVal = cm.SerializeToXML();
			}
			catch (Exception ex)
			{
				retVal = HandleExceptionAsXmlDoc(ex);
			}

			return retVal;
		}

		[WebMethod]
		public XmlDocument GetReportHistory(string ReportGUID)
		{
			XmlDocument returnDoc = new XmlDocument();
			ReportingService rs = new ReportingService();
			int i = 0;
			int ReportsCount = 0;

			try
			{
				rs.Credentials = ValidateCredentials();
				rs.Url = getRSURL();
				string ReportPath = GetReportPath(ReportGUID);

				ReportHistorySnapshot[] histSnapshot;
				histSnapshot = rs.ListReportHistory(ReportPath);

				XmlNode history;
				history = returnDoc.CreateNode(XmlNodeType.Element, "history", "");

				ReportsCount = histSnapshot.Length;

				for (i=0;i<ReportsCount;i++)
				{
					XmlNode historyid;
					historyid = returnDoc.CreateNode(XmlNodeType.Element, "historyid", "");
					historyid.InnerText = histSnapshot[i].HistoryID;
					history.AppendChild(historyid);
				}

				returnDoc.AppendChild(history);
			}
			catch (Exception ex)
			{
				returnDoc = HandleExceptionAsXmlDoc(ex);
			}
			finally
			{
				rs = null;
			}

			return returnDoc;
		}

		/// <summary>
		/// Gets valid values for a parameter
		/// </summary>
		/// <returns></returns>
		[WebMethod]
		public XmlDocument GetReportParameterValues() 
		{
			XmlDocument retVal = new XmlDocument();
			Microsoft.ReportingServices.CatalogManager cm = new Microsoft.ReportingServices.CatalogManager();

			// Read HTTP POST binary data from request object
			byte[] postData;
			Int32 contLength = HttpContext.Current.Request.ContentLength;
			postData = HttpContext.Current.Request.BinaryRead(contLength); // get the posted data

			// Convert to String
			UTF8Encoding enc = new UTF8Encoding();
			String reqBody = enc.GetString(postData); 

			// Load into XML Doc
			XmlDocument dataDoc = new XmlDocument();
			dataDoc.XmlResolver = null;
			dataDoc.LoadXml(reqBody);

			try
			{
				//Get Report parameter
				XmlNode node = dataDoc.SelectSingleNode("/ParameterRequest/ReportGuid");
				string ReportGUID = node.InnerText;
				string ReportPath = GetReportPath(ReportGUID);
			
				// Get parameter we're checking valid values for
				node = dataDoc.SelectSingleNode("/ParameterRequest/Parameter");
				string param = node.InnerText;

				//Get Dependencies
				node = dataDoc.SelectSingleNode("/ParameterRequest/Dependencies");
				int i=0;
				int dependsCount = node.ChildNodes.Count; 
				ParameterValue[] depends = new ParameterValue[dependsCount];

				foreach (XmlNode nd in node.ChildNodes)
				{
					ParameterValue pValue = new ParameterValue();
					pValue.Name = nd.Name;
					pValue.Value = nd.InnerText;
					depends[i] = pValue;
					i++;
				}

				cm.Credentials = ValidateCredentials();
				cm.Connect(ConfigurationSettings.AppSettings["ReportingServicesUrl"].ToString());

				// get a list of the valid values for the paramters
				ValidValue[] values = cm.GetReportParameterValues(ReportPath,param,depends);

				// create our element
				XmlNode valueNode = retVal.CreateElement("","ParameterValues","");
				retVal.AppendChild(valueNode);

				// Load Valid Values into XML Doc
				if (values != null)
				{
					foreach (ValidValue val in values) 
					{
						XmlNode vNode = retVal.CreateElement("","ValidValue","");

						XmlAttribute vLabel = retVal.CreateAttribute("","Label","");
						vLabel.InnerText = val.Label;
						vNode.Attributes.Append(vLabel);

						XmlAttribute vVal = retVal.CreateAttribute("","Value","");
						vVal.InnerText = val.Value;
						vNode.Attributes.Append(vVal);

						valueNode.AppendChild(vNode);
					}
				}
			}
			catch (Exception ex)
			{
				retVal = HandleExceptionAsXmlDoc(ex);
			}
			finally
			{
				cm = null;
			}

			// Recreate the top node as it is missing
			if (!(retVal.FirstChild is XmlDeclaration))
			{
				string returnDocString = retVal.InnerXml;
				returnDocString = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>" + returnDocString;
				retVal.LoadXml(returnDocString);
			}

			return retVal;
		}

		/// <summary>
		/// Returns a list of Parameters defined for the report
		/// </summary>
		/// <param name="ReportGUID"></param>
		/// <returns></returns>
		[WebMethod]
		public XmlDocument GetReportParams(string ReportGUID)
		{
			XmlDocument retVal;
			
			Microsoft.ReportingServices.CatalogManager cm = new Microsoft.ReportingServices.CatalogManager();

			try
			{
				string _ReportPath = GetReportPath(ReportGUID);
				cm.Credentials = ValidateCredentials();
				cm.Connect(ConfigurationSettings.AppSettings["ReportingServicesUrl"].ToString());

				retVal = cm.GetReportParams(_ReportPath);
			}
			catch (Exception ex)
			{
				retVal = HandleExceptionAsXmlDoc(ex);
			}			

			return retVal;
		}

		/// <summary>
		/// method used to get preview of output
		/// </summary>
		/// <param name="ReportGUID">report guid</param>
		/// <returns></returns>
		[WebMethod]
		public XmlDocument GetReportPreview(string ReportGUID)
		{
			XmlDocument retVal = new XmlDocument();
			string DataXML = null;
			ReportingService rs = new ReportingService();

			try
			{
				//Call the Report Server
				rs.Credentials = ValidateCredentials();
				rs.Url = getRSURL();

				//Render the report to XML
				string ReportPath = GetReportPath(ReportGUID);
				ParameterValue[] parameters = new ParameterValue[0];
				string HistoryID = null;
				string _RenderType = "XML";
				DataSourceCredentials[] credentials= null;
				ParameterValue[] values=null;
				string devInfo = "<DeviceInfo><Encoding>Unicode</Encoding><OmitSchema>False</OmitSchema></DeviceInfo>";
				string showHide = null;
				string encoding;
				string mimeType;
				Warning[] warnings = null;
				string[] streamIDs = null;
				byte[] result = null;
				result = rs.Render(ReportPath,_RenderType,HistoryID,devInfo,parameters,credentials,showHide,out encoding, out mimeType,out values,out warnings,out streamIDs);

				//Remove first 2 characters as they cause the XML Document to be considered invalid
				result[0] = 10;
				result[1] = 0;

				DataXML = Encoding.Unicode.GetString(result);
				DataXML = DataXML.Substring (1);

				//Load into a well formatted data set.
				retVal = BuildTable(DataXML);
			}
			catch (Exception ex)
			{
				return retVal = HandleExceptionAsXmlDoc(ex);
			}
			finally
			{
				rs = null;
			}

			return retVal;
		}

		[WebMethod]
		public XmlDocument GetReportAdvanced()
		{
			string ReportGUID = "";
			bool UseExistingShapshot = false;
			string HistoryID = "";
			XmlDocument retVal = new XmlDocument();
			string DataXML = null;
			ReportingService rs = new ReportingService();
			ParameterValue rsParam;
			int i = 0;

			// Read HTTP POST binary data from request object
			byte[] postData;
			Int32 contLength = HttpContext.Current.Request.ContentLength;

			postData = HttpContext.Current.Request.BinaryRead(contLength); // get the posted data

			// Convert to String
			UTF8Encoding enc = new UTF8Encoding();
			String reqBody = enc.GetString(postData); 

			// Load into XML Doc
			XmlDocument xmlReportData = new XmlDocument();
			xmlReportData.XmlResolver = null;
			xmlReportData.LoadXml(reqBody);

			try
			{
				//Get Report GUID
				XmlNode node = xmlReportData.SelectSingleNode("/ReportData/ReportGuid");
				ReportGUID = node.InnerText;

				//Get UseExistingSnapshot Flag
				node = xmlReportData.SelectSingleNode("/ReportData/UseLastSnapshot");
				string boolScratch = node.InnerText;
				if (boolScratch.ToLower() == "true")
				{
					UseExistingShapshot = true;
				}

				//Get Historyid
				node = xmlReportData.SelectSingleNode("/ReportData/HistoryID");
				if (node != null)
				{
					HistoryID = node.InnerText;
				}

				//Get parameters
				node = xmlReportData.SelectSingleNode("/ReportData/Parameters");
				int Parameters = node.ChildNodes.Count; 
				ParameterValue[] parameters = new ParameterValue[Parameters];

				foreach (XmlNode nd in node.ChildNodes)
				{
					rsParam = new ParameterValue();
					rsParam.Name = nd.Attributes.Item(0).Value;
					rsParam.Value = nd.InnerText;
					parameters[i] = rsParam;
					i++;
				}

				//Create collections for column headers and paths
				StringCollection colhdrs = new StringCollection();
				StringCollection colpaths = new StringCollection();

				//Get the XPATH to the selected cols
				string rangeName = "";
				node = xmlReportData.SelectSingleNode("/ReportData/Advanced");
				XmlNode rangeNode = node.SelectSingleNode("//Range");
				BuildColumnsAdvanced(rangeNode,colhdrs,colpaths,ref rangeName);

				//Call the Report Server
				rs.Credentials = ValidateCredentials();
				rs.Url = getRSURL();

				//Render the report to XML
				string ReportPath = GetReportPath(ReportGUID);
				string _HistoryID = null;
				string _RenderType = "XML";
				DataSourceCredentials[] credentials= null;
				ParameterValue[] values=null;
				string devInfo = "<DeviceInfo><Encoding>Unicode</Encoding><OmitSchema>False</OmitSchema></DeviceInfo>";
				string showHide = null;

				if (UseExistingShapshot == true && HistoryID != "") 
				{
					_HistoryID = HistoryID;
					parameters = new ParameterValue[0];
				}
					
				string encoding;
				string mimeType;
				Warning[] warnings = null;
				string[] streamIDs = null;
				byte[] result = null;
				result = rs.Render(ReportPath,_RenderType,_HistoryID,devInfo,parameters,credentials,showHide,out encoding, out mimeType,out values,out warnings,out streamIDs);

				//Remove first 2 characters as they cause the XML Document to be considered invalid
				result[0] = 10;
				result[1] = 0;

				DataXML = Encoding.Unicode.GetString(result);
				DataXML = DataXML.Substring (1);

				//Load into a well formatted data set.
				retVal=BuildTableAdvanced(colhdrs,colpaths,DataXML,rangeName);
			}
			catch (Exception ex)
			{
				retVal = HandleExceptionAsXmlDoc(ex);
			}
			finally
			{
				rs = null;
			}

			return retVal;
		}

		[WebMethod]
		public XmlDocument GetReportColumns()
		{
			string ReportGUID = "";
			bool UseExistingShapshot = false;
			string HistoryID = "";
			XmlDocument retVal = new XmlDocument();
			string DataXML = null;
			ReportingService rs = new ReportingService();
			ParameterValue rsParam;
			int i = 0;

			// Read HTTP POST binary data from request object
			byte[] postData;
			Int32 contLength = HttpContext.Current.Request.ContentLength;

			postData = HttpContext.Current.Request.BinaryRead(contLength); // get the posted data

			// Convert to String
			UTF8Encoding enc = new UTF8Encoding();
			String reqBody = enc.GetString(postData); 

			// Load into XML Doc
			XmlDocument xmlReportData = new XmlDocument();
			xmlReportData.XmlResolver = null;
			xmlReportData.LoadXml(reqBody);

			try
			{
				//Get Report GUID
				XmlNode node = xmlReportData.SelectSingleNode("/ReportData/ReportGuid");
				ReportGUID = node.InnerText;

				//Get UseExistingSnapshot Flag
				node = xmlReportData.SelectSingleNode("/ReportData/UseLastSnapshot");
				string boolScratch = node.InnerText;
				if (boolScratch.ToLower() == "true")
				{
					UseExistingShapshot = true;
				}

				//Get Historyid
				node = xmlReportData.SelectSingleNode("/ReportData/HistoryID");
				if (node != null)
				{
					HistoryID = node.InnerText;
				}

				//Get parameters
				node = xmlReportData.SelectSingleNode("/ReportData/Parameters");
				int Parameters = node.ChildNodes.Count; 
				ParameterValue[] parameters = new ParameterValue[Parameters];

				foreach (XmlNode nd in node.ChildNodes)
				{
					rsParam = new ParameterValue();
					rsParam.Name = nd.Attributes.Item(0).Value;
					rsParam.Value = nd.InnerText;
					parameters[i] = rsParam;
					i++;
				}

				//Call the Report Server
				rs.Credentials = ValidateCredentials();
				rs.Url = getRSURL();

				//Render the report to XML
				string ReportPath = GetReportPath(ReportGUID);
				string _HistoryID = null;
				string _RenderType = "XML";
				DataSourceCredentials[] credentials= null;
				ParameterValue[] values=null;
				string devInfo = "<DeviceInfo><Encoding>Unicode</Encoding><OmitSchema>False</OmitSchema></DeviceInfo>";
				string showHide = null;

				if (UseExistingShapshot == true && HistoryID != "") 
				{
					_HistoryID = HistoryID;
					parameters = new ParameterValue[0];
				}
					
				string encoding;
				string mimeType;
				Warning[] warnings = null;
				string[] streamIDs = null;
				byte[] result = null;
				result = rs.Render(ReportPath,_RenderType,_HistoryID,devInfo,parameters,credentials,showHide,out encoding, out mimeType,out values,out warnings,out streamIDs);

				//Remove first 2 characters as they cause the XML Document to be considered invalid
				result[0] = 10;
				result[1] = 0;

				DataXML = Encoding.Unicode.GetString(result);
				DataXML = DataXML.Substring (1);

				//Clean out attributes we are not interested in
				XmlDocument docData = new XmlDocument();
				docData.LoadXml(DataXML);
				for(i=0;i<4;i++)
				{
					docData.ChildNodes.Item(1).Attributes.RemoveAt(0);
				}

				//Create collections for column headers and paths
				StringCollection colpaths = new StringCollection();
				StringCollection colhdrs = new StringCollection();

				//Create a list of all the available columns
				XmlNode rootnode = docData.ChildNodes.Item(1);
				BuildColumnPaths(rootnode, colpaths,colhdrs);

				//Build and Append the Column nodes
				XmlNode colsnode = retVal.CreateNode(XmlNodeType.Element,"reportcolumns","");
				int n=0;
				int count = colhdrs.Count;
				XmlNode ncol = null;
				XmlAttribute ncolpath = null;
				for (n=0;n<count;n++)
				{
					ncol = retVal.CreateNode(XmlNodeType.Element,"column","");
					ncol.InnerText = colhdrs[n];
					ncolpath = retVal.CreateAttribute("colpath");
					ncolpath.Value = colpaths[n];
					ncol.Attributes.Append(ncolpath);
					colsnode.AppendChild(ncol);
				}
				retVal.AppendChild(colsnode);
			}
			catch (Exception ex)
			{
				retVal = HandleExceptionAsXmlDoc(ex);
			}
			finally
			{
				rs = null;
			}

			return retVal;
		}


		[WebMethod]
		public XmlDocument GetReportDefault()
		{
			string ReportGUID = "";
			bool UseExistingShapshot = false;
			string HistoryID = "";
			XmlDocument retVal = new XmlDocument();
			string DataXML = null;
			ReportingService rs = new ReportingService();
			ParameterValue rsParam;
			int i = 0;

			// Read HTTP POST binary data from request object
			byte[] postData;
			Int32 contLength = HttpContext.Current.Request.ContentLength;

			postData = HttpContext.Current.Request.BinaryRead(contLength); // get the posted data

			// Convert to String
			UTF8Encoding enc = new UTF8Encoding();
			String reqBody = enc.GetString(postData); 

			// Load into XML Doc
			XmlDocument xmlReportData = new XmlDocument();
			xmlReportData.XmlResolver = null;
			xmlReportData.LoadXml(reqBody);

			try
			{
				//Get Report GUID
				XmlNode node = xmlReportData.SelectSingleNode("/ReportData/ReportGuid");
				ReportGUID = node.InnerText;

				//Get UseExistingSnapshot Flag
				node = xmlReportData.SelectSingleNode("/ReportData/UseLastSnapshot");
				string boolScratch = node.InnerText;
				if (boolScratch.ToLower() == "true")
				{
					UseExistingShapshot = true;
				}

				//Get Historyid
				node = xmlReportData.SelectSingleNode("/ReportData/HistoryID");
				if (node != null)
				{
					HistoryID = node.InnerText;
				}

				//Get parameters
				node = xmlReportData.SelectSingleNode("/ReportData/Parameters");
				int Parameters = node.ChildNodes.Count; 
				ParameterValue[] parameters = new ParameterValue[Parameters];

				foreach (XmlNode nd in node.ChildNodes)
				{
					rsParam = new ParameterValue();
					rsParam.Name = nd.Attributes.Item(0).Value;
					rsParam.Value = nd.InnerText;
					parameters[i] = rsParam;
					i++;
				}

				//Call the Report Server
				rs.Credentials = ValidateCredentials();
				rs.Url = getRSURL();

				//Render the report to XML
				string ReportPath = GetReportPath(ReportGUID);
				string _HistoryID = null;
				string _RenderType = "XML";
				DataSourceCredentials[] credentials= null;
				ParameterValue[] values=null;
				string devInfo = "<DeviceInfo><Encoding>Unicode</Encoding><OmitSchema>False</OmitSchema></DeviceInfo>";
				string showHide = null;

				if (UseExistingShapshot == true && HistoryID != "") 
				{
					_HistoryID = HistoryID;
					parameters = new ParameterValue[0];
				}
					
				string encoding;
				string mimeType;
				Warning[] warnings = null;
				string[] streamIDs = null;
				byte[] result = null;
				result = rs.Render(ReportPath,_RenderType,_HistoryID,devInfo,parameters,credentials,showHide,out encoding, out mimeType,out values,out warnings,out streamIDs);

				//Remove first 2 characters as they cause the XML Document to be considered invalid
				result[0] = 10;
				result[1] = 0;

				DataXML = Encoding.Unicode.GetString(result);
				DataXML = DataXML.Substring (1);

				//Load into a well formatted data set.
				retVal = BuildTable(DataXML);
			}
			catch (Exception ex)
			{
				retVal = HandleExceptionAsXmlDoc(ex);
			}
			finally
			{
				rs = null;
			}

			return retVal;
		}

		private XmlDocument BuildTableAdvanced(StringCollection colhdrs, StringCollection colpaths, string srcXML, string rangeName)
		{
			//Clean out attributes we are not interested in
			XmlDocument docData = new XmlDocument();
			docData.LoadXml(srcXML);
			int i = 0;
			for(i=0;i<4;i++)
			{
				docData.ChildNodes.Item(1).Attributes.RemoveAt(0);
			}
			XmlDocument newDoc = new XmlDocument();
			
			//Create the XML reportdata headers
			XmlNode reportdatanode = newDoc.CreateNode(XmlNodeType.Element,"reportdata","");
			XmlAttribute att = null;
			
			//Create the XML range header
			XmlNode rangenode = newDoc.CreateNode(XmlNodeType.Element,"range","");
			att = newDoc.CreateAttribute("name");
			att.Value = rangeName;
			rangenode.Attributes.Append(att);
			
			//Create empty cols collection for processing
			StringCollection cols = new StringCollection();
			
			//Call recursive function that will process the data
			string curPath = "";
			BuildTableProcNode(newDoc,docData.ChildNodes.Item(1),rangenode,cols,colpaths,curPath) ;

			//Create a header node for the selected columns
			XmlNode newrow = newDoc.CreateNode(XmlNodeType.Element,"row","");
			i = 0;
			XmlNode ncol;
			int count = colhdrs.Count;
			for (i=0; i<count;i++)
			{
				ncol = newDoc.CreateNode(XmlNodeType.Element,"column","");
				ncol.InnerText = colhdrs[i];
				newrow.AppendChild(ncol);
			}

			//Add the header row into our dataset
			rangenode.PrependChild(newrow);

			//Append the current range
			reportdatanode.AppendChild(rangenode);

			//Append the elements and return
			newDoc.AppendChild(reportdatanode);
			return newDoc;
		}

		private Boolean BuildTableProcNode(XmlDocument table, XmlNode curNode, XmlNode rangeNode, StringCollection cols, StringCollection colpaths, string curPath)
		{
			//inspect the current node and determine the column position based
			//on the column path specified
			//if we find a column, update our column collection and set a flag
			
			
			int i;
			int count = 0;
			bool hasAttribs = false;
			bool foundData = false;

			//Create our current path
			string newPath;
			newPath = curPath + "/" + curNode.Name;

			//Populate our column names in our local column collection 
			StringCollection selCols = new StringCollection();
			for (i=0;i<cols.Count;i++)
			{
				selCols.Add(cols[i]);
			}


			//See if the current node has attributes
			//if so, convert them to columns
			i = 0;
			count = curNode.Attributes.Count;
			string attName="";
			string attValue="";
			string testAtt="";
			int attIndex = 0;
			for (i=0;i<count;i++)
			{
				attName = curNode.Attributes.Item(i).Name;
				attValue = curNode.Attributes.Item(i).Value;
				testAtt = newPath +"/"+ attName;
				attIndex = colpaths.IndexOf(testAtt);
				if (attIndex != -1) 
				{
					//Found Data in this node
					//Ensure we have enough space in row to fit it
					if ((attIndex+1) > selCols.Count)
						{
						int j=0;
						int x=(attIndex-selCols.Count) + 1;
						for (j=0;j<x;j++)
						{
							selCols.Add("");
						}
						}
					//Add at the right spot in the row
					selCols[attIndex] = attValue;
					if (attValue != "")
					{
						foundData = true;
						hasAttribs = true;
					}
				}

			}

			//Examine all child nodes
			if (curNode.HasChildNodes)
			{
				bool childHasCols = false;
				i = 0;
				count = curNode.ChildNodes.Count;
				for (i=0;i<count;i++)
				{
					XmlNode childNode = curNode.ChildNodes.Item(i);
					childHasCols = BuildTableProcNode(table,childNode,rangeNode,selCols,colpaths,newPath);
					if (childHasCols == true)
						{
						foundData = false;
						hasAttribs = true;
						}
				}
			}

			//if we've found data, append the row to the new dataset
			if (foundData == true) 
			{
				//just append the current row as the node has data
				XmlNode newrow = table.CreateNode(XmlNodeType.Element,"row","");
				i = 0;
				count = selCols.Count;
				for (i=0; i<count;i++)
				{
					XmlNode newcol = table.CreateNode(XmlNodeType.Element,"column","");
					newcol.InnerText = selCols[i];
					newrow.AppendChild(newcol);
				}
				rangeNode.AppendChild(newrow);
			}

			//return if this node or its kids has attributes
			return hasAttribs;
		}

		private XmlDocument BuildTable(string srcXML)
		{
			//Clean out attributes we are not interested in
			XmlDocument docData = new XmlDocument();
			docData.LoadXml(srcXML);
			int i = 0;
			for(i=0;i<4;i++)
			{
				docData.ChildNodes.Item(1).Attributes.RemoveAt(0);
			}
			XmlDocument newDoc = new XmlDocument();
			
			//Create the XML reportdata header
			XmlNode reportdatanode = newDoc.CreateNode(XmlNodeType.Element,"reportdata","");
			XmlAttribute att = null;

			//Create the XML Range header
			XmlNode rangenode = newDoc.CreateNode(XmlNodeType.Element,"range","");
			att = newDoc.CreateAttribute("name");
			att.Value = "Default";
			rangenode.Attributes.Append(att);
			
			//Create a list of all the available columns
			XmlNode rootnode = docData.ChildNodes.Item(1);
			StringCollection colpaths = new StringCollection();
			StringCollection colhdrs = new StringCollection();
			BuildColumnPaths(rootnode, colpaths,colhdrs);

			//Create empty cols collection for processing
			StringCollection cols = new StringCollection();
			
			//Call recursive function that will process the data into rows.
			string curPath = "";
			BuildTableProcNode(newDoc,docData.ChildNodes.Item(1),rangenode,cols,colpaths,curPath) ;

			//Create a header node.
			XmlNode newrow = newDoc.CreateNode(XmlNodeType.Element,"row","");
			i = 0;
			XmlNode ncol;
			int count = colhdrs.Count;
			for (i=0; i<count;i++)
			{
				ncol = newDoc.CreateNode(XmlNodeType.Element,"column","");
				ncol.InnerText = colhdrs[i];
				newrow.AppendChild(ncol);
			}

			//Add the header row into our dataset
			rangenode.PrependChild(newrow);
			
			//Append the current range
			reportdatanode.AppendChild(rangenode);

			//Append the elements and return
			newDoc.AppendChild(reportdatanode);
			return newDoc;
		}

		private void BuildColumnPaths(XmlNode rootNode, StringCollection colpaths, StringCollection colhdrs)
		{
			string curPath = "";
			BuildColumnPath(rootNode,curPath,colpaths,colhdrs);
		}

		private void BuildColumnPath(XmlNode curNode, string curPath, StringCollection colpaths,StringCollection colhdrs)
		{
			int i;
			int count = 0;
			string newPath, testAtt,prevCol;

			newPath = curPath + "/" + curNode.Name;

			// if we find attributes, add them as column paths to our collection
			i = 0;
			count = curNode.Attributes.Count;
			string attName="";
			int attIndex = 0;
			prevCol = "";
			for (i=0;i<count;i++)
			{
				attName = curNode.Attributes.Item(i).Name;
				testAtt = newPath +"/"+ attName;
				attIndex = colpaths.IndexOf(testAtt);
				if (attIndex == -1) 
				{
					//not already found, so add in order
					int colIndex = colpaths.IndexOf(prevCol);
					if (colIndex == -1) 
						colIndex = colpaths.Count;
					else 
						colIndex ++;
					colpaths.Insert(colIndex,testAtt);
					colhdrs.Insert(colIndex,attName);
				}
				prevCol = testAtt;
			}

			//7.27.2004 - while this looks bad, (we have to redo the index of children)
			//its ok as we are working with references, and we want id's in the correct
			//order.

			//Examine all child nodes
			if (curNode.HasChildNodes)
			{
				i = 0;
				count = curNode.ChildNodes.Count;
				for (i=0;i<count;i++)
				{
					XmlNode childNode = curNode.ChildNodes.Item(i);
					BuildColumnPath(childNode,newPath,colpaths,colhdrs);
				}
			}
		}


		private void BuildColumnsAdvanced(XmlNode rangeNode, StringCollection colhdrs, StringCollection colpaths, ref string rangeName)
		{
			rangeName = rangeNode.Attributes.Item(0).Value;
			foreach (XmlNode selCol in rangeNode.ChildNodes)
			{
				colhdrs.Add(selCol.InnerText);
				colpaths.Add(selCol.Attributes.Item(0).Value);
			}
		}

		#region Credential Methods
		//Helper functions for credentials and errors

		private ICredentials ValidateCredentials()
		{
			// get credentials
			ICredentials retVal; 

			try 
			{
				retVal = CredentialCache.DefaultCredentials;
				NetworkCredential netCred = (NetworkCredential)retVal;

				try
				{
					ValidateLicense();
				}
				catch (Exception ex)
				{
					string Message = "User Name: " + User.Identity.Name + " Machine Name: " + Server.MachineName;
					throw new Exception(Message + " - License Validation Failed - " + ex.Message); 
				}
			} 
			catch (Exception ex) 
			{
				throw new Exception("Could not Validate Credentials - " + ex.Message); 
			}
			return retVal;
		}

		public void ValidateLicense()
		{
			//Reserved for later
		}
		#endregion

		#region Shared functions
		//-------------------------------------------
		//
		// Helper Routines
		//--------------------------------------------

		/// <summary>
		/// Helper Function to convert the report GUID to a report path
		/// </summary>
		/// <param name="ReportGUID">Report GUID to Lookup</param>
		/// <returns>String with report path</returns>
		private string GetReportPath(string ReportGUID)
		{
			// get report path from guid
			ReportingService reportingService = new ReportingService();
			ICredentials netCred = ValidateCredentials();
			reportingService.Credentials = netCred;
			reportingService.Url = getRSURL();

			reportingService.ItemNamespaceHeaderValue = new ItemNamespaceHeader();           
			reportingService.ItemNamespaceHeaderValue.ItemNamespace = ItemNamespaceEnum.GUIDBased;   
             
			Property prop1 = new Property();
			prop1.Name = "Path";
 			Property[] props = new Property[1];
			props[0] = prop1;
			
			Property[] ps = reportingService.GetProperties(ReportGUID,props);
			string ReportPath = ps[0].Value;
			return ReportPath;
		}

		/// <summary>
		/// Handle the error and return it as an XML Document
		/// </summary>
		/// <param name="ex">Exception Object to handle</param>
		/// <returns>XMLDoc containing all relevant exception information</returns>
		private XmlDocument HandleExceptionAsXmlDoc(Exception ex)
		{
			//Create the Document
			XmlDocument ErrDoc = new XmlDocument();

			//Insert an XML Declaration
			XmlNode newNode = ErrDoc.CreateNode(XmlNodeType.XmlDeclaration,"","");
			ErrDoc.AppendChild(newNode);
			
			//Create a Root for our document and add it to the Document
			XmlElement RootEl = ErrDoc.CreateElement("","ROOT","");
			ErrDoc.AppendChild(RootEl);

			//Now add the elements in
			XmlElement Errel;
			Errel = ErrDoc.CreateElement("","Message","");
			Errel.InnerText = ex.Message;
			RootEl.AppendChild(Errel);

			Errel = ErrDoc.CreateElement("","StackTrace","");
			Errel.InnerText = ex.StackTrace;
			RootEl.AppendChild(Errel);

			return ErrDoc;
		}

		/// <summary>
		/// Rethrow the error with its message and stack trace
		/// </summary>
		/// <param name="ex">Exception Object to handle</param>
		private void HandleException(Exception ex)
		{
			throw(new Exception(ex.Message + ":" + ex.StackTrace));
		}

		//Returns the path to Reporting Services
		private string getRSURL() 
		{		
			string url = ConfigurationSettings.AppSettings["ReportingServicesUrl"].ToString() + "/ReportService.asmx";

			return url;
		}

		#endregion
	}
}
