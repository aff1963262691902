/*
 * Tests ValreVo directly, without a page, using the TestSite only as an HTTP source. It checks
 * that Text takes precedence over IncludeFileURL, that AddTextFromURL appends the fetched page and
 * Reset clears both, that repeated URL loads succeed, and that an unloadable URL renders ER:0001
 * naming it. It also checks that RequestURLTimeout is clamped.
 */
using SyleTo.WebControls;
using Xunit;

namespace SyleTo.Tests
{
	public class ValreVoTests : IClassFixture<TestSite>
	{
		readonly TestSite site;

		public ValreVoTests(TestSite site)
		{
			this.site = site;
		}

		[Fact]
		public void TextWinsOverIncludeFileURL()
		{
			var include = new ValreVo { Text = "plain text", IncludeFileURL = site.BaseUrl + "/Tree.xml" };

			string html = include.Render();

			// The rendered output ends with a comment closer and CRLF followed by the text, and
			// nothing from the URL.
			Assert.EndsWith("-->\r\nplain text", html);
		}

		[Fact]
		public void AddTextFromURLAppendsThePageAndResetClearsBoth()
		{
			var include = new ValreVo { Text = "before:" };

			include.AddTextFromURL(site.BaseUrl + "/Tree.xml");

			Assert.StartsWith("before:<?xml", include.Text);
			Assert.Contains("text=\"Alpha one\"", include.Render());
			include.IncludeFileURL = site.BaseUrl + "/Tree.xml";
			include.Reset();
			Assert.Equal("", include.Text);
			Assert.Equal("", include.IncludeFileURL);
		}

		[Fact]
		public void EachUrlLoadReleasesItsConnection()
		{
			for (int i = 0; i < 3; i++)
			{
				var include = new ValreVo { IncludeFileURL = site.BaseUrl + "/Tree.xml", RequestURLTimeout = 3000 };
				Assert.Contains("text=\"Alpha one\"", include.Render());
			}
		}

		[Fact]
		public void AUrlThatCantBeLoadedShowsER0001NamingIt()
		{
			string url = site.BaseUrl + "/missing.htm";
			var include = new ValreVo { IncludeFileURL = url };

			string html = include.Render();

			Assert.Contains("[ER:0001]", html);
			Assert.Contains("<b>" + url + "</b>", html);
		}

		[Theory]
		[InlineData(5, 20)]
		[InlineData(500000, 200000)]
		[InlineData(3000, 3000)]
		public void RequestURLTimeoutStaysWithin20And200000(int value, int kept)
		{
			var include = new ValreVo { RequestURLTimeout = value };

			Assert.Equal(kept, include.RequestURLTimeout);
		}
	}
}
