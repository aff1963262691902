using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SyleTo.Include.Installation;
using SyleTo.Include.Installation.Common;

namespace SyleTo.Include.Installation.Support
{
	public class ASPX_Contacts : System.Web.UI.Page
	{
        protected System.Web.UI.WebControls.PlaceHolder PH_Main;
        /// <summary>
        /// Relative to the application path with no leading slash; it is also sent on as the print
        /// link parameter.
        /// </summary>
        private string UC_PATH = "Support/UC_Contacts.ascx";

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Any exception is raised again with Error.RaiseError's report.
            try
            {
                if (Main.ApplicationPath == "")
                {
                    Main.Init();
                }

                UC_Main UC = (UC_Main)LoadControl(Main.ApplicationPath + "/Common/UC_Main.ascx");
                UC.ID = "m";

                System.Web.UI.Control ctl = LoadControl(Main.ApplicationPath + "/" + UC_PATH);
                ctl.ID = "UC";

                // Must come before the frame joins the page, because the contacts control reads
                // PrintVersionLinkParameter in its Page_Load, which runs then.
                UC.Refl_SetProperty(ctl, "PrintVersionLinkParameter", UC_PATH);

                UC.PH_MainData.Controls.Add(ctl);
                PH_Main.Controls.Add(UC);
            }
            catch (System.Exception ex)
            {
                Installation.Error.RaiseError(ex, System.Reflection.MethodBase.GetCurrentMethod(), "");
            }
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

    }
}
