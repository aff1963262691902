using System;
using System.Web;
using System.Web.SessionState;

namespace SyleTo.Include.Installation.Common
{
	public class UC_TopLinks : System.Web.UI.UserControl
	{
		private string _ApplicationPath="";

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


		private void Page_Load(object sender, System.EventArgs e)
		{
			// Takes the bare request path, never Main's /Include suffix. A root of "/" becomes
			// empty, so links built as ApplicationPath + "/page" get no double slash.
			ApplicationPath = Request.ApplicationPath;
			if (ApplicationPath == "/")
				ApplicationPath = "";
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
