/*
 * Checks that TemplateMerge rewrites a page or sub-template file in place, keeping its own regions
 * and taking everything else from the template. Each test writes its files into a private
 * temporary folder, runs a merge on them, and compares the rewritten file's text with markup built
 * by the Region helper imported from Desktop.
 */
using System;
using System.IO;
using HexSiteTemplateManager;
using Xunit;
using static MelbeZo.Tests.Desktop;

namespace MelbeZo.Tests
{
	public class TemplateMergeTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own empty folder, and
		/// Dispose deletes it with all its files.
		/// </summary>
		private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "merge-" + Guid.NewGuid().ToString("N"))).FullName;

		private string Write(string name, string text)
		{
			string path = Path.Combine(dir, name);
			File.WriteAllText(path, text);
			return path;
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		[Fact]
		public void MergePageKeepsThePagesRegionsAndTakesTheRestFromTheTemplate()
		{
			// The page lacks "menu" and has an extra "gone" region; the template's markup outside
			// regions is new.
			string template = Write("t.html", "<a href=\"$homepath$/\">Ny menu</a>" + Region("menu", "Skabelonens menu") + Region("content", "Skabelonens tekst") + "<p>Ny fod</p>");
			string page = Write("p.html", "<a>Gammel menu</a>" + Region("content", "Sidens tekst") + Region("gone", "Kun på siden") + "<p>Gammel fod</p>");
			// The expected text shows that page-only regions are dropped, template regions missing
			// from the page keep the template's content, and $homepath$ becomes "/hjem".
			TemplateMerge.MergePage(template, page, "/hjem");
			Assert.Equal("<a href=\"/hjem/\">Ny menu</a>" + Region("menu", "Skabelonens menu") + Region("content", "Sidens tekst") + "<p>Ny fod</p>", File.ReadAllText(page));
		}

		[Fact]
		public void MergeTemplateKeepsTheSubTemplatesRegionsForItsPages()
		{
			string template = Write("t.html", "<h1>Ny</h1>" + Region("content", "Skabelon") + "<p>$homepath$</p>");
			string sub = Write("s.html", "<h1>Gammel</h1>" + Region("content", "<h2>Under</h2>" + Region("text", "Underskabelon")));
			string page = Write("p.html", "<h1>Gammel</h1>" + Region("content", "<h2>Gammel</h2>" + Region("text", "Sidens tekst")));
			// An empty home path turns $homepath$ into nothing, giving "<p></p>".
			TemplateMerge.MergeTemplate(template, sub, "");
			Assert.Equal("<h1>Ny</h1>" + Region("content", "<h2>Under</h2>" + Region("text", "Underskabelon")) + "<p></p>", File.ReadAllText(sub));
			// The page's "<h2>Gammel</h2>" is lost while its nested "text" region survives, so the
			// nested region, not the whole outer one, carries the page's own content.
			TemplateMerge.MergePage(sub, page, "");
			Assert.Equal("<h1>Ny</h1>" + Region("content", "<h2>Under</h2>" + Region("text", "Sidens tekst")) + "<p></p>", File.ReadAllText(page));
		}
	}
}
