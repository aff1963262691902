using System;
using System.Reflection;
using System.Reflection.Emit;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using SyleTo.Include.Installation;

namespace SyleTo.Include.Installation.Common
{
	/// <summary>
	/// Page frame that picks the menus, login box and navigation files by Main.IsProductionServer.
	/// It also exposes script strings for the markup to write out. Any failure in Page_Load goes to
	/// Error.RaiseError, which throws again.
	/// </summary>
	public class UC_Main : System.Web.UI.UserControl
	{
		public System.Web.UI.WebControls.PlaceHolder PH_MainData;
		public System.Web.UI.WebControls.PlaceHolder PH_TopMenu;
		public System.Web.UI.WebControls.PlaceHolder PH_LoggedInfo;
		protected SyleTo.WebControls.GalsaBex nv1;


		//Variables have to be set
		public string NavJS="";
		public string MenuJS="";
		public string SubmitJS="";

		const string MENU_JS = "<script type=\"text/javascript\" src=\"$ApplicationPath$/Scripts/Menu.js\"></script>\r\n";
		const string NAV_JS = "<script type=\"text/javascript\" src=\"$ApplicationPath$/Scripts/Nav.js\"></script>\r\n";
	
		private string _ApplicationPath="";
		private string _NavMainFileName="Nav_Main.xml";
		private string _MainMenuTitle="Main Menu";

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

		//NavMainFileName
		public string NavMainFileName
		{
			get
			{
				return _NavMainFileName;
			}
			set
			{
				_NavMainFileName = value;
			}
		}//NavMainFileName

		//MainMenuTitle
		public string MainMenuTitle
		{
			get
			{
				return _MainMenuTitle;
			}
			set
			{
				_MainMenuTitle = value;
			}
		}//MainMenuTitle

