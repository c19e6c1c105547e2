using System.IO;
using System.Text.RegularExpressions;

namespace HexSiteTemplateManager
{
	/// <summary>
	/// Fletter en skabelon ind i en side eller en underskabelon. Skabelonens redigerbare områder
	/// markeres med &lt;!-- BeginEditable "navn" --&gt; ... &lt;!-- EndEditable "navn" --&gt;.
	/// </summary>
	public class TemplateMerge
	{
		private const string Begin = "<!--\\s*BeginEditable\\s+\"";
		private const string End = "\"\\s*-->(.*?)<!--\\s*EndEditable\\s+\"";
		private static readonly Regex editable = new Regex(Begin + "([^\"]*)" + End + "\\1\"\\s*-->", RegexOptions.Singleline);

		public static void MergePage(string templatePath, string filePath, string homepath)
		{
			Merge(templatePath, filePath, homepath);
		}

		/// <summary>
		/// Underskabelonens egne områder ligger inde i skabelonens områder og følger derfor med.
		/// </summary>
		public static void MergeTemplate(string templatePath, string subTemplatePath, string homepath)
		{
			Merge(templatePath, subTemplatePath, homepath);
		}

		private static void Merge(string templatePath, string filePath, string homepath)
		{
			string template = File.ReadAllText(templatePath).Replace("$homepath$", homepath);
			File.WriteAllText(filePath, MergeRegions(template, File.ReadAllText(filePath)));
		}

		// Et område uden andre områder i sig får filens eget indhold for området med samme navn.
		private static string MergeRegions(string template, string file)
		{
			return editable.Replace(template, delegate(Match m)
			{
				Group content = m.Groups[2];
				string text = content.Value;
				if(editable.IsMatch(text))
					text = MergeRegions(text, file);
				else
				{
					string name = Regex.Escape(m.Groups[1].Value);
					Match own = Regex.Match(file, Begin + name + End + name + "\"\\s*-->", RegexOptions.Singleline);
					if(own.Success)
						text = own.Groups[1].Value;
				}
				return m.Value.Substring(0, content.Index - m.Index) + text + m.Value.Substring(content.Index - m.Index + content.Length);
			});
		}
	}
}
