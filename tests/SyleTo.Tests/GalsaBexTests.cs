/*
 * Drives GalsaBex through the Nav.aspx page of the shared TestSite over HTTP and asserts on the
 * rendered HTML. The query string picks the structure file, skin, CSS prefix, line images,
 * auto-postback and external script. Each rendered menu carries a key that appears in its hidden
 * state fields, element ids and script calls, and Key pulls it out so the assertions and posted
 * forms can use it. Postback tests first GET the page and copy back every input field, then
 * overwrite the open-items (n_) and selected-items (sn_) fields before posting.
 */
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using Xunit;

namespace SyleTo.Tests
{
	public class GalsaBexTests : IClassFixture<TestSite>
	{
		readonly TestSite site;

		public GalsaBexTests(TestSite site)
		{
			this.site = site;
		}

		// The fields the page posts back: its view state and the menu's hidden fields.
		static NameValueCollection PostedForm(string html)
		{
			var fields = new NameValueCollection();
			// Captures a field only when its name attribute comes before its value attribute in
			// the tag. Values are HTML-decoded so they post back the way a browser would send
			// them.
			foreach (Match m in Regex.Matches(html, "<input[^>]*name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\""))
				fields[m.Groups[1].Value] = System.Web.HttpUtility.HtmlDecode(m.Groups[2].Value);
			return fields;
		}

		internal static string Key(string html)
		{
			// Takes the key from the first hidden field named n_<key>_vs; if the page has no such
			// field, the group value is an empty string.
			return Regex.Match(html, "name=\"n_(\\w+)_vs\"").Groups[1].Value;
		}

		[Fact]
		public void TheTreeRendersFromTheStructureFile()
		{
			string html = site.Get("/Nav.aspx?s=Tree.xml");
			string key = Key(html);

			foreach (string text in new[] { "Alpha", "Alpha one", "Alpha two", "Beta", "Beta one" })
				Assert.Contains(">" + text + "<", html);
			Assert.Contains("Status: 0000003", html);
			Assert.Contains("nv.i('" + key + "',0);", html);
			Assert.Contains("var nv=", html);
			// On first render the open-items field holds ,B, and only B's children are displayed,
			// as the next two assertions check.
			Assert.Contains("name=\"n_" + key + "_vs\" type=\"hidden\" value=\",B,\"", html);
			Assert.Contains("id=\"" + key + "_c_B\" class=\"Children\" style=\"display:block\"", html);
			Assert.Contains("id=\"" + key + "_c_A\" class=\"Children\" style=\"display:none\"", html);
		}

		[Fact]
		public void WithoutAStructureFileTheDefaultStructureAndCssAreUsed()
		{
			string html = site.Get("/Nav.aspx");

			Assert.Contains(">First page<", html);
			Assert.Contains("\r\n.NavMain {", html);
		}

		/// <summary>
		/// With a skin, the prefix my is kept as given and 1x comes out as s1x. Without a skin, no
		/// prefix is applied whatever the query passes.
		/// </summary>
		[Theory]
		[InlineData("&skin=Skin/&prefix=my", "my")]
		[InlineData("&skin=Skin/&prefix=1x", "s1x")]
		[InlineData("&prefix=my", "")]
		public void CssClassesTakeThePrefixOnlyWithASkin(string query, string prefix)
		{
			string html = site.Get("/Nav.aspx?s=Tree.xml" + query);

			Assert.Contains("\r\n." + prefix + "NavMain {", html);
			Assert.Contains("class=\"" + prefix + "NavMain\"", html);
			Assert.Contains("this." + Key(html) + "ccp='" + prefix + "';", html);
		}

		[Fact]
		public void ShowLinesDrawsTheSkinsLineImages()
		{
			Assert.DoesNotContain("mLn.gif", site.Get("/Nav.aspx?s=Tree.xml&skin=Skin/"));

			string html = site.Get("/Nav.aspx?s=Tree.xml&skin=Skin/&lines=1");

			// Tree.xml with lines=1 is expected to draw exactly two line images from the skin
			// folder.
			Assert.Equal(2, Regex.Matches(html, "<img src=\"Skin/mLn.gif\"").Count);
		}