		private void Page_Load(object sender, System.EventArgs e)
		{

			try 
			{

				// Init runs only while the path is empty. At the site root off production the path
				// stays empty, so Init repeats on every request.
				if( Main.ApplicationPath ==""   )
					Main.Init();

				ApplicationPath = Main.ApplicationPath;


				//It is important to call GetPostBackClientEvent on a page where which the component is in, 
				//not in the page in which we are calling it from methods like InstallScriptSource
				Page.GetPostBackClientEvent(this,"");

				//register the install version
					try
					{
						// Writes the version banner as an HTML comment. A failure here must not
						// stop the page, so it is swallowed.
						this.Page.RegisterClientScriptBlock("InstallVer",GetComponentFullName());
					}
					catch{}

				if (Main.IsProductionServer)
				{
					// NavJS uses Main.ApplicationPath, which carries the /Include suffix in
					// production, while MenuJS below uses the bare request path. Example at the
					// site root: /Include/Scripts/Nav.js but /Scripts/Menu.js.
					NavJS = NAV_JS.Replace("$ApplicationPath$",ApplicationPath);

					nv1.ClientScriptSource = SyleTo.WebControls.GalsaBex.ClientScriptSourceValues.ExternalFile;

					//cehck in our own directory {override}
					string strAppPath = "";
					strAppPath = Request.ApplicationPath; //should not be '/APNLib' but '/'
					if( strAppPath == "/" )
						strAppPath = "";

					MenuJS = MENU_JS.Replace("$ApplicationPath$",strAppPath);

					//Call the Menu control
					System.Web.UI.Control UC_TopMenu = LoadControl("~/UC/UC_TopMenu.ascx");
					UC_TopMenu.ID="mm";
					PH_TopMenu.Controls.Add(UC_TopMenu);

					Assembly objAccountAssembly;
					// The assembly and type are loaded by name at run time. A missing assembly,
					// type, Authenticate or IsAuthenticated ends in RaiseError. Authenticate must
					// take no arguments, and IsAuthenticated must return a bool or the cast fails.
					objAccountAssembly = Assembly.Load(@"SyleTo");
					
					// Got the assembly.  Now, get the desired Type (a.k.a. class).
					object objAccount;
					Type objAccountType;
					
					objAccount = objAccountAssembly.CreateInstance("SyleTo.WebSite.Account.Account");
					objAccountType = objAccount.GetType(); //get the Account class type

					//Call the Authenticate method of the "Account" class, to set the 
					//static properties of Authenticated User,
					//meaning, to store the data of logged user, if any
					MethodInfo oMethInfo = objAccountType.GetMethod("Authenticate");
					oMethInfo.Invoke(objAccount, null);

					//find out now if an user is logged in?
					PropertyInfo oPropInfoIsAuthenticated;
					bool blnIsAuthenticatedResultObj;

					oPropInfoIsAuthenticated = objAccountType.GetProperty("IsAuthenticated");
					blnIsAuthenticatedResultObj = (bool)oPropInfoIsAuthenticated.GetValue(objAccount, null);

					if (blnIsAuthenticatedResultObj == true)
					{ 
						//if an user logged in, show his name, email, etc
						System.Web.UI.Control UC_LoggedInfo = LoadControl("~/Account/UC_LoggedInfo.ascx");
						UC_LoggedInfo.ID="LI";
						PH_LoggedInfo.Controls.Add(UC_LoggedInfo);
					}
					else
					{
						System.Web.UI.Control UC_LoggedNoInfo = LoadControl("~/Account/UC_LoggedNoInfo.ascx");
						UC_LoggedNoInfo.ID="LN";
						PH_LoggedInfo.Controls.Add(UC_LoggedNoInfo);
					} //blnIsAuthenticatedResultObj==true
				}//IsProductionServer
				
				if (!Main.IsProductionServer)
				{
					//Showing the UC with ASPX links
					UC_TopLinks TL = (UC_TopLinks)LoadControl(ApplicationPath + "/Common/UC_TopLinks.ascx");
					TL.ID="TL";
					PH_TopMenu.Controls.Add(TL);
					// Keeps the login placeholder from rendering empty off production.
					PH_LoggedInfo.Controls.Add(new LiteralControl("&nbsp;"));
				}//IsProductionServer
				
				SubmitJS = Main.GetSubmitJS();

				// MapPath resolves against the requested page's folder, so pages one level down
				// fall back to the parent's Structures and Skins folders.
				if (Directory.Exists(HttpContext.Current.Request.MapPath("./Structures/")))
				{
					nv1.StructureFileURL = "./Structures/" + NavMainFileName;
				}	
				else
				{
					nv1.StructureFileURL = "../Structures/" + NavMainFileName;
				}
					
					
				if (Directory.Exists(HttpContext.Current.Request.MapPath("./Skins/SideMenu/")))
				{
					nv1.SkinFolderURL = "./Skins/SideMenu/";
				}	
				else
				{
					nv1.SkinFolderURL = "../Skins/SideMenu/";
				}
			}
			catch (System.Exception ex)
			{
				Installation.Error.RaiseError(ex, System.Reflection.MethodBase.GetCurrentMethod(), "");
			}
			
		}//Page_Load

		private string GetComponentFullName()
		{
			string sName = "";
			string sVendor = "";

			Assembly objAssembly = Assembly.GetCallingAssembly();
			AssemblyProductAttribute[] objAssemblyProductAttributes = (AssemblyProductAttribute[])(objAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute),true));
			if ( objAssemblyProductAttributes != null && objAssemblyProductAttributes[0] != null )
			{
				sVendor = ((AssemblyProductAttribute)objAssemblyProductAttributes[0]).Product;
			}

			AssemblyName objAssemblyName = objAssembly.GetName();
			sName = sName + sVendor +
				", Installation package " + objAssemblyName.Version.Major.ToString() + "." + objAssemblyName.Version.Minor.ToString() + "." + objAssemblyName.Version.Build.ToString() + "\r\n";
			sName = sName + "Copyright 2003-" + DateTime.Now.Year.ToString() + " SyleTo. All rights reserved.\r\n";
			sName = sName + "http://www.syleto.example\r\n";
			sName = "\r\n<!--\r\n" + sName + "-->\r\n";

			return sName;
		}//GetComponentFullName


		//SetProperty
		public void Refl_SetProperty(object Component, string PropertyName, string PropertyValue)
		{
			try
			{
				// PropertyName must name a public property that accepts a string. Otherwise
				// GetProperty returns null or SetValue fails, and RaiseError throws.
				Type t = Component.GetType();
				PropertyInfo PropInfo = t.GetProperty(PropertyName);
				PropInfo.SetValue(Component, PropertyValue, null);
			}
			catch (System.Exception ex)
			{
				Installation.Error.RaiseError(ex, System.Reflection.MethodBase.GetCurrentMethod(), "");
			}
		}//SetProperty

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
