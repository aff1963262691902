using System;
using System.Web;
using System.Web.UI;
using SyleTo.Include.Installation.Common;

namespace SyleTo.Include.Installation.Ex
{
	public class ASPX_Applications : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.PlaceHolder PH_Main;
		/// <summary>
		/// Relative to Main.ApplicationPath with no leading slash; also passed on as the print
		/// parameter.
		/// </summary>
		private string UC_PATH = "Ex/UC_Applications.ascx";


		private void Page_Load(object sender, System.EventArgs e)
		{
			try 
			{
				//to get ApplicationPath
				if (Main.ApplicationPath == "") 
				{
					Main.Init();
				}

				//Call the MainControl which calls menus, etc
				UC_Main m = (UC_Main)LoadControl(Main.ApplicationPath + "/Common/UC_Main.ascx");
				m.ID="m";

				//Call the UC
				Control UC = LoadControl(Main.ApplicationPath + "/" + UC_PATH);
				UC.ID="UC";
				//pass the ASPX name for Printing
				m.Refl_SetProperty(UC,"PrintVersionLinkParameter", UC_PATH);
				
				m.PH_MainData.Controls.Add(UC);

				// Both controls join the page only here, so their Load runs now. That is why the
				// print parameter has to be set before this line.
				PH_Main.Controls.Add(m);
			
			}
			catch (System.Exception ex) { Installation.Error.RaiseError(ex, System.Reflection.MethodBase.GetCurrentMethod(), ""); }
			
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
