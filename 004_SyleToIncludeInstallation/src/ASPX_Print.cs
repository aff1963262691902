using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SyleTo.Include.Installation;
using SyleTo.Include.Installation.Common;

namespace SyleTo.Include.Installation
{
	public class ASPX_Print : System.Web.UI.Page
	{
        protected System.Web.UI.WebControls.PlaceHolder PH_Main;
        public string ApplicationPath
        {
            set
            {
                _ApplicationPath = value;
            }
            get
            {
                return _ApplicationPath;
            }
        }
        /// <summary>
        /// Empty until Page_Load copies it from Main.
        /// </summary>
        private string _ApplicationPath = "";

		private void Page_Load(object sender, System.EventArgs e)
		{
            // Any exception is raised again with Error.RaiseError's report.
            try
            {
                // Initialise Main before the control path below is built from its ApplicationPath.
                if (Main.ApplicationPath == "")
                {
                    Main.Init();
                }

                ApplicationPath = Main.ApplicationPath;

                // The print form goes straight into PH_Main, without the UC_Main frame the other
                // pages use.
                UC_PrintVersionForm UC_PF = (UC_PrintVersionForm)LoadControl(ApplicationPath + "/Common/UC_PrintVersionForm.ascx");
                UC_PF.ID = "PF";
                PH_Main.Controls.Add(UC_PF);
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
