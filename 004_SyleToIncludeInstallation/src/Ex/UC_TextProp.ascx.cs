using System;
using System.Web;
using SyleTo.Include.Installation.Common;

namespace SyleTo.Include.Installation.Ex
{
	/// <summary>
	/// Content control whose only code adds the print link when a print parameter was set.
	/// </summary>
	public class UC_TextProp : System.Web.UI.UserControl
	{
		private string _ApplicationPath="";
		private string _PrintVersionLinkParameter="";

		protected System.Web.UI.WebControls.PlaceHolder PH_Print_Version_Link;

		//ApplicationPath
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

		//PrintVersionLinkParameter
		public string PrintVersionLinkParameter
		{
			get
			{
				return _PrintVersionLinkParameter;
			}
			set
			{
				_PrintVersionLinkParameter = value;
			}
		}//PrintVersionLinkParameter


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
				if (PrintVersionLinkParameter!="")
				{
					// The path is URL-encoded here and appended unchanged by UC_PrintVersionLink.
					// An empty parameter adds no link.
					UC_PrintVersionLink UC_Print;
					UC_Print = (UC_PrintVersionLink)LoadControl(ApplicationPath + "/Common/UC_PrintVersionLink.ascx");
					UC_Print.ID="PL";
					UC_Print.PrintVersionLinkParameter =  Server.UrlEncode(ApplicationPath + "/" + PrintVersionLinkParameter);
					PH_Print_Version_Link.Controls.Add(UC_Print);
				}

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

	}//UC_TextProp

}
