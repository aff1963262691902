using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using SyleTo.Include.Installation.Common;

namespace SyleTo.Include.Installation
{
	public class ASPX_Default : System.Web.UI.Page
	{
        public UC_Main _UC_Main;
        protected System.Web.UI.WebControls.PlaceHolder PH_Main;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Paths are relative to this page rather than built from Main.ApplicationPath, and
            // Main.Init is not called here.
            _UC_Main = (UC_Main)LoadControl(@"./Common/UC_Main.ascx");
            _UC_Main.ID = "m";
            Info.UC_Overview _UC_Overview;
            _UC_Overview = (Info.UC_Overview)LoadControl(@"./Info/UC_Overview.ascx");
            _UC_Overview.ID = "O";

            // The overview goes inside the frame before the frame joins PH_Main, so both catch up
            // on Load together. No exception is caught here.
            _UC_Main.PH_MainData.Controls.Add(_UC_Overview);

            PH_Main.Controls.Add(_UC_Main);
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
