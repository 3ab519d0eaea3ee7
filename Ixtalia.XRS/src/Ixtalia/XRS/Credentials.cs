/*
 * Builds name, password and domain from an XML string by taking the text of the first name,
 * password and domain elements anywhere in the document.
 */
using System;
using System.Xml;

namespace Ixtalia.XRS
{
	public class Credentials
	{
		public string Name;
		public string Password;
		public string Domain;
	
		public Credentials()
		{
		}

		public Credentials(String XML)
		{
			XmlDocument xd = new XmlDocument();
			// Without a resolver, external entities and DTDs in the input are not fetched. A
			// missing element makes Item(0) null, and reading InnerText then throws
			// NullReferenceException.
			xd.XmlResolver = null;
			xd.LoadXml(XML); 
	
		
			XmlNodeList xnl = xd.GetElementsByTagName("name");
			XmlNode xn = xnl.Item(0) ;
			this.Name = xn.InnerText;
	
			xnl = xd.GetElementsByTagName("password");
			xn = xnl.Item(0) ;
			this.Password = xn.InnerText;
	
			xnl = xd.GetElementsByTagName("domain");
			xn = xnl.Item(0) ;
			this.Domain = xn.InnerText;
		}
	
	}
}
