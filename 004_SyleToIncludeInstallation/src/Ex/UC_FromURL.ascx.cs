using System;
using System.Web;
using System.Web.UI;
using System.Text.RegularExpressions;
using SyleTo.Include.Installation.Common;
using SyleTo.WebControls;

namespace SyleTo.Include.Installation.Ex
{
	/// <summary>
	/// Shows a few image tags taken from a page fetched through ValreVo, plus the print link.
	/// </summary>
	public class UC_FromURL : System.Web.UI.UserControl
	{
		private string _ApplicationPath="";
		private string _PrintVersionLinkParameter="";
		private ValreVo incExample;

		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
		protected System.Web.UI.WebControls.Label lblResult;

		//ApplicationPath
		public string ApplicationPath
		{
			get
			{
				return _ApplicationPath;
			}
			set
			{
				_ApplicationPath = value;
			}
		}//ApplicationPath

		//PrintVersionLinkParameter
		public string PrintVersionLinkParameter
		{
			get
			{
				return _PrintVersionLinkParameter;
			}
			set
			{
				_PrintVersionLinkParameter = value;
			}
		}//PrintVersionLinkParameter


		private void Page_Load(object sender, System.EventArgs e)
		{
			try 
			{

				//to get ApplicationPath
				if (Main.ApplicationPath == "") 
				{
					Main.Init();
				}

				ApplicationPath = Main.ApplicationPath;

				//print version form
				UC_PrintVersionLink UC_Print;
				if (PrintVersionLinkParameter!="")
				{
					UC_Print = (UC_PrintVersionLink)LoadControl(ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
					UC_Print.ID="PL";
					UC_Print.PrintVersionLinkParameter =  Server.UrlEncode(ApplicationPath + "/" + PrintVersionLinkParameter);
					PH_Print_Version_Link.Controls.Add(UC_Print);
				}

				#region An example print different parts from autos.yahoo page
				string sYahooPage="";
				string sNewestCars="";

				//Create a Component instance and assign some properties, then Render
				incExample = new ValreVo();
				incExample.IncludeFileURL="http://autos.yahoo.com/";
				incExample.RequestURLTimeout=10000;

				sYahooPage = incExample.Render();

				//Filter the page, leaving only images
				if (Regex.IsMatch(sYahooPage,"<img[^>]*>"))
				{
					// Takes the 2nd, 4th and 5th img tags (indexes 1, 3 and 4). A page with fewer
					// than five throws inside this try. The label then keeps its old text, because
					// it is set only after all three are found.
					try
					{
						//print only 3 images
						sNewestCars=sNewestCars + SafeImage(Regex.Matches(sYahooPage,"<img[^>]*>")[1].ToString()) + "<br><hr class=HorLine>";
						sNewestCars=sNewestCars + SafeImage(Regex.Matches(sYahooPage,"<img[^>]*>")[3].ToString()) + "<br><hr class=HorLine>";
						sNewestCars=sNewestCars + SafeImage(Regex.Matches(sYahooPage,"<img[^>]*>")[4].ToString()) + "<br><hr class=HorLine>";

						//Show it
						sYahooPage=sNewestCars;
						lblResult.Text = sYahooPage;

					}
					catch
					{
					}
				}
				#endregion 

			}
			catch (System.Exception ex) { Installation.Error.RaiseError(ex, System.Reflection.MethodBase.GetCurrentMethod(), ""); }
			
		}

		//SafeImage: the loaded page's image tag with its plain attributes alone, so none of the page's scripts comes along
		private static string SafeImage(string sImage)
		{
			// Example: <img SRC='a.gif' onclick=x alt=car&amp;bike> becomes <img SRC="a.gif"
			// alt="car&amp;bike">. Values are decoded before encoding so existing entities are not
			// encoded twice, and attribute names keep their case.
			string sSafeImage="<img";
			foreach (Match oAttribute in Regex.Matches(sImage,"\\s(src|alt|title|width|height)\\s*=\\s*(\"[^\"]*\"|'[^']*'|[^\\s>]+)",RegexOptions.IgnoreCase))
			{
				sSafeImage=sSafeImage + " " + oAttribute.Groups[1].Value + "=\"" + HttpUtility.HtmlAttributeEncode(HttpUtility.HtmlDecode(oAttribute.Groups[2].Value.Trim('"','\''))) + "\"";
			}
			return sSafeImage + ">";
		}
			#region Web Form Designer generated code
			override protected void OnInit(EventArgs e)
			{
				//
				// CODEGEN: This call is required by the ASP.NET Web Form Designer.
				//
				InitializeComponent();
				base.OnInit(e);
			}
			
			/// <summary>
			/// Required method for Designer support - do not modify
			/// the contents of this method with the code editor.
			/// </summary>
			private void InitializeComponent()
			{
				this.Load += new System.EventHandler(this.Page_Load);
			}
			#endregion

	}//UC_FromURL
}