		[Fact]
		public void EachStructureFileReadOverHttpReleasesItsConnection()
		{
			// Four successive renders load both the structure file and the skin from the site's
			// own URL. Every one must still render, which checks that no earlier load keeps its
			// connection.
			for (int i = 0; i < 4; i++)
				Assert.Contains(">Alpha one<", site.Get("/Nav.aspx?s=" + site.BaseUrl + "/Tree.xml&lines=1&skin=" + site.BaseUrl + "/Skin/"));
		}

		[Theory]
		[InlineData("NotXml.xml", "[ER:0001]")]
		[InlineData("Missing.xml", "[ER:0006]")]
		public void AStructureFileThatCantBeReadShowsItsMessage(string file, string code)
		{
			string html = site.Get("/Nav.aspx?s=" + file);

			// An unreadable file shows its error code and its name in bold, and no menu init
			// script is emitted.
			Assert.Contains(code, html);
			Assert.Contains("<b>" + file + "</b>", html);
			Assert.DoesNotContain("nv.i(", html);
		}

		[Fact]
		public void APostedStateComesBackOpenedAndSelected()
		{
			string html = site.Get("/Nav.aspx?s=Tree.xml");
			string key = Key(html);
			var form = PostedForm(html);
			// Opens only A and selects A2, the reverse of the first render's open B, so the
			// response shows the posted state replacing the default.
			form["n_" + key + "_vs"] = ",A,";
			form["sn_" + key + "_vs"] = ",A2,";

			html = site.Post("/Nav.aspx?s=Tree.xml", form);

			Assert.Contains("id=\"" + key + "_c_A\" class=\"Children\" style=\"display:block\"", html);
			Assert.Contains("id=\"" + key + "_c_B\" class=\"Children\" style=\"display:none\"", html);
			Assert.Contains("id=\"" + key + "_s_A2\" onclick=\"nv.c('" + key + "','A2')\" class=\"TextSel\"", html);
			Assert.Contains("id=\"" + key + "_s_B1\" onclick=\"nv.c('" + key + "','B1')\" class=\"Text\"", html);
		}

		[Fact]
		public void AnAutoPostBackRaisesOnItemClickWithThePostedId()
		{
			string html = site.Get("/Nav.aspx?s=Tree.xml&apb=1");
			string key = Key(html);
			Assert.Contains("this." + key + "apb=true;", html);
			var form = PostedForm(html);
			// Posts the way the auto-postback would: the target is nv and the argument is the item
			// id. The page prints both the clicked id and GetSelectedItemID.
			form["__EVENTTARGET"] = "nv";
			form["__EVENTARGUMENT"] = "A1";
			form["sn_" + key + "_vs"] = ",A1,";

			html = site.Post("/Nav.aspx?s=Tree.xml&apb=1", form);

			Assert.Contains("Clicked: [A1] Selected: [A1]", html);
		}

		[Fact]
		public void GetSelectedItemIDIsEmptyWhenSeveralIdsArePosted()
		{
			string html = site.Get("/Nav.aspx?s=Tree.xml");
			var form = PostedForm(html);
			// With two ids in the selected-items field, GetSelectedItemID is expected to give an
			// empty string rather than either id.
			form["sn_" + Key(html) + "_vs"] = ",A1,B1,";

			Assert.Contains("Selected: []", site.Post("/Nav.aspx?s=Tree.xml", form));
		}

		[Fact]
		public void TheFreeModeRefusesAnExternalScript()
		{
			// ext=1 asks for an external client script. Free mode refuses it with ER:0015 naming
			// ClientScriptSource, and the menu is not drawn.
			string html = site.Get("/Nav.aspx?s=Tree.xml&ext=1");

			Assert.Contains("[ER:0015]", html);
			Assert.Contains("<b>&quot;ClientScriptSource&quot;</b>", html);
			Assert.DoesNotContain(">Alpha<", html);
		}
	}
}
