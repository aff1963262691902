using System;
using System.Web;
using System.Web.UI;
using System.Text.RegularExpressions;

namespace SyleTo.Include.Installation.Common
{

	/// <summary>
	/// Print page body that loads the single content control named by the UC query value.
	/// </summary>
	public class UC_PrintVersionForm : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.PlaceHolder ph_UC_ForPrinting;

		public string SubmitJS="";
		private string _ApplicationPath="";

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
				SubmitJS = Main.GetSubmitJS();

				//call the component to be printed
				string strPrintItemName = "";
				object oPrintItemName = Request.QueryString["UC"];
				if(oPrintItemName != null)
				{
					strPrintItemName = oPrintItemName.ToString();
					// An empty or missing UC leaves the placeholder empty. Otherwise, with
					// ApplicationPath "/Include", only a path like /Include/Ex/UC_TextProp.ascx
					// passes. Regex.Escape keeps the path literal, and anything else gets a 404.
					if (strPrintItemName !="")
					{
						//only a content control of the site's pages is printed
						if (!Regex.IsMatch(strPrintItemName, "^" + Regex.Escape(ApplicationPath) + "/(Info|Ref|Ex|Support)/UC_\\w+\\.ascx$", RegexOptions.IgnoreCase))
							throw new HttpException(404, "Data not found!");
						System.Web.UI.Control UC_ForPrinting = LoadControl(strPrintItemName);
						ph_UC_ForPrinting.Controls.Add(UC_ForPrinting);
					}
				}
			}
			catch 
			{
				// Every error, the 404 included, ends as the same text instead of an error page.
				ph_UC_ForPrinting.Controls.Clear();
				ph_UC_ForPrinting.Controls.Add(new LiteralControl("<br>Data not found!")); 
			}
			
		}//Page_Load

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

	}

}
