using System;
using System.Reflection.Emit;
using System.Web;
using System.Web.SessionState;

namespace SyleTo.Include.Installation.Common
{
	/// <summary>
	/// Builds the address the print link opens; the markup reads AddressToOpen.
	/// </summary>
	public class UC_PrintVersionLink : System.Web.UI.UserControl
	{
		private string _ApplicationPath="";
		private string _PrintVersionLinkParameter="";
		private string _PrintASPXPath="";

		public string AddressToOpen="";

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

		//PrintASPXPath
		public string PrintASPXPath
		{
			get
			{
				return _PrintASPXPath;
			}
			set
			{
				_PrintASPXPath = value;
			}
		}//PrintASPXPath

		private void Page_Load(object sender, System.EventArgs e)
		{
			//to get ApplicationPath
			if (Main.ApplicationPath == "") 
			{
				Main.Init();
			}

			ApplicationPath = Main.ApplicationPath;
			
			// PrintVersionLinkParameter is appended as is, so callers pass it URL-encoded.
			// Example: ApplicationPath "/Include" gives
			// /Include/Print.aspx?UC=%2fInclude%2fEx%2fUC_TextProp.ascx.
			if (PrintASPXPath =="")
			{
				AddressToOpen = ApplicationPath + "/Print.aspx?UC=" + PrintVersionLinkParameter;
			}	
			else
			{
				AddressToOpen = PrintASPXPath + "?UC=" + PrintVersionLinkParameter;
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
