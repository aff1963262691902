/*
 * On load, fills up to two placeholders. PH_Print_Version_Link gets a UC_PrintVersionLink aimed at
 * this control's URL-encoded path when the host has set PrintVersionLinkParameter. PH_AdSense gets
 * a UC_AdSense on a production server. Any exception goes to Installation.Error.RaiseError.
 */
using System;
using System.Web.UI;
using SyleTo.Include.Installation.Common;

namespace SyleTo.Include.Installation.Ref {
	public class UC_SysReq : System.Web.UI.UserControl {
		private string _ApplicationPath = "";
		/// <summary>
		/// Stays empty, so no print link is added, unless the host sets it before Load.
		/// </summary>
		private string _PrintVersionLinkParameter = "";
		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;
		protected System.Web.UI.WebControls.PlaceHolder PH_AdSense;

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
					UC_PrintVersionLink UC = (UC_PrintVersionLink)LoadControl(ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
					UC.ID = "PL";
					// Example: "/app" and "Ref/UC_SysReq.ascx" give "/app/Ref/UC_SysReq.ascx",
					// which is encoded as "%2fapp%2fRef%2fUC_SysReq.ascx".
					UC.PrintVersionLinkParameter = Server.UrlEncode(ApplicationPath + "/" + PrintVersionLinkParameter);
					this.PH_Print_Version_Link.Controls.Add(UC);
				}
				// Checked separately from the print link; off a production server, PH_AdSense
				// stays empty.
				if(Main.IsProductionServer) {
					UC_AdSense AdSense = (UC_AdSense)LoadControl(ApplicationPath + "/Common/UC_AdSense.ascx");
					AdSense.ID = "AS";
					this.PH_AdSense.Controls.Add(AdSense);
				}
			} catch (System.Exception ex) { Installation.Error.RaiseError(ex, System.Reflection.MethodBase.GetCurrentMethod(), ""); }
		}
	}
}
