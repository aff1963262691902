/*
 * Checks the installation site started by the repository's start script over HTTP, using the
 * TestSite for one failure case. The home page is compared against the item texts read from
 * Nav_Main.xml in the source tree, so edits to that structure file are followed. Each content page
 * must show its heading, the frame's menu and a print link built from its path. The print page,
 * posting menu state and the Text and URL include examples are checked separately.
 */
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;

namespace SyleTo.Tests
{
	public class InstallationSiteTests : IClassFixture<InstallationSite>, IClassFixture<TestSite>
	{
		readonly InstallationSite site;
		readonly TestSite testSite;

		public InstallationSiteTests(InstallationSite site, TestSite testSite)
		{
			this.site = site;
			this.testSite = testSite;
		}

		[Fact]
		public void TheHomePageShowsTheFrameTheMenuAndTheOverview()
		{
			string html = site.Get("/Default.aspx");

			Assert.Contains("<a href=\"/Info/ASPX_Features.aspx\">Features</a>", html);
			var structure = new XmlDocument();
			structure.Load(System.IO.Path.Combine(SiteServer.RepoRoot, "004_SyleToIncludeInstallation", "src", "Structures", "Nav_Main.xml"));
			// Every top-level item's text attribute must appear as the content of a menu cell.
			foreach (XmlElement item in structure.SelectNodes("/Nav/item"))
				Assert.Contains(">" + item.GetAttribute("text") + "</td>", html);
			Assert.Contains("Status: 0000003", html);
			Assert.Contains("<h2>Overview</h2>", html);
			Assert.Contains("function Nav(ComponentID,ItemID)", html);
		}

		[Fact]
		public void EveryContentPageShowsItsTextInTheFrameWithItsPrintLink()
		{
			var pages = new[]
			{
				"Info/ASPX_Contents", "Contents", "Info/ASPX_Features", "Features", "Info/ASPX_History", "History",
				"Info/ASPX_LicAgr", "License Agreement", "Info/ASPX_LicTypes", "License Types", "Info/ASPX_Overview", "Overview",
				"Info/ASPX_Terms", "Terms", "Ref/ASPX_Deploy", "Deployment", "Ref/ASPX_Properties", "Properties",
				"Ref/ASPX_SysReq", "System Requirements", "Ex/ASPX_Applications", "Applications", "Ex/ASPX_FromURL", "From URL",
				"Ex/ASPX_TextProp", "Text Property", "Support/Contacts", "Contacts", "Support/FAQs", "FAQs",
			};
			for (int i = 0; i < pages.Length; i += 2)
			{
				string html = site.Get("/" + pages[i] + ".aspx");
				// For example, Info/ASPX_Features becomes Info/Features and then
				// Info%2fUC_Features, so the link is /Print.aspx?UC=%2fInfo%2fUC_Features.ascx.
				// Support/Contacts has no ASPX_ and becomes Support%2fUC_Contacts.
				string control = pages[i].Replace("ASPX_", "").Replace("/", "%2fUC_");

				Assert.Contains("<h2>" + pages[i + 1] + "</h2>", html);
				Assert.Contains(">Overview</td>", html);
				Assert.Contains("<a href=\"/Print.aspx?UC=%2f" + control + ".ascx\" target=\"_blank\">", html);
			}
		}

		[Fact]
		public void APageWhoseControlsCantBeLoadedRaisesTheErrorReport()
		{
			// In the TestSite layout this page's controls can't be loaded, so the response is a
			// 500 whose body is the error report naming UC_Main.ascx.
			var error = Assert.Throws<WebException>(() => testSite.Get("/Info/ASPX_History.aspx"));

			Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)error.Response).StatusCode);
			string report = new StreamReader(error.Response.GetResponseStream()).ReadToEnd();
			Assert.Contains("Exception Message:", report);
			Assert.Contains("UC_Main.ascx", report);
		}

		[Fact]
		public void NavigatingPostsToTheItemsPageAndKeepsTheMenuState()
		{
			string html = site.Get("/Default.aspx");
			string key = GalsaBexTests.Key(html);
			var form = new NameValueCollection
			{
				{ "__EVENTTARGET", "Form1" }, { "__EVENTARGUMENT", "" },
				{ "n_" + key + "_vs", ",10," }, { "s_" + key + "_vs", "0,0" }, { "sn_" + key + "_vs", ",Ref_ASPX_Properties," },
			};

			html = site.Post("/Ref/ASPX_Properties.aspx", form);

			Assert.Contains("<h2>Properties</h2>", html);
			// Class names are matched with \w+ so any CSS prefix passes; only the display state
			// and the TextSel suffix are checked.
			Assert.Matches("id=\"" + key + "_c_10\" class=\"\\w+\" style=\"display:block\"", html);
			Assert.Matches("id=\"" + key + "_c_2\" class=\"\\w+\" style=\"display:none\"", html);
			Assert.Matches("id=\"" + key + "_s_Ref_ASPX_Properties\" onclick=\"[^\"]+\" class=\"\\w+TextSel\"", html);
		}

		[Fact]
		public void ThePrintPageShowsTheControlAloneOrDataNotFound()
		{
			string html = site.Get("/Print.aspx?UC=%2fRef%2fUC_Properties.ascx");
			Assert.Contains("<h2>Properties</h2>", html);
			Assert.DoesNotContain("target=\"_blank\"", html);
			Assert.DoesNotContain("nv.i(", html);

			// Both a control that does not exist and UC_Main, the frame control itself, are
			// answered with Data not found!
			Assert.Contains("Data not found!", site.Get("/Print.aspx?UC=%2fRef%2fUC_Missing.ascx"));
			Assert.Contains("Data not found!", site.Get("/Print.aspx?UC=%2fCommon%2fUC_Main.ascx"));
		}

		[Fact]
		public void TextPropShowsTheIncludeControlsText()
		{
			Assert.Contains("-->\r\nThis text comes from the Text property of the include control.", site.Get("/Ex/ASPX_TextProp.aspx"));
		}

		[Fact]
		public void FromURLShowsTheSecondFourthAndFifthImages()
		{
			string html = site.Get("/Ex/ASPX_FromURL.aspx");

			// Matches alt texts Car followed by one digit; exactly Car 2, Car 4 and Car 5 must
			// appear, in that order.
			var shown = Regex.Matches(html, "alt=\"(Car \\d)\"");
			Assert.Equal(3, shown.Count);
			Assert.Equal("Car 2", shown[0].Groups[1].Value);
			Assert.Equal("Car 4", shown[1].Groups[1].Value);
			Assert.Equal("Car 5", shown[2].Groups[1].Value);
		}
	}
}
