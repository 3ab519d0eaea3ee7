/*
 * Exercises the report web service end to end over HTTP and checks each reply against fixed report
 * data. GET methods carry the report GUID in the query string. POST methods send an XML request
 * body as text/xml. Every reply is parsed into an XmlDocument, and Rows and Texts flatten it into
 * string arrays so each test can compare a whole expected list in order. All tests share one
 * report GUID and one base URL, so the service must be running before the fixture starts.
 */
using System;
using System.Net;
using System.Text;
using System.Xml;
using Ixtalia.XRS;
using NUnit.Framework;

namespace Ixtalia.Tests
{
    /// <summary>
    /// The web methods over HTTP, against the service and the stand-in report server that
    /// ./serve.sh starts (XRS_URL names another service).
    /// </summary>
    [TestFixture]
    public class ServiceTests
    {
        /// <summary>
        /// The one report every test queries; its history, parameters, values and rows are the data
        /// the expected arrays below are written against.
        /// </summary>
        const string RegionalSales = "3f2504e0-4f89-11d3-9a0c-0305e82c3301";
        /// <summary>
        /// When XRS_URL is set it replaces the default base. Method names are appended after a
        /// slash, so the value should not end in one.
        /// </summary>
        static readonly string Url = Environment.GetEnvironmentVariable("XRS_URL") ?? "http://localhost:8080/Service.asmx";

        static XmlDocument Get(string method)
        {
            XmlDocument doc = new XmlDocument();
            // WebClient throws WebException on an error status, and LoadXml throws on a reply that
            // is not XML; either way the test fails there.
            doc.LoadXml(new WebClient().DownloadString(Url + "/" + method));
            return doc;
        }

        static XmlDocument Post(string method, string body)
        {
            WebClient client = new WebClient();
            client.Headers[HttpRequestHeader.ContentType] = "text/xml";
            XmlDocument doc = new XmlDocument();
            // The body is encoded as UTF-8 and the raw reply bytes are decoded as UTF-8 by hand,
            // so non-ASCII values such as those in the dependency test survive in both directions.
            doc.LoadXml(Encoding.UTF8.GetString(client.UploadData(Url + "/" + method, Encoding.UTF8.GetBytes(body))));
            return doc;
        }

        static string ReportData(string extra)
        {
            // Places the extra elements after the report GUID. For example,
            // ReportData("<Parameters/>") yields a ReportData element holding ReportGuid and then
            // an empty Parameters.
            return "<ReportData><ReportGuid>" + RegionalSales + "</ReportGuid>" + extra + "</ReportData>";
        }

        // The cells of each row of the first range, a row a string joined by "|".
        static string[] Rows(XmlDocument table)
        {
            // The path collects row elements under every range child of the reportdata root, in
            // document order. A reply with another root element yields an empty array.
            XmlNodeList rows = table.SelectNodes("/reportdata/range/row");
            string[] result = new string[rows.Count];
            for (int i = 0; i < rows.Count; i++)
            {
                StringBuilder row = new StringBuilder();
                foreach (XmlNode column in rows[i].SelectNodes("column"))
                    row.Append(row.Length == 0 ? "" : "|").Append(column.InnerText);
                result[i] = row.ToString();
            }
            return result;
        }

        static string[] Texts(XmlDocument doc, string xpath)
        {
            XmlNodeList nodes = doc.SelectNodes(xpath);
            string[] result = new string[nodes.Count];
            for (int i = 0; i < nodes.Count; i++)
                result[i] = nodes[i].InnerText;
            return result;
        }

        [Test]
        public void GetReportsListsTheCatalog()
        {
            // local-name() matches Path elements in whatever namespace the reply declares, so the
            // test does not need a namespace manager.
            CollectionAssert.AreEqual(new string[] { "/Sales", "/Sales/Regional Sales", "/Sales/Product Totals", "/Inventory" },
                Texts(Get("GetReports"), "//*[local-name()='Path']"));
        }

        [Test]
        public void GetReportHistoryListsSnapshots()
        {
            CollectionAssert.AreEqual(new string[] { "2026-11-30T08:00:00", "2026-12-07T08:00:00" },
                Texts(Get("GetReportHistory?ReportGUID=" + RegionalSales), "/history/historyid"));
        }

        [Test]
        public void GetReportParamsListsParametersAndDependencies()
        {
            XmlDocument doc = Get("GetReportParams?ReportGUID=" + RegionalSales);
            CollectionAssert.AreEqual(new string[] { "Region", "City" }, Texts(doc, "//*[local-name()='ReportParameter']/*[local-name()='Name']"));
            // Only Region is listed as a dependency, which is the one the City values depend on in
            // the next test.
            CollectionAssert.AreEqual(new string[] { "Region" }, Texts(doc, "//*[local-name()='Dependency']"));
        }

