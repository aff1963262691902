using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using SyleTo.Include.Installation;

namespace SolbeRa
{
	/// <summary>
	/// Summary description for Global.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// ASP.NET may create several instances of this class, so this constructor can run more
		/// than once per application.
		/// </summary>
		public Global()
		{
			InitializeComponent();
		}	

		/// <summary>
		/// Nothing is set up at start; pages call Main.Init themselves when Main.ApplicationPath is
		/// empty.
		/// </summary>
		protected void Application_Start(Object sender, EventArgs e)
        {
        }
 
        protected void Session_Start(Object sender, EventArgs e)
        {
        }

        protected void Application_BeginRequest(Object sender, EventArgs e)
        {
        }

        protected void Application_EndRequest(Object sender, EventArgs e)
        {
        }

        protected void Application_AuthenticateRequest(Object sender, EventArgs e)
        {
        }

        protected void Application_Error(Object sender, EventArgs e)
        {
        }

        protected void Session_End(Object sender, EventArgs e)
        {
        }

		protected void Application_End(Object sender, EventArgs e)
		{
		}
			
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}
	}
}
