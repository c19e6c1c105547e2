/*
 * Connects to the bounce mailbox over POP3 on port 110, downloads every message and lists each
 * address named in a Final-Recipient line of a delivery status report. The constructor only stores
 * the server and credentials and builds the Scan button and the list box. Nothing is fetched until
 * Scan is clicked. The click handler drives the session (greeting, USER, PASS, STAT, one RETR per
 * message, QUIT) through Command, which writes one line and reads one reply line. Any reply not
 * starting with +OK throws, so a failure at any step ends the whole scan in one error box.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace HexSiteTemplateManager
{
	/// <summary>
	/// Finder de adresser, der er kommet fejlrapporter (RFC 3464) for, i bounce-postkassen (POP3).
	/// </summary>
	public class FormBounceScanner : System.Windows.Forms.Form
	{
		private string bounceMailServer;
		private string bounceUsername;
		private string bouncePassword;
		private ListBox listBoxAddresses = new ListBox();
		/// <summary>
		/// Group 1 is the token after the semicolon: for example, "Final-Recipient: rfc822; x@host"
		/// yields "x@host". Multiline lets ^ match at every line start of the whole message.
		/// </summary>
		private static readonly Regex finalRecipient = new Regex("^Final-Recipient:\\s*[^;\\r\\n]*;\\s*(\\S+)", RegexOptions.Multiline | RegexOptions.IgnoreCase);

		public FormBounceScanner(string bounceMailServer, string bounceUsername, string bouncePassword)
		{
			this.bounceMailServer = bounceMailServer;
			this.bounceUsername = bounceUsername;
			this.bouncePassword = bouncePassword;
			this.Text = "Scan efter bounce e-mails";
			this.ClientSize = new System.Drawing.Size(400, 300);
			this.StartPosition = FormStartPosition.CenterParent;
			Button buttonScan = new Button();
			buttonScan.Text = "Scan";
			buttonScan.SetBounds(12, 12, 75, 23);
			buttonScan.Click += new EventHandler(this.buttonScan_Click);
			listBoxAddresses.SetBounds(12, 41, 376, 247);
			this.Controls.Add(buttonScan);
			this.Controls.Add(listBoxAddresses);
		}

		private void buttonScan_Click(object sender, EventArgs e)
		{
			listBoxAddresses.Items.Clear();
			try
			{
				using(TcpClient client = new TcpClient(bounceMailServer, 110))
				{
					StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII);
					StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII);
					Command(reader, writer, null);
					Command(reader, writer, "USER " + bounceUsername);
					Command(reader, writer, "PASS " + bouncePassword);
					// The STAT reply has the form "+OK count size", so the second space-separated
					// token is the message count. With zero the loop does not run. Messages are
					// only read: no DELE is sent, so they stay in the mailbox.
					int count = int.Parse(Command(reader, writer, "STAT").Split(' ')[1]);
					for(int i=1;i<=count;i++)
					{
						Command(reader, writer, "RETR " + i);
						StringBuilder message = new StringBuilder();
						// Collects the lines after RETR's +OK status line up to the lone "." that
						// ends a multi-line reply.
						for(string line = reader.ReadLine(); line != "."; line = reader.ReadLine())
							message.AppendLine(line);
						foreach(Match m in finalRecipient.Matches(message.ToString()))
							listBoxAddresses.Items.Add(m.Groups[1].Value);
					}
					Command(reader, writer, "QUIT");
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("Det var ikke muligt at scanne postkassen:\n\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// Sender en kommando og returnerer serverens svar; "-ERR" giver en fejl.
		private static string Command(StreamReader reader, StreamWriter writer, string command)
		{
			if(command != null)
			{
				writer.Write(command + "\r\n");
				writer.Flush();
			}
			string response = reader.ReadLine();
			// A null reply means the server closed the stream. Both that and an -ERR reply end up
			// in buttonScan_Click's catch.
			if(response == null || !response.StartsWith("+OK"))
				throw new IOException(response ?? "Forbindelsen blev lukket");
			return response;
		}
	}
}
