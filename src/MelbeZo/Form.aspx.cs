/*
 * Turns posted forms into mail. A post must have a referrer containing the server name and
 * matching anti-robot fields. With an id, it fills that form's mail and replymail templates from
 * the configured XML file and sends both; without one, it mails every posted field to the
 * configured address. Each path sends HTML mail through the configured SMTP server and redirects
 * on success, or writes the exception message on failure. Other requests go to the site root.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Mail;
using System.Xml;

namespace MelbeZo
{
	public class Form : System.Web.UI.Page
	{
		protected void PageInit(object sender, System.EventArgs e)
		{
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			string FormAntiRobotCode = "";
			string FormAntiRobotCodeUser = "";

			if(Request.Form["FormAntiRobotCode"] != null){
				FormAntiRobotCode = Request.Form["FormAntiRobotCode"].ToLower();}
			if(Request.Form["FormAntiRobotCodeUser"] != null){
				FormAntiRobotCodeUser = Request.Form["FormAntiRobotCodeUser"].ToLower();}


			// Both codes are lowercased, so the match ignores case; when neither field is posted
			// both stay empty and compare equal.
			if(Request.ServerVariables["HTTP_REFERER"] != null && Request.ServerVariables["HTTP_REFERER"].IndexOf(Request.ServerVariables["SERVER_NAME"])>-1 && FormAntiRobotCode == FormAntiRobotCodeUser){
			
				string subject = Request.Form["subject"];
				string redirecturl = Request.Form["redirecturl"];
				StringBuilder SB = new StringBuilder("");

				string id = Request.Form["id"];
				if(!string.IsNullOrEmpty(id)){
					
					XmlDocument xDoc = new XmlDocument();
					xDoc.Load(Server.MapPath(ConfigurationSettings.AppSettings.Get("FormXMLPath")));
							
					// XPathText.Literal quotes the id so any quote characters in it stay inside
					// the XPath string.
					XmlNode xNode = xDoc.SelectSingleNode("//form[@id="+XPathText.Literal(id)+"]");
					redirecturl = xNode.Attributes.GetNamedItem("redirecturl").Value;
					XmlNode replymail = xDoc.SelectSingleNode("//form[@id="+XPathText.Literal(id)+"]/replymail");
					XmlNode mail = xDoc.SelectSingleNode("//form[@id="+XPathText.Literal(id)+"]/mail");

					XmlNodeList fields = xDoc.SelectNodes("//form[@id="+XPathText.Literal(id)+"]/fields/*");
					for(int i = 0;i<fields.Count;i++){
						replymail.InnerText = replymail.InnerText.Replace("$" + fields[i].InnerText + "$",HttpUtility.HtmlEncode(Request.Form[fields[i].InnerText]));
						mail.InnerText = mail.InnerText.Replace("$" + fields[i].InnerText + "$",HttpUtility.HtmlEncode(Request.Form[fields[i].InnerText]));
						replymail.Attributes.GetNamedItem("subject").Value = replymail.Attributes.GetNamedItem("subject").Value.Replace("$" + fields[i].InnerText + "$",Request.Form[fields[i].InnerText]);
						mail.Attributes.GetNamedItem("subject").Value = mail.Attributes.GetNamedItem("subject").Value.Replace("$" + fields[i].InnerText + "$",Request.Form[fields[i].InnerText]);
						replymail.Attributes.GetNamedItem("to").Value = replymail.Attributes.GetNamedItem("to").Value.Replace("$" + fields[i].InnerText + "$",Request.Form[fields[i].InnerText]);
						mail.Attributes.GetNamedItem("from").Value = mail.Attributes.GetNamedItem("from").Value.Replace("$" + fields[i].InnerText + "$",Request.Form[fields[i].InnerText]);
						}
							
					// The owner's mail goes first; if it fails the message is written and the
					// method returns, so no reply is sent and no redirect happens.
					try{
						MailMessage message = new MailMessage();
						message.From = mail.Attributes.GetNamedItem("from").Value;
						message.To = mail.Attributes.GetNamedItem("to").Value;
						message.Subject = mail.Attributes.GetNamedItem("subject").Value;
						SB.AppendLine("<html><head></head><body><span style=\"font-family:Verdana;font-size:12px;\">");
						// Template line breaks become <br/> so they still show as breaks in the
						// HTML body.
						SB.AppendLine(mail.InnerText.Replace(Environment.NewLine,"<br/>"));
						SB.AppendLine("</span></body></html>");
						message.Body = SB.ToString();
						message.BodyFormat =  MailFormat.Html;
						SmtpMail.SmtpServer = ConfigurationSettings.AppSettings.Get("FormMailServer");
						SmtpMail.Send(message);
					}
					catch(Exception ex){
						Response.Write(ex.Message);
						return;}
							
					try{
						MailMessage message = new MailMessage();
						message.From = replymail.Attributes.GetNamedItem("from").Value;
						message.To = replymail.Attributes.GetNamedItem("to").Value;
						message.Subject = replymail.Attributes.GetNamedItem("subject").Value;
						// The builder still holds the first message, so it is replaced before the
						// reply body is built.
						SB = new StringBuilder();
						SB.AppendLine("<html><head></head><body><span style=\"font-family:Verdana;font-size:12px;\">");
						SB.AppendLine(replymail.InnerText.Replace(Environment.NewLine,"<br/>"));
						SB.AppendLine("</span></body></html>");
						message.Body = SB.ToString();
						message.BodyFormat =  MailFormat.Html;
						SmtpMail.SmtpServer = ConfigurationSettings.AppSettings.Get("FormMailServer");
						SmtpMail.Send(message);
						Response.Redirect(redirecturl, true);}
					catch(Exception ex){
						Response.Write(ex.Message);}
							
				}
				else{
					// Without an id the configured FormMailTo is both sender and recipient, and
					// subject and redirecturl come straight from the post.
					MailMessage message = new MailMessage();
					message.From = ConfigurationSettings.AppSettings.Get("FormMailTo");
					message.To = ConfigurationSettings.AppSettings.Get("FormMailTo");
					message.Subject = subject;
					SB.AppendLine("<html><head></head><body><span style=\"font-family:Verdana;font-size:12px;\">");
					for(int i = 0;i<Request.Form.Count;i++){
						// subject and redirecturl are left out of the body; every other key and
						// value is HTML-encoded, one per line.
						if(Request.Form.GetKey(i) != "subject" && Request.Form.GetKey(i) != "redirecturl"){
							SB.AppendLine(HttpUtility.HtmlEncode(Request.Form.GetKey(i)) + ":" + HttpUtility.HtmlEncode(Request.Form[Request.Form.GetKey(i)]) + "<br>");}}
					SB.AppendLine("</span></body></html>");
					message.Body = SB.ToString();
					message.BodyFormat =  MailFormat.Html;
					try{
						SmtpMail.SmtpServer = ConfigurationSettings.AppSettings.Get("FormMailServer");
						SmtpMail.Send(message);
						// The posted redirecturl passes through LocalUrl, so only targets on this
						// host or relative paths are kept.
						Response.Redirect(LocalUrl(redirecturl), true);}
					catch(Exception ex){
						Response.Write(ex.Message);}
					}
				}
			else{
				Response.Redirect("http://" + Request.ServerVariables["SERVER_NAME"], true);}

		}

		private string LocalUrl(string url)
		{
			if(url == null){
				return url;}
			Uri absolute;
			// A leading / skips the absolute parse, so root-relative paths reach the prefix checks
			// below.
			if(!url.StartsWith("/") && Uri.TryCreate(url, UriKind.Absolute, out absolute)){
				if((absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps) && string.Compare(absolute.Host, Request.ServerVariables["SERVER_NAME"], true) == 0){
					return url;}}
			else if(!url.StartsWith("//") && !url.StartsWith("\\\\") && !url.StartsWith("/\\") && !url.StartsWith("\\/")){
				return url;}
			return "http://" + Request.ServerVariables["SERVER_NAME"];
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
