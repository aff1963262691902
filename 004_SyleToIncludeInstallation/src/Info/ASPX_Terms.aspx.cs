/*
 * Hosts Info/UC_Terms.ascx inside the shared UC_Main shell. The content control gets its own
 * relative path, goes into the shell's PH_MainData, and the shell goes into PH_Main. Any exception
 * goes to Installation.Error.RaiseError.
 */
namespace SyleTo.Include.Installation.Info {
    public class ASPX_Terms : System.Web.UI.Page  {
        /// <summary>
        /// Also passed as the print-link parameter; keep it relative with no leading slash, since
        /// "/" is prepended to it.
        /// </summary>
        private const string UC_PATH = "Info/UC_Terms.ascx";
        protected System.Web.UI.WebControls.PlaceHolder PH_Main;

        #region Web Form Designer generated code
        override protected void OnInit(System.EventArgs e) {
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent() {    
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private void Page_Load(object sender, System.EventArgs e) {
            try {
                // An empty ApplicationPath is taken to mean Main has not been initialised yet, and
                // every path below is built from it.
                if(Main.ApplicationPath == "") {
                    Main.Init();
                }

                SyleTo.Include.Installation.Common.UC_Main m = (SyleTo.Include.Installation.Common.UC_Main)LoadControl(Main.ApplicationPath + "/Common/UC_Main.ascx");
                m.ID = "m";
                System.Web.UI.Control UC = LoadControl(Main.ApplicationPath + "/" + UC_PATH);
                UC.ID = "UC";
                // The property is named by a string, so renaming it in UC_Terms breaks this
                // at run time.
                m.Refl_SetProperty(UC, "PrintVersionLinkParameter", UC_PATH);
                // Both controls join the page tree only after the property is set, so the content
                // control's Page_Load, which runs later, already sees it.
                m.PH_MainData.Controls.Add(UC);
                this.PH_Main.Controls.Add(m);
            } catch (System.Exception ex) { Installation.Error.RaiseError(ex, System.Reflection.MethodBase.GetCurrentMethod(), ""); }
        }
    }
}
