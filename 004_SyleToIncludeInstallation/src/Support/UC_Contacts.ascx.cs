/*
 * Adds a print-version link to a support contacts block. On Load it makes sure the shared Main
 * settings are initialised, copies Main.ApplicationPath, and, only when PrintVersionLinkParameter
 * is non-empty, loads UC_PrintVersionLink into PH_Print_Version_Link. ASPX_Contacts sets that
 * parameter through UC_Main.Refl_SetProperty before adding this control to the page, so the value
 * is already there when Load runs.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SyleTo.Include.Installation;
using SyleTo.Include.Installation.Common;

namespace SyleTo.Include.Installation.Support
{
	public class UC_Contacts : System.Web.UI.UserControl
	{
        protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;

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

        public string PrintVersionLinkParameter
        {
            set
            {
                _PrintVersionLinkParameter = value;
            }
            get
            {
                return _PrintVersionLinkParameter;
            }
        }
        
        private string _ApplicationPath = "";
        /// <summary>
        /// An empty value means no print link is built.
        /// </summary>
        private string _PrintVersionLinkParameter = "";

		private void Page_Load(object sender, System.EventArgs e)
		{
            try
            {
                // Main.Init runs only while the shared path is still empty.
                if (Main.ApplicationPath == "")
                {
                    Main.Init();
                }

                ApplicationPath = Main.ApplicationPath;

                if (PrintVersionLinkParameter != "")
                {
                    UC_PrintVersionLink UC_link = (UC_PrintVersionLink)LoadControl(ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
                    UC_link.ID = "PL";
                    // With ApplicationPath "/app" and parameter "Support/UC_Contacts.ascx", the
                    // link gets "%2fapp%2fSupport%2fUC_Contacts.ascx".
                    UC_link.PrintVersionLinkParameter = Server.UrlEncode(ApplicationPath + "/" + PrintVersionLinkParameter); 
                    PH_Print_Version_Link.Controls.Add(UC_link);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure above, including a failed cast of the loaded control, is passed to
                // Error.RaiseError with this method's reflection info.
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
