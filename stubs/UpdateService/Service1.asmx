<%@ WebService Language="C#" Class="Service1" %>
// Stand-in for the maker's update service, which can't be had: checkForUpdates answers whether a newer
// version than the one given exists, from the newest version of each product in versions.xml.
using System;
using System.Web.Services;
using System.Xml;

[WebService(Namespace="http://tempuri.org/")]
public class Service1 : WebService
{
	[WebMethod]
	public bool checkForUpdates(string productName, string version)
	{
		XmlDocument xDoc = new XmlDocument();
		xDoc.Load(Server.MapPath("versions.xml"));
		foreach(XmlElement product in xDoc.SelectNodes("//product"))
			if(product.GetAttribute("name") == productName)
				return new Version(version) < new Version(product.GetAttribute("version"));
		throw new ArgumentException("Ukendt produkt: " + productName);
	}
}
