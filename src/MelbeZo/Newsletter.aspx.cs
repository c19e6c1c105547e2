/*
 * Keeps a newsletter subscriber list in the configured XML file. A post whose referrer contains
 * the server name and whose anti-robot fields match is routed by mode: add appends a subscriber
 * element, and remove deletes those with a given email. Either way the file is saved and the
 * browser is redirected to that mode's configured URL; other requests go to the site root.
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
	public class Newsletter : System.Web.UI.Page
	{
		private static object subscribersLock = new object();

		private void Page_Load(object sender, System.EventArgs e)
		{
			string mode = Request.Form["mode"];
			string firstname = Request.Form["firstname"];
			string lastname = Request.Form["lastname"];
			string email = Request.Form["email"];


			string FormAntiRobotCode = "";
			string FormAntiRobotCodeUser = "";

			if(Request.Form["FormAntiRobotCode"] != null){
				FormAntiRobotCode = Request.Form["FormAntiRobotCode"].ToLower();}
			if(Request.Form["FormAntiRobotCodeUser"] != null){
				FormAntiRobotCodeUser = Request.Form["FormAntiRobotCodeUser"].ToLower();}

			if(Request.ServerVariables["HTTP_REFERER"] != null && Request.ServerVariables["HTTP_REFERER"].IndexOf(Request.ServerVariables["SERVER_NAME"])>-1 && FormAntiRobotCode == FormAntiRobotCodeUser){
				if(FormAntiRobotCode == FormAntiRobotCodeUser){
					// A mode other than add or remove, including none, matches no case, so the
					// page renders without changing the list or redirecting.
					switch(mode){
						case "add":
							addSubscriber(firstname,lastname,email);
							break;
						case "remove":
							removeSubscriber(email);
							break;}}}
			else{
				Response.Redirect("http://" + Request.ServerVariables["SERVER_NAME"], true);}

		}
		private void addSubscriber(string firstname, string lastname, string email){
			// The static lock serializes load, change and save within the process so concurrent
			// posts do not overwrite each other's edits.
			lock(subscribersLock){
				XmlDocument xDoc = new XmlDocument();
				xDoc.Load(Server.MapPath(ConfigurationSettings.AppSettings.Get("NewsletterXMLPath")));
				XmlNode xSub = xDoc.CreateElement("subscriber");
				XmlAttribute xAttr = xDoc.CreateAttribute("firstname");
				xAttr.Value = firstname;
				xSub.Attributes.Append(xAttr);
				xAttr = xDoc.CreateAttribute("lastname");
				xAttr.Value = lastname;
				xSub.Attributes.Append(xAttr);
				xAttr = xDoc.CreateAttribute("email");
				xAttr.Value = email;
				xSub.Attributes.Append(xAttr);
				xAttr = xDoc.CreateAttribute("datecreated");
				// The date and time use the server's current culture and local clock, so the
				// stored text format follows server settings.
				xAttr.Value = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
				xSub.Attributes.Append(xAttr);
				xDoc.DocumentElement.AppendChild(xSub);
				xDoc.Save(Server.MapPath(ConfigurationSettings.AppSettings.Get("NewsletterXMLPath")));}
			// The redirect runs after the lock block, so the file is saved and the lock released
			// first.
			Response.Redirect(ConfigurationSettings.AppSettings.Get("NewsletterAddRedirectUrl"), true);
		}
		
		private void removeSubscriber(string email){
			lock(subscribersLock){
				XmlDocument xDoc = new XmlDocument();
				xDoc.Load(Server.MapPath(ConfigurationSettings.AppSettings.Get("NewsletterXMLPath")));
				// Every subscriber with that exact email is removed; with no match the file is
				// still saved, unchanged.
				XmlNodeList xSubs = xDoc.SelectNodes("//subscriber[@email="+XPathText.Literal(email)+"]");
				for(int i=0;i<xSubs.Count;i++){
					xSubs[i].ParentNode.RemoveChild(xSubs[i]);}
	
				xDoc.Save(Server.MapPath(ConfigurationSettings.AppSettings.Get("NewsletterXMLPath")));}
			Response.Redirect(ConfigurationSettings.AppSettings.Get("NewsletterRemoveRedirectUrl"), true);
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
		}
	}
}
