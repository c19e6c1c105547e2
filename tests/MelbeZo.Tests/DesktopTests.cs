/*
 * UI tests that drive the running main window through its menu items by field name and answer each
 * modal dialog and message box with the Desktop helpers. They check the results in the saved
 * configuration XML, the tree and list view, and the files on disk. Each test builds its own
 * Desktop, either empty or with the sample website: Min side, template Hoved, sub-template Under,
 * and a page for each. D2 and D17 also change data outside the test folder: the update versions
 * file and the bounce mailbox.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using HexSiteTemplateManager;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static MelbeZo.Tests.Desktop;

namespace MelbeZo.Tests
{
	public class DesktopTests
	{
		[Fact]
		public void D1_StartCreatesConfigAndShowsTheTree()
		{
			using(Desktop d = new Desktop())
			{
				Assert.Equal("1.0.0.0", d.Config().SelectSingleNode("//configuration/@version").Value);
				Assert.Empty(d.Tree.Nodes);
			}
			using(Desktop d = new Desktop(true))
			{
				TreeNode website = d.Tree.Nodes[0];
				Assert.Equal("Min side", website.Text);
				// The tree nests the website, then the Skabeloner folder node, then top templates,
				// then sub-templates under their parent. This matches how the configuration nests
				// template elements.
				Assert.Equal("Skabeloner", website.Nodes[0].Text);
				Assert.Equal("Hoved", website.Nodes[0].Nodes[0].Text);
				Assert.Equal("Under", website.Nodes[0].Nodes[0].Nodes[0].Text);
			}
		}

		[Fact]
		public void D2_UpdateCheckOffersANewerVersionOrSaysItCouldNotAsk()
		{
			// The versions file is shared with every test that starts the program. The shipped
			// text is therefore kept and written back in finally, even when an assert fails.
			string versions = Path.Combine(Root, "stubs/UpdateService/versions.xml");
			string shipped = File.ReadAllText(versions);
			try
			{
				using(Desktop d = new Desktop())
				{
					MethodInfo check = typeof(Form1).GetMethod("checkForUpdates", BindingFlags.Instance | BindingFlags.NonPublic);
					// With the shipped versions the check opens no window at all, so Answer
					// returns an empty list.
					Assert.Empty(Answer(() => check.Invoke(d.Form, new object[] {true})));
					File.WriteAllText(versions, shipped.Replace("\"1.0.0.0\"", "\"1.0.1.0\""));
					Assert.StartsWith("Der findes en nyere version af MelbeZo.", Answer(() => check.Invoke(d.Form, new object[] {true}), Reply(DialogResult.No)).Single());
					// A file with no product entries makes the check report that it cannot ask at
					// the moment, rather than report it as up to date.
					File.WriteAllText(versions, "<products />");
					Assert.StartsWith("Det er i øjeblikket ikke muligt", Answer(() => check.Invoke(d.Form, new object[] {true}), Reply(DialogResult.OK)).Single());
				}
			}
			finally
			{
				File.WriteAllText(versions, shipped);
			}
		}

		[Fact]
		public void D3_OpretHjemmeside()
		{
			using(Desktop d = new Desktop())
			{
				// Fill sets text boxes in control order, which for FormWebsite is the label order:
				// name, mail server, sender name, sender email, bounce server, bounce user, bounce
				// password, home path.
				d.Click("opretWebsiteToolStripMenuItem", Fill("OK", "Ny side", "127.0.0.1", "Ole", "ole@localhost", "127.0.0.1", "bounce", "hemmelig", "/hjem"));
				XmlNode website = d.Config().SelectSingleNode("//website[@id='1']");
				Assert.Equal("Ny side", website.Attributes["name"].Value);
				Assert.Equal("hemmelig", website.Attributes["bouncepassword"].Value);
				Assert.Equal("/hjem", website.Attributes["homepath"].Value);
				Assert.NotNull(website.SelectSingleNode("templates"));
				Assert.Equal("Ny side", d.Tree.Nodes[0].Text);
			}
		}

		[Fact]
		public void D4_RedigerHjemmeside()
		{
			using(Desktop d = new Desktop(true))
			{
				string[] shown = null;
				d.Select("Min side");
				// The answer first records what OnLoad put in the boxes, proving the dialog opens
				// with the stored values. It then changes only the name and home path. The null
				// entries leave the other six boxes untouched.
				d.Click("redigerHjemmesideToolStripMenuItem", f => { shown = f.Controls.OfType<TextBox>().Select(b => b.Text).ToArray(); Fill("OK", "Omdøbt", null, null, null, null, null, null, "/ny")(f); });
				Assert.Equal(new[] {"Min side", "127.0.0.1", "Ole", "ole@localhost", "127.0.0.1", "bounce", "hemmelig", "/hjem"}, shown);
				XmlNode website = d.Config().SelectSingleNode("//website[@id='1']");
				Assert.Equal("Omdøbt", website.Attributes["name"].Value);
				Assert.Equal("/ny", website.Attributes["homepath"].Value);
				Assert.Equal("Omdøbt", d.Tree.Nodes[0].Text);
			}
		}

		[Fact]
		public void D5_D6_OpretSkabelonOgUnderskabelon()
		{
			using(Desktop d = new Desktop(true))
			{
				d.Select("Min side");
				// With a website selected, the new template goes directly under its templates
				// element. With a template selected, opretUnderskabelon nests the new one inside
				// it, checked here two levels deep.
				d.Click("opretSkabelonToolStripMenuItem", Fill("OK", "Ny", "/sti/ny.html"));
				Assert.Equal("/sti/ny.html", d.Config().SelectSingleNode("//website[@id='1']/templates/template[@name='Ny']/@path").Value);
				d.Select("Ny");
				d.Click("opretUnderskabelonToolStripMenuItem", Fill("OK", "Ny under", "/sti/under.html"));
				Assert.Equal("/sti/under.html", d.Config().SelectSingleNode("//template[@name='Ny']/template[@name='Ny under']/@path").Value);
				Assert.Contains(Nodes(d.Tree.Nodes), n => n.Text == "Ny under" && n.Parent.Text == "Ny");
				d.Select("Ny under");
				d.Click("opretUnderskabelonToolStripMenuItem", Fill("OK", "Nederst", "/sti/nederst.html"));
				Assert.NotNull(d.Config().SelectSingleNode("//template[@name='Ny under']/template[@name='Nederst']"));
				Assert.Contains(Nodes(d.Tree.Nodes), n => n.Text == "Nederst" && n.Parent.Text == "Ny under");
			}
		}

		[Fact]
		public void D5_D6_MenuItemsSayWhatMustBeSelected()
		{
			using(Desktop d = new Desktop(true))
			{
				// With nothing selected, each command shows one message naming what to select.
				// Answer returns the texts of the windows it saw, in order.
				d.Tree.SelectedNode = null;
				Assert.Equal(new[] {"Du skal vælge en hjemmeside eller skabelon"}, d.Click("opretSkabelonToolStripMenuItem", Reply(DialogResult.OK)));
				Assert.Equal(new[] {"Vælg en hjemmeside"}, d.Click("redigerHjemmesideToolStripMenuItem", Reply(DialogResult.OK)));
				foreach(string item in new[] {"opretUnderskabelonToolStripMenuItem", "redigerSkabelonToolStripMenuItem", "redigerSkabelonSideToolStripMenuItem"})
					Assert.Equal(new[] {"Du skal vælge en skabelon"}, d.Click(item, Reply(DialogResult.OK)));
				Assert.Equal(new[] {"Du skal vælge en hjemmeside"}, d.Click("opdaterHjemmesideToolStripMenuItem", Reply(DialogResult.OK)));
				// These two commands show no modal window here. Click gets no answers, and any
				// modal window would fail the call as unanswered.
				Assert.Empty(d.Click("udsendNyhedsbrevToolStripMenuItem"));
				Assert.Empty(d.Click("scanEfterBounceEmailsToolStripMenuItem"));
				// Selecting the website node or the Skabeloner folder is not enough for commands
				// that need a template. The folder node also does not count as a website for
				// opdaterHjemmeside.
				d.Select("Min side");
				Assert.Equal(new[] {"Du skal vælge en skabelon"}, d.Click("opretUnderskabelonToolStripMenuItem", Reply(DialogResult.OK)));
				Assert.Equal(new[] {"Du skal vælge en skabelon"}, d.Click("opdaterFilerToolStripMenuItem", Reply(DialogResult.OK)));
				d.Select("Skabeloner");
				Assert.Equal(new[] {"Du skal vælge en skabelon"}, d.Click("opdaterSkabelonToolStripMenuItem", Reply(DialogResult.OK)));
				Assert.Equal(new[] {"Du skal vælge en skabelon"}, d.Click("opretUnderskabelonToolStripMenuItem", Reply(DialogResult.OK)));
				Assert.Equal(new[] {"Du skal vælge en hjemmeside"}, d.Click("opdaterHjemmesideToolStripMenuItem", Reply(DialogResult.OK)));
			}
		}

		[Fact]
		public void D7_RedigerSkabelon()
		{
			using(Desktop d = new Desktop(true))
			{
				d.Select("Under");
				d.Click("redigerSkabelonToolStripMenuItem", Fill("OK", "Omdøbt", "/sti/ny.html"));
				XmlNode template = d.Config().SelectSingleNode("//template[@id='2']");
				Assert.Equal("Omdøbt", template.Attributes["name"].Value);
				Assert.Equal("/sti/ny.html", template.Attributes["path"].Value);
				Assert.Equal("Omdøbt", d.Tree.SelectedNode.Text);
			}
		}

		[Fact]
		public void D8_RedigerSkabelonSide()
		{
			using(Desktop d = new Desktop(true))
			{
				d.Select("Hoved");
				d.Click("redigerSkabelonSideToolStripMenuItem", Fill("Gem", "<p>Ændret</p>"));
				Assert.Equal("<p>Ændret</p>", File.ReadAllText(Path.Combine(d.Dir, "template.html")));
			}
		}

		[Fact]
		public void D9_D10_TilføjOgFjernFil()
		{
			using(Desktop d = new Desktop(true))
			{
				string path = d.Write("ny.html", "<p>ny</p>");
				d.Select("Hoved");
				Assert.Equal(new[] {Path.Combine(d.Dir, "page.html")}, d.Files.Items.Cast<ListViewItem>().Select(i => i.Text));
				// ChooseFile types the path into the file dialog and clicks its open button. The
				// path is then appended as the second file element and the second list item.
				d.Click("tilføjFilToolStripMenuItem", ChooseFile(d.Field<OpenFileDialog>("openFileDialog1"), path));
				Assert.Equal(path, d.Config().SelectSingleNode("//template[@id='1']/file[2]").InnerText);
				Assert.Equal(path, d.Files.Items[1].Text);
				d.Click("tilføjFilToolStripMenuItem", Reply(DialogResult.Cancel));
				Assert.Equal(2, d.Config().SelectNodes("//template[@id='1']/file").Count);

				// Removal acts on the selected list item, and no confirmation is shown, since
				// Click gets no answers.
				d.Files.Items[0].Selected = true;
				d.Click("fjernFilToolStripMenuItem");
				Assert.Equal(new[] {path}, d.Config().SelectNodes("//template[@id='1']/file").Cast<XmlNode>().Select(n => n.InnerText));
				Assert.Equal(new[] {path}, d.Files.Items.Cast<ListViewItem>().Select(i => i.Text));
			}
		}

		[Fact]
		public void D11_OpretSideFraSkabelon()
		{
			using(Desktop d = new Desktop(true))
			{
				string path = Path.Combine(d.Dir, "kopi.html");
				d.Select("Hoved");
				// Creating a page from Hoved copies the template file unchanged to the chosen path
				// and registers it like an added file.
				d.Click("opretSideFraSkabelonToolStripMenuItem", ChooseFile(d.Field<SaveFileDialog>("saveFileDialog1"), path));
				Assert.Equal(File.ReadAllText(Path.Combine(d.Dir, "template.html")), File.ReadAllText(path));
				Assert.Equal(path, d.Config().SelectSingleNode("//template[@id='1']/file[2]").InnerText);
				Assert.Equal(path, d.Files.Items[1].Text);
			}
		}

		[Fact]
		public void D12_RedigerSide()
		{
			using(Desktop d = new Desktop(true))
			{
				d.Select("Hoved");
				d.Files.Items[0].Selected = true;
				d.Click("redigerSideToolStripMenuItem", Fill("Gem", "<p>Ny tekst</p>"));
				Assert.Equal("<p>Ny tekst</p>", File.ReadAllText(Path.Combine(d.Dir, "page.html")));
			}
		}

		[Fact]
		public void D13_OpdaterFiler()
		{
			using(Desktop d = new Desktop(true))
			{
				d.Select("Hoved");
				Assert.Equal(new[] {"Fil(erne) er blevet opdateret"}, d.Click("opdaterFilerToolStripMenuItem", Reply(DialogResult.OK)));
				// The page keeps its own content region text. Everything outside the regions comes
				// from template.html, so the title changes from Gammel to Ny.
				Assert.Equal("<title>Ny</title>" + Region("content", "Sidens egen"), File.ReadAllText(Path.Combine(d.Dir, "page.html")));
			}
		}

		[Fact]
		public void D14_OpdaterUnderskabeloner()
		{
			using(Desktop d = new Desktop(true))
			{
				d.Select("Hoved");
				// sub.html keeps its whole own content region, nested text region included; only
				// the title comes from Hoved.
				Assert.Equal(new[] {"Underskabelon(erne) er blevet opdateret"}, d.Click("opdaterSkabelonToolStripMenuItem", Reply(DialogResult.OK)));
				Assert.Equal("<title>Ny</title>" + Region("content", "Under " + Region("text", "tekst")), File.ReadAllText(Path.Combine(d.Dir, "sub.html")));
				// subpage.html belongs to the sub-template and stays unchanged, because this
				// command merges only the sub-template files.
				Assert.Equal("<title>Gammel</title>" + Region("content", "Gammel under " + Region("text", "Underside")), File.ReadAllText(Path.Combine(d.Dir, "subpage.html")));
				d.Select("Under");
				Assert.Equal(new[] {"Underskabelon(erne) er blevet opdateret"}, d.Click("opdaterSkabelonToolStripMenuItem", Reply(DialogResult.OK)));
			}
		}

		[Fact]
		public void D15_OpdaterHjemmeside()
		{
			using(Desktop d = new Desktop(true))
			{
				d.Select("Min side");
				Assert.Equal(new[] {"Skabeloner og filer er blevet opdateret"}, d.Click("opdaterHjemmesideToolStripMenuItem", Reply(DialogResult.OK)));
				// The whole website is merged top-down: sub.html first gets Hoved's title, then
				// subpage.html is merged from it. subpage.html therefore gets title Ny and the
				// wrapper text "Under", but keeps its own innermost text region.
				Assert.Equal("<title>Ny</title>" + Region("content", "Sidens egen"), File.ReadAllText(Path.Combine(d.Dir, "page.html")));
				Assert.Equal("<title>Ny</title>" + Region("content", "Under " + Region("text", "Underside")), File.ReadAllText(Path.Combine(d.Dir, "subpage.html")));
			}
		}

		[Fact]
		public void D18_GenindlæsData()
		{
			using(Desktop d = new Desktop())
			{
				XmlDocument config = d.Config();
				// The file is changed on disk behind the program. Reloading must rebuild the tree
				// from it and show Udefra.
				config.SelectSingleNode("//websites").InnerXml = "<website id=\"7\" name=\"Udefra\"><templates /></website>";
				config.Save(d.ConfigPath);
				Assert.Equal(new[] {"Data er blevet genindlæst"}, d.Click("genindlæsSkabelonerToolStripMenuItem", Reply(DialogResult.OK)));
				Assert.Equal("Udefra", d.Tree.Nodes[0].Text);
			}
		}
	
		[Fact]
		public void D16_UdsendNyhedsbrev()
		{
			using(Desktop d = new Desktop(true))
			{
				string subscribers = d.Write("newsletter.xml", "<subscribers><subscriber firstname=\"Anna\" lastname=\"Hansen\" email=\"anna@localhost\" /><subscriber firstname=\"Bo\" lastname=\"Jensen\" email=\"bo@localhost\" /></subscribers>");
				d.Select("Min side");
				d.Click("udsendNyhedsbrevToolStripMenuItem");
				// The newsletter window is not modal, so the click returns at once. The form is
				// then found among the open forms and disposed by this test.
				using(FormNewsletter f = Application.OpenForms.OfType<FormNewsletter>().Single())
				{
					OpenFileDialog dialog = (OpenFileDialog)typeof(FormNewsletter).GetField("openFileDialog1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
					Answer(() => Button(f, "Åbn abonnenter...").PerformClick(), ChooseFile(dialog, subscribers));
					// The subject box is added before the body box, so index 0 is the subject and
					// index 1 the body.
					TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
					boxes[0].Text = "Nyt fra Min side";
					boxes[1].Text = "Hej alle";
					// The Send click goes through Answer because its result message box is modal.
					// The box must report both subscribers.
					string[] mails = Mail.Sent(() => Assert.Equal(new[] {"Nyhedsbrevet er sendt til 2 abonnent(er)"}, Answer(() => Button(f, "Send").PerformClick(), Reply(DialogResult.OK)))).ToArray();
					Assert.Equal(2, mails.Length);
					Assert.All(mails, m => Assert.Contains("Subject: Nyt fra Min side", m));
					Assert.All(mails, m => Assert.Contains("From: \"Ole\" <ole@localhost>", m));
					Assert.Contains("anna@localhost", mails[0]);
					Assert.Contains("bo@localhost", mails[1]);
				}
			}
		}

		[Fact]
		public void D17_ScanEfterBounceEmails()
		{
			// The mailbox gets one delivery status report and one ordinary letter. Only the
			// report's Final-Recipient address may be listed, even though the ordinary letter also
			// contains an address.
			Mail.PutBounces(
				"From: MAILER-DAEMON@localhost\nSubject: Undelivered Mail\nContent-Type: multipart/report; report-type=delivery-status; boundary=\"b\"\n\n--b\nContent-Type: text/plain\n\nFejl\n--b\nContent-Type: message/delivery-status\n\nReporting-MTA: dns; localhost\n\nFinal-Recipient: rfc822; forsvundet@localhost\nAction: failed\nStatus: 5.1.1\n--b--\n",
				"From: anna@localhost\nSubject: Hej\n\nEt almindeligt brev til bo@localhost\n");
			using(Desktop d = new Desktop(true))
			{
				string[] found = null;
				d.Select("Min side");
				// The scanner window is modal, so this answer runs the scan synchronously inside
				// it, reads the list box, then closes the window.
				d.Click("scanEfterBounceEmailsToolStripMenuItem", f =>
				{
					Button(f, "Scan").PerformClick();
					found = f.Controls.OfType<ListBox>().Single().Items.Cast<string>().ToArray();
					f.Close();
				});
				Assert.Equal(new[] {"forsvundet@localhost"}, found);

				XmlDocument config = d.Config();
				config.SelectSingleNode("//website/@bouncepassword").Value = "forkert";
				config.Save(d.ConfigPath);
				d.Click("genindlæsSkabelonerToolStripMenuItem", Reply(DialogResult.OK));
				d.Select("Min side");
				// With the wrong password, PASS gets a non-+OK reply and Command throws. The error
				// box then opens over the scanner. shown[0] is the scanner's title, so the error
				// text is shown[1].
				List<string> shown = d.Click("scanEfterBounceEmailsToolStripMenuItem", f => { Button(f, "Scan").PerformClick(); f.Close(); }, Reply(DialogResult.OK));
				Assert.StartsWith("Det var ikke muligt at scanne postkassen", shown[1]);
			}
		}
	}
}
