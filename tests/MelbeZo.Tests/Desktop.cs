using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using HexSiteTemplateManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelbeZo.Tests
{
	/// <summary>
	/// Form1 as the program starts it, with an application data folder of its own (XDG_CONFIG_HOME), under Xvfb.
	/// Modal dialogs and message boxes that a click opens are answered, one by one, from a timer.
	/// </summary>
	public class Desktop : IDisposable
	{
		public static readonly string Root = FindRoot();
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "melbezo-" + Guid.NewGuid().ToString("N"));
		public Form1 Form;

		/// <summary>With website: a website with a template, its sub-template, and a page of each.</summary>
		public Desktop(bool website = false)
		{
			Directory.CreateDirectory(Dir);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
			if(website)
			{
				string template = Write("template.html", "<title>Ny</title>" + Region("content", "Skabelon"));
				string sub = Write("sub.html", "<title>Gammel</title>" + Region("content", "Under " + Region("text", "tekst")));
				string page = Write("page.html", "<title>Gammel</title>" + Region("content", "Sidens egen"));
				string subPage = Write("subpage.html", "<title>Gammel</title>" + Region("content", "Gammel under " + Region("text", "Underside")));
				Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
				File.WriteAllText(ConfigPath, "<melbezo><configuration version=\"1.0.0.0\"><structure template=\"3\" file=\"3\" website=\"2\" /></configuration><websites>"
					+ "<website id=\"1\" name=\"Min side\" mailserver=\"127.0.0.1\" sendername=\"Ole\" senderemail=\"ole@localhost\" bouncemailserver=\"127.0.0.1\" bounceusername=\"bounce\" bouncepassword=\"hemmelig\" homepath=\"/hjem\"><templates>"
					+ "<template id=\"1\" name=\"Hoved\" path=\"" + template + "\"><file id=\"1\">" + page + "</file>"
					+ "<template id=\"2\" name=\"Under\" path=\"" + sub + "\"><file id=\"2\">" + subPage + "</file></template></template>"
					+ "</templates></website></websites></melbezo>");
			}
			int checks = UpdateChecks();
			Form = new Form1();
			Form.Show();
			// the update check that the start makes on its own thread is answered before the test goes on, so that it sees no other test's versions.xml
			for(int i=0;UpdateChecks() == checks;i++)
			{
				Assert.True(i < 600, "the start asked for no update");
				System.Threading.Thread.Sleep(100);
			}
		}

		/// <summary>How many update checks the update stand-in has answered, by the host's access log.</summary>
		private static int UpdateChecks()
		{
			string log = Path.Combine(Root, "var/nginx-access.log");
			return File.Exists(log) ? File.ReadLines(log).Count(l => l.Contains("/update/Service1.asmx")) : 0;
		}

		public string ConfigPath { get { return Path.Combine(Dir, "Pelranix/MelbeZo/MelbeZo.dat"); } }

		public XmlDocument Config()
		{
			XmlDocument xDoc = new XmlDocument();
			xDoc.Load(ConfigPath);
			return xDoc;
		}

		public string Write(string name, string text)
		{
			string path = Path.Combine(Dir, name);
			File.WriteAllText(path, text);
			return path;
		}

		public static string Region(string name, string text)
		{
			return "<!-- BeginEditable \"" + name + "\" -->" + text + "<!-- EndEditable \"" + name + "\" -->";
		}

		public T Field<T>(string name)
		{
			return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
		}

		public TreeView Tree { get { return Field<TreeView>("treeView1"); } }
		public ListView Files { get { return Field<ListView>("listViewFiles"); } }

		/// <summary>Selects the tree node with this text.</summary>
		public void Select(string text)
		{
			Tree.SelectedNode = Nodes(Tree.Nodes).First(n => n.Text == text);
		}

		public static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
		{
			foreach(TreeNode n in nodes)
			{
				yield return n;
				foreach(TreeNode c in Nodes(n.Nodes))
					yield return c;
			}
		}

		/// <summary>Clicks the menu item and answers the modal windows it opens; returns what each of them showed.</summary>
		public List<string> Click(string menuItem, params Action<Form>[] answers)
		{
			return Answer(() => Field<ToolStripMenuItem>(menuItem).PerformClick(), answers);
		}

		public static List<string> Answer(Action action, params Action<Form>[] answers)
		{
			Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
			List<string> shown = new List<string>();
			List<Exception> errors = new List<Exception>();
			HashSet<Form> seen = new HashSet<Form>();
			Form top = null;
			int ticks = 0;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
				if(modal == null)
					return;
				if(seen.Contains(modal))
				{
					// a window that its answer did not close
					if(modal == top && ++ticks > 100)
						modal.DialogResult = DialogResult.Abort;
					else if(modal != top)
						ticks = 0;
					top = modal;
					return;
				}
				seen.Add(modal);
				shown.Add(TextOf(modal));
				Action<Form> answer = queue.Count > 0 ? queue.Dequeue() : null;
				// answered after the tick, so that a window it opens in turn is answered too
				modal.BeginInvoke((MethodInvoker)delegate
				{
					try
					{
						if(answer == null)
							throw new Exception("unanswered: " + TextOf(modal));
						answer(modal);
					}
					catch(Exception ex)
					{
						errors.Add(ex);
						modal.DialogResult = DialogResult.Abort;
					}
				});
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			if(errors.Count > 0)
				throw errors[0];
			Assert.Empty(queue);
			return shown;
		}

		/// <summary>A message box's text, else the window's title.</summary>
		public static string TextOf(Form form)
		{
			FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			return text != null ? (string)text.GetValue(form) : form.Text;
		}

		public static Action<Form> Reply(DialogResult result)
		{
			return f => f.DialogResult = result;
		}

		/// <summary>Fills the dialog's text boxes (null leaves one as it is) and clicks its button.</summary>
		public static Action<Form> Fill(string button, params string[] values)
		{
			return f =>
			{
				TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
				for(int i=0;i<values.Length;i++)
					if(values[i] != null)
						boxes[i].Text = values[i];
				Button(f, button).PerformClick();
			};
		}

		public static Button Button(Control parent, string text)
		{
			return Controls(parent).OfType<Button>().First(b => b.Text == text);
		}

		public static IEnumerable<Control> Controls(Control parent)
		{
			foreach(Control c in parent.Controls)
			{
				yield return c;
				foreach(Control d in Controls(c))
					yield return d;
			}
		}

		/// <summary>Types the path into the file dialog and clicks its open or save button.</summary>
		public static Action<Form> ChooseFile(FileDialog dialog, string path)
		{
			return f =>
			{
				BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(dialog)).Text = path;
				((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(dialog)).PerformClick();
			};
		}

		public void Dispose()
		{
			Form.Dispose();
			Directory.Delete(Dir, true);
		}

		private static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while(!Directory.Exists(Path.Combine(dir, "stubs")))
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			return dir;
		}
	}
}
