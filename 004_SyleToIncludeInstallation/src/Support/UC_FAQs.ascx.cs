using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SyleTo.Include.Installation;
using SyleTo.Include.Installation.Common;

namespace SyleTo.Include.Installation.Support
{
	/// <summary>
	///		Summary description for UC_FAQs.
	/// </summary>
	public class UC_FAQs : System.Web.UI.UserControl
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

        /// <summary>
        /// Assigned by name from ASPX_FAQs, so renaming it needs the same change there.
        /// </summary>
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
        private string _PrintVersionLinkParameter = "";
		
		/// <summary>
		/// Runs once the hosting frame joins the page; any exception is raised
		/// again with Error.RaiseError's report.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
            try
            {
                // Main.Init runs only while the path is still empty, so later loads reuse the
                // stored value.
                if (Main.ApplicationPath == "")
                {
                    Main.Init();
                }

                ApplicationPath = Main.ApplicationPath;

                if (PrintVersionLinkParameter != "")
                {
                    UC_PrintVersionLink UC_link = (UC_PrintVersionLink)LoadControl(ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
                    UC_link.ID = "PL";
                    UC_link.PrintVersionLinkParameter = Server.UrlEncode(ApplicationPath + "/" + PrintVersionLinkParameter);
                    PH_Print_Version_Link.Controls.Add(UC_link);
                }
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
