/*
 * Counts and serves downloads: when the referrer contains the server name, the file element
 * matching the query-string id in the configured XML file gets its dlcount raised by one and
 * saved, then the browser is sent to its filepath; other requests go to the site root.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;

namespace MelbeZo
{
	public class Download : System.Web.UI.Page
	{
		private static object downloadsLock = new object();

		protected void PageInit(object sender, System.EventArgs e)
		{
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			try{
				if(Request.ServerVariables["HTTP_REFERER"] != null && Request.ServerVariables["HTTP_REFERER"].IndexOf(Request.ServerVariables["SERVER_NAME"])>-1){
					// The static lock makes the load, increment and save one step per process, so
					// concurrent downloads cannot read the same count and lose an update.
					lock(downloadsLock){
						XmlDocument xDoc = new XmlDocument();
						xDoc.Load(Server.MapPath(ConfigurationSettings.AppSettings.Get("DownloadXMLPath")));

						XmlNode xNode = xDoc.SelectSingleNode("//file[@id="+XPathText.Literal(Request.QueryString["id"])+"]");
						XmlAttribute xAttr = xDoc.CreateAttribute("dlcount");
						int downloads = int.Parse(xNode.Attributes.GetNamedItem("dlcount").Value);
						downloads +=1;
						xAttr.Value = downloads.ToString();
						// Appending a same-named attribute replaces the old dlcount rather than
						// adding a second one.
						xNode.Attributes.Append(xAttr);
						xDoc.Save(Server.MapPath(ConfigurationSettings.AppSettings.Get("DownloadXMLPath")));
						Response.Redirect(xNode.Attributes.GetNamedItem("filepath").Value, true);}}
				else{
					Response.Redirect("http://" + Request.ServerVariables["SERVER_NAME"], true);}}
			catch(Exception ex){
				Response.Write(ex.Message);}
		}
		
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			this.Init += new System.EventHandler(this.PageInit);
		}
	}
}
