/*
 * Posts forms to the running site over HTTP without following redirects, and judges each page by
 * the Location it answers with, by the XML files it changes in App_Data and by the mail that
 * reaches the SMTP folder. Each test instance snapshots the App_Data files and writes them back on
 * Dispose, so counters and subscribers start from the shipped state in every test. A null Location
 * means the page answered without redirecting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Xunit;

namespace MelbeZo.Tests
{
	/// <summary>The pages on their host (nginx and fastcgi-mono-server4 on 127.0.0.1), posted to as from the site's own pages.</summary>
	public class WebsiteTests : IDisposable
	{
		private const string Site = "http://127.0.0.1/";
		private static readonly string data = Path.Combine(Desktop.Root, "src/MelbeZo/App_Data");
		/// <summary>
		/// Only files present at construction are snapshotted, keyed by full path; their bytes are
		/// written back after each test.
		/// </summary>
		private readonly Dictionary<string, byte[]> shipped = Directory.GetFiles(data).ToDictionary(f => f, File.ReadAllBytes);

		public void Dispose()
		{
			foreach(KeyValuePair<string, byte[]> file in shipped)
				File.WriteAllBytes(file.Key, file.Value);
		}

		/// <summary>Where the page redirects to; null when it answers without redirecting.</summary>
		private static string Post(string page, string form, string referer = Site + "kontakt.html")
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Site + page);
			// Without this the client would follow the redirect and the Location header could not
			// be read.
			request.AllowAutoRedirect = false;
			request.Referer = referer;
			// A null form sends a plain GET, as for the download link.
			if(form != null)
			{
				byte[] body = Encoding.UTF8.GetBytes(form);
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				using(Stream stream = request.GetRequestStream())
					stream.Write(body, 0, body.Length);
			}
			// A non-success status makes GetResponse throw, which fails the test rather than
			// returning null.
			using(HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				return response.Headers["Location"];
		}

		private static XmlDocument Data(string name)
		{
			XmlDocument xDoc = new XmlDocument();
			xDoc.Load(Path.Combine(data, name));
			return xDoc;
		}

		private static int Downloads()
		{
			// Reads the dlcount attribute of the file with id 1; Downloads before and after a
			// request shows whether it was counted.
			return int.Parse(Data("downloads.xml").SelectSingleNode("//file[@id='1']/@dlcount").Value);
		}

		[Fact]
		public void W1_DownloadIsCountedAndRedirected()
		{
			int count = Downloads();
			Assert.Equal("/files/MelbeZo.zip", Post("Download.aspx?id=1", null));
			Assert.Equal(count + 1, Downloads());
		}

		[Fact]
		public void W2_FreeFormMailsEveryFieldAndRedirectsOnlyOnTheSite()
		{
			// The robot code "ab" against the typed "AB" is expected to pass, so the comparison
			// ignores case; redirecturl steers the redirect and is kept out of the mail body.
			List<string> mails = Mail.Sent(() => Assert.Equal("/tak.html", Post("Form.aspx", "subject=Hej&redirecturl=%2Ftak.html&navn=Ole&besked=Hej+der&FormAntiRobotCode=ab&FormAntiRobotCodeUser=AB")));
			string mail = mails.Single();
			Assert.Contains("To: <webmaster@localhost>", mail);
			Assert.Contains("Subject: Hej", mail);
			Assert.Contains("navn:Ole<br>", mail);
			Assert.Contains("besked:Hej der<br>", mail);
			Assert.DoesNotContain("redirecturl", mail);

			// A redirect URL on another host is refused and the page sends the visitor home
			// instead.
			Assert.Equal("http://127.0.0.1", Post("Form.aspx", "subject=Hej&redirecturl=http%3A%2F%2Fandet.example%2F&navn=Ole"));
		}

		[Fact]
		public void W3_ConfiguredFormSendsTheMailAndTheReplyMail()
		{
			List<string> mails = Mail.Sent(() => Assert.Equal("/", Post("Form.aspx", "id=contact&name=Ole&email=ole%40localhost&message=Hej+der")));
			Assert.Equal(2, mails.Count);
			// The two mails can arrive in either order, so each is picked by its recipient.
			string mail = mails.Single(m => m.Contains("To: <webmaster@localhost>"));
			Assert.Contains("From: <ole@localhost>", mail);
			Assert.Contains("Subject: Henvendelse fra Ole", mail);
			Assert.Contains("Besked: Hej der", mail);
			string reply = mails.Single(m => m.Contains("To: <ole@localhost>"));
			Assert.Contains("Subject: Tak for din henvendelse, Ole", reply);
			Assert.Contains("Kære Ole", reply);

			// the mail to the site fails for a From of two addresses: no reply mail, no redirect
			Assert.Empty(Mail.Sent(() => Assert.Null(Post("Form.aspx", "id=contact&name=Ole&email=ole%40localhost%2C+bo%40localhost&message=Hej"))));
		}

		[Fact]
		public void W4_W5_SubscribeThenUnsubscribe()
		{
			Assert.Equal("/", Post("Newsletter.aspx", "mode=add&firstname=Anna&lastname=Hansen&email=anna%40localhost"));
			XmlNode subscriber = Data("newsletter.xml").SelectSingleNode("//subscriber[@email='anna@localhost']");
			Assert.Equal("Anna", subscriber.Attributes["firstname"].Value);
			Assert.Equal("Hansen", subscriber.Attributes["lastname"].Value);

			Assert.Equal("/", Post("Newsletter.aspx", "mode=remove&email=anna%40localhost"));
			// After the removal no subscriber at all should remain, which holds because
			// newsletter.xml is restored from the shipped copy.
			Assert.Null(Data("newsletter.xml").SelectSingleNode("//subscriber"));

			// Raises the client's limit on connections to one host so the ten posts really run at
			// the same time.
			ServicePointManager.DefaultConnectionLimit = 10;
			Parallel.For(0, 10, i => Post("Newsletter.aspx", "mode=add&email=" + i + "%40localhost"));
			// All ten concurrent adds must be stored, so no write may overwrite another.
			Assert.Equal(10, Data("newsletter.xml").SelectNodes("//subscriber").Count);
		}

		[Fact]
		public void NoRefererAnotherSitesOrAWrongAntiRobotCodeGoesHome()
		{
			int count = Downloads();
			foreach(string page in new[] {"Download.aspx?id=1", "Form.aspx", "Newsletter.aspx"})
				Assert.Equal("http://127.0.0.1", Post(page, "mode=add&email=anna%40localhost", null));
			Assert.Equal("http://127.0.0.1", Post("Download.aspx?id=1", null, "http://andet.example/"));
			// Neither refused download request may raise the counter.
			Assert.Equal(count, Downloads());
			Assert.Empty(Mail.Sent(() =>
			{
				Assert.Equal("http://127.0.0.1", Post("Form.aspx", "subject=Hej&navn=Ole", "http://andet.example/"));
				// "ac" differs from "ab" in more than case, so the robot check fails and no mail
				// is sent.
				Assert.Equal("http://127.0.0.1", Post("Form.aspx", "subject=Hej&navn=Ole&FormAntiRobotCode=ab&FormAntiRobotCodeUser=ac"));
			}));
			Assert.Equal("http://127.0.0.1", Post("Newsletter.aspx", "mode=add&email=anna%40localhost&FormAntiRobotCode=ab&FormAntiRobotCodeUser=ac"));
			// The wrong robot code must also keep the newsletter from adding the subscriber.
			Assert.Null(Data("newsletter.xml").SelectSingleNode("//subscriber"));
		}
	}
}
