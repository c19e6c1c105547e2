/*
 * Sends one plain-text mail per subscriber through an SMTP server on port 25. The open button
 * loads an XML file chosen by the user, keeps every subscriber element found anywhere in it and
 * lists their email attributes. The send button reuses that same node list, so a file must be
 * opened first. Each mail goes from the configured sender to the subscriber, with first and last
 * name as display name. The subject and body are read from the text boxes at the moment of
 * sending.
 */
using System;
using System.Net.Mail;
using System.Windows.Forms;
using System.Xml;

namespace HexSiteTemplateManager
{
	/// <summary>
	/// Udsender et nyhedsbrev til abonnenterne i hjemmesidens nyhedsbrevsfil (Newsletter.aspx),
	/// gennem hjemmesidens mailserver.
	/// </summary>
	public class FormNewsletter : System.Windows.Forms.Form
	{
		private string mailserver;
		private string sendername;
		private string senderemail;
		/// <summary>
		/// Null until a file has been loaded; buttonSend_Click checks for this before sending.
		/// </summary>
		private XmlNodeList subscribers;
		private ListBox listBoxSubscribers = new ListBox();
		private TextBox textBoxSubject = new TextBox();
		private TextBox textBoxText = new TextBox();
		private OpenFileDialog openFileDialog1 = new OpenFileDialog();

		public FormNewsletter(string mailserver, string sendername, string senderemail)
		{
			this.mailserver = mailserver;
			this.sendername = sendername;
			this.senderemail = senderemail;
			this.Text = "Udsend nyhedsbrev";
			this.ClientSize = new System.Drawing.Size(600, 420);
			openFileDialog1.Filter = "XML filer (*.xml)|*.xml";
			Button buttonOpen = new Button();
			buttonOpen.Text = "Åbn abonnenter...";
			buttonOpen.SetBounds(12, 12, 130, 23);
			buttonOpen.Click += new EventHandler(this.buttonOpen_Click);
			listBoxSubscribers.SetBounds(12, 41, 130, 367);
			Label labelSubject = new Label();
			labelSubject.Text = "Emne";
			labelSubject.SetBounds(154, 15, 60, 20);
			textBoxSubject.SetBounds(220, 12, 368, 20);
			textBoxText.Multiline = true;
			textBoxText.ScrollBars = ScrollBars.Vertical;
			textBoxText.SetBounds(154, 41, 434, 338);
			Button buttonSend = new Button();
			buttonSend.Text = "Send";
			buttonSend.SetBounds(513, 385, 75, 23);
			buttonSend.Click += new EventHandler(this.buttonSend_Click);
			this.Controls.AddRange(new Control[] {buttonOpen, listBoxSubscribers, labelSubject, textBoxSubject, textBoxText, buttonSend});
		}

		private void buttonOpen_Click(object sender, EventArgs e)
		{
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				try
				{
					XmlDocument xDoc = new XmlDocument();
					xDoc.Load(openFileDialog1.FileName);
					subscribers = xDoc.SelectNodes("//subscriber");
					listBoxSubscribers.Items.Clear();
					// A subscriber without an email attribute makes GetNamedItem return null and
					// the Value access throw. The catch then shows the message, with the list left
					// partly filled.
					for(int i=0;i<subscribers.Count;i++)
						listBoxSubscribers.Items.Add(subscribers[i].Attributes.GetNamedItem("email").Value);
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void buttonSend_Click(object sender, EventArgs e)
		{
			if(subscribers == null)
			{
				MessageBox.Show("Du skal åbne en fil med abonnenter", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Counted outside the try so both the success box and the error box can report how
			// many mails went out. For example, with three subscribers and a failure on the third,
			// the error box says 2.
			int sent = 0;
			try
			{
				SmtpClient smtp = new SmtpClient(mailserver, 25);
				for(int i=0;i<subscribers.Count;i++)
				{
					XmlAttributeCollection subscriber = subscribers[i].Attributes;
					MailMessage message = new MailMessage(new MailAddress(senderemail, sendername), new MailAddress(subscriber.GetNamedItem("email").Value, subscriber.GetNamedItem("firstname").Value + " " + subscriber.GetNamedItem("lastname").Value));
					message.Subject = textBoxSubject.Text;
					message.Body = textBoxText.Text;
					smtp.Send(message);
					sent++;
				}
				MessageBox.Show("Nyhedsbrevet er sendt til " + sent + " abonnent(er)", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(Exception ex)
			{
				MessageBox.Show("Nyhedsbrevet er sendt til " + sent + " abonnent(er), før det gik galt:\n\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