        [Test]
        public void GetReportParameterValuesFollowsTheDependency()
        {
            // The request names the parameter whose valid values are wanted. Under Dependencies it
            // holds one element per parameter it depends on, named after that parameter and
            // holding its chosen value.
            XmlDocument doc = Post("GetReportParameterValues", "<ParameterRequest><ReportGuid>" + RegionalSales +
                "</ReportGuid><Parameter>City</Parameter><Dependencies><Region>North</Region></Dependencies></ParameterRequest>");
            // Values come from Value attributes, in the order the service returns them.
            XmlNodeList values = doc.SelectNodes("/ParameterValues/ValidValue/@Value");
            Assert.AreEqual(2, values.Count);
            Assert.AreEqual("Oslo", values[0].Value);
            Assert.AreEqual("Bergen", values[1].Value);
            // A dependency value beyond ASCII reaches the report server intact.
            doc = Post("GetReportParameterValues", "<ParameterRequest><ReportGuid>" + RegionalSales +
                "</ReportGuid><Parameter>City</Parameter><Dependencies><Region>Møre</Region></Dependencies></ParameterRequest>");
            Assert.AreEqual("Ålesund", doc.SelectSingleNode("/ParameterValues/ValidValue/@Value").Value);
        }

        [Test]
        public void GetReportPreviewFlattensTheRendering()
        {
            // The first flattened row is the header, and the rest are detail rows in report order.
            CollectionAssert.AreEqual(new string[] { "Region|City|Amount", "North|Oslo|120", "North|Bergen|80", "South|Rome|150" },
                Rows(Get("GetReportPreview?ReportGUID=" + RegionalSales)));
        }

        [Test]
        public void GetReportDefaultAppliesParametersOrRendersTheSnapshot()
        {
            string parameters = "<Parameters><Parameter Name=\"Region\">South</Parameter></Parameters>";
            // With UseLastSnapshot false, the Region parameter filters the live data, leaving only
            // the South row under the header.
            CollectionAssert.AreEqual(new string[] { "Region|City|Amount", "South|Rome|150" },
                Rows(Post("GetReportDefault", ReportData("<UseLastSnapshot>false</UseLastSnapshot>" + parameters))));
            // With UseLastSnapshot the snapshot is rendered and the parameters are dropped.
            CollectionAssert.AreEqual(new string[] { "Region|City|Amount", "North|Oslo|90", "South|Rome|70" },
                Rows(Post("GetReportDefault", ReportData("<UseLastSnapshot>true</UseLastSnapshot><HistoryID>2026-11-30T08:00:00</HistoryID>" + parameters))));
        }

        [Test]
        public void GetReportColumnsListsColumnPaths()
        {
            XmlDocument doc = Post("GetReportColumns", ReportData("<UseLastSnapshot>false</UseLastSnapshot><Parameters/>"));
            CollectionAssert.AreEqual(new string[] { "Region", "City", "Amount" }, Texts(doc, "/reportcolumns/column"));
            // XPath positions start at 1, so column[2] is City. Its colpath addresses the detail
            // element in the rendered report XML and is the value GetReportAdvanced expects.
            Assert.AreEqual("/Report/table1/Detail_Collection/Detail/City", doc.SelectSingleNode("/reportcolumns/column[2]/@colpath").Value);
        }

        [Test]
        public void GetReportAdvancedKeepsTheChosenColumns()
        {
            // Columns come out in the order listed and take their element text as the new header,
            // so Amount appears first, headed Sales.
            string advanced = "<Advanced><Range name=\"Cities\">" +
                "<Column colpath=\"/Report/table1/Detail_Collection/Detail/Amount\">Sales</Column>" +
                "<Column colpath=\"/Report/table1/Detail_Collection/Detail/City\">City</Column></Range></Advanced>";
            CollectionAssert.AreEqual(new string[] { "Sales|City", "120|Oslo", "80|Bergen", "150|Rome" },
                Rows(Post("GetReportAdvanced", ReportData("<UseLastSnapshot>false</UseLastSnapshot><Parameters/>" + advanced))));
        }

        [Test]
        public void UnknownReportIsAnsweredAsRootMessage()
        {
            // Each of these GET methods answers an unknown GUID the same way.
            foreach (string method in new string[] { "GetReportHistory", "GetReportParams", "GetReportPreview" })
            {
                XmlDocument doc = Get(method + "?ReportGUID=00000000-0000-0000-0000-000000000000");
                StringAssert.Contains("00000000-0000-0000-0000-000000000000", doc.SelectSingleNode("/ROOT/Message").InnerText);
                // WebClient would throw on an error status, so the error arrives as an ordinary
                // reply whose ROOT element holds Message, naming the GUID, and a StackTrace
                // element.
                Assert.IsNotNull(doc.SelectSingleNode("/ROOT/StackTrace"));
            }
        }

        [Test]
        public void CredentialsAreReadFromTheirDocument()
        {
            // The constructor takes the name, password and domain from child elements of the given
            // document.
            Credentials credentials = new Credentials("<credentials><name>ann</name><password>secret</password><domain>CORP</domain></credentials>");
            Assert.AreEqual("ann", credentials.Name);
            Assert.AreEqual("secret", credentials.Password);
            Assert.AreEqual("CORP", credentials.Domain);
            // Without a domain element, construction is expected to end in NullReferenceException.
            Assert.Throws<NullReferenceException>(delegate { new Credentials("<credentials><name>ann</name><password>secret</password></credentials>"); });
        }
    }
}
