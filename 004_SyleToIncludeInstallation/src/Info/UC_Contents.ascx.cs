/*
 * On load, puts a UC_PrintVersionLink into PH_Print_Version_Link when the host has set
 * PrintVersionLinkParameter. The link is aimed at the URL-encoded application path of that
 * parameter. Any exception goes to Installation.Error.RaiseError.
 */
using System;
using System.Web.UI;

namespace SyleTo.Include.Installation.Info
{
	public class UC_Contents : System.Web.UI.UserControl {
		private string _ApplicationPath = "";
		/// <summary>
		/// Stays empty, so no print link is added, unless the host sets it before Load.
		/// </summary>
		private string _PrintVersionLinkParameter = "";
		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;

		#region Web Form Designer generated code
		override protected void OnInit(System.EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent() {    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Properties
		public string ApplicationPath
		{
			set { _ApplicationPath = value; }
			get { return _ApplicationPath; }
		}

		public string PrintVersionLinkParameter
		{
			set { _PrintVersionLinkParameter = value; }
			get { return _PrintVersionLinkParameter; }
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e) {
			try {
				if(Main.ApplicationPath == "") {
					Main.Init();
				}
				// Replaces any value a caller set earlier with Main's path.
				ApplicationPath = Main.ApplicationPath;

				if(PrintVersionLinkParameter != "") {
					SyleTo.Include.Installation.Common.UC_PrintVersionLink UC = (SyleTo.Include.Installation.Common.UC_PrintVersionLink)LoadControl(ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
					UC.ID = "PL";
					// Example: "/app" and "Info/UC_Contents.ascx" give
					// "/app/Info/UC_Contents.ascx", which is encoded as
					// "%2fapp%2fInfo%2fUC_Contents.ascx".
					UC.PrintVersionLinkParameter = Server.UrlEncode(ApplicationPath + "/" + PrintVersionLinkParameter);
					this.PH_Print_Version_Link.Controls.Add(UC);
				}
			} catch (System.Exception ex) { Installation.Error.RaiseError(ex, System.Reflection.MethodBase.GetCurrentMethod(), ""); }
		}
	}
}
