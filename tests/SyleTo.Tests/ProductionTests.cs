/*
 * Starts the site with --production and checks an include page under /Include. It must show the
 * menu link, the signed-out account text, the advertisement block and the Nav.js script tag. It
 * must also show the free-mode refusal ER:0015 for ClientScriptSource while the page content still
 * renders, and Nav.js itself must be served.
 */
using Xunit;

namespace SyleTo.Tests
{
	public class ProductionSite : SiteServer
	{
		public ProductionSite() : base("--production") { }
	}

	public class ProductionTests : IClassFixture<ProductionSite>
	{
		readonly ProductionSite site;

		public ProductionTests(ProductionSite site)
		{
			this.site = site;
		}

		[Fact]
		public void TheIncludePagesShowTheProductionPartsAndTheFreeModeRefusesTheExternalScript()
		{
			string html = site.Get("/Include/Info/ASPX_Features.aspx");

			Assert.Contains("<a href=\"/Include/Info/ASPX_Features.aspx\">Features</a>", html);
			Assert.Contains("Not signed in", html);
			Assert.Contains(">Advertisement</div>", html);
			Assert.Contains("<script type=\"text/javascript\" src=\"/Include/Scripts/Nav.js\"></script>", html);
			Assert.Contains("[ER:0015]", html);
			Assert.Contains("<b>&quot;ClientScriptSource&quot;</b>", html);
			Assert.Contains("<h2>Features</h2>", html);
			Assert.Contains("var nv=", site.Get("/Include/Scripts/Nav.js"));
		}
	}
}
