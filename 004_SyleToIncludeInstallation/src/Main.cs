using System;
using System.Web;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;

namespace SyleTo.Include.Installation//.Main
{
	//Main is used to keep variables like ApplicationPath 
	public class Main
	{
		/// <summary>
		/// Static, so one value is shared by all requests of the application.
		/// </summary>
		private static string _ApplicationPath = "";
		private static bool _IsProductionServer = false;

		public Main()
		{
		}

		//ApplicationPath
		//if IIS application's virtual root is "/Include"
		//Relative to the application's root, 
		//if the virtual root (or root) is "/", the ApplicationPath will ==""
		public static string ApplicationPath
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

		//IsProductionServer
		public static bool IsProductionServer
		{
			get
			{
				return _IsProductionServer;
			}
			set
			{
				_IsProductionServer = value;
			}
		}//IsProductionServer

		//Init: is a 'constructor' method, usually executed from ASPX (most upper) pages
		//		Initializes some properties used in the App.
		//		For the moment they are:
		//			_ApplicationPath
		public static void Init()
		{

			string strAppPath = HttpContext.Current.Request.ApplicationPath;
			if( strAppPath == "/")
				strAppPath = "";

			// Must run before the suffix below, since the suffix depends on the flag. Example: the
			// site root in production gives "/Include", while "/Site" off production stays
			// "/Site".
			DefineTheServer();

			if ( IsProductionServer) 
			{
				strAppPath = strAppPath + "/Include";
			}

			ApplicationPath = strAppPath;

		} //Init

		//DefineTheServer
		public static void DefineTheServer()
		{

			string sPath = "";
			string sProductionStatus = "";

			try 
			{
				sPath = GetBinPath();

				sProductionStatus = ReadFromTextFile(sPath + "/Production.txt");
				// A missing or unreadable file yields an empty string and leaves the flag
				// unchanged. Text that Boolean.Parse rejects is swallowed the same way.
				if (sProductionStatus != "")
				{
					IsProductionServer = System.Boolean.Parse(sProductionStatus);
				}

			} 
			catch
			{
				//do nothing;
			}

		}//DefineTheServer

		//GetBinPath
		private static string GetBinPath()
		{
			string sPath = "";
			string sPathBin = "";
			byte iLoopCounter = 0;
			string sInstallationDLL = "";
			
			// Drops the six-character scheme prefix that GetDirectoryName leaves on the code base
			// URI. Returns an empty string when no folder is found.
			try
			{
				//Portable, no registry,  path
				sPathBin = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Substring(6);

				//try - remove the 'file:\\' , can't work if remote installation used, beacuase of file:\\\
				if (Directory.Exists(sPathBin))
				{
					sPath = sPathBin;
					return sPath;
				}

				//try - the \\, for shared hosting
				sPathBin = "\\\\" + sPathBin;
				if (Directory.Exists(sPathBin))
				{
					sPath = sPathBin;
					return sPath;
				}

				sPathBin = HttpContext.Current.Request.MapPath(".");
				sInstallationDLL = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ".dll";
				
				// Walks up from the requested page's folder, at most 100 levels, to a bin folder
				// that holds this assembly's DLL. Running out of backslashes throws and ends in
				// the catch.
				do
				{
					if (Directory.Exists(sPathBin + "\\bin") && File.Exists(sPathBin + "\\bin\\" + sInstallationDLL))
					{
						sPath = sPathBin + "\\bin";
						break;
					}
					else
					{
						sPathBin = sPathBin.Substring(0, sPathBin.LastIndexOf("\\"));
					}
					iLoopCounter++;
				}while(iLoopCounter < 100);
			}
			catch
			{
				//do nothing;
			}
			
			return sPath;

		}//GetBinPath

		//ReadFromTextFile
		public static string ReadFromTextFile(string FileWithPath) 
		{

			string FileContents = "";

			// Any failure, a missing file included, returns an empty string.
			try
			{
				// Create an instance of StreamReader to read from a file.
				FileStream fs = new FileStream(FileWithPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
				StreamReader sr = new StreamReader(fs);

				// Read the stream to a string.
				FileContents = sr.ReadToEnd();

				// Close the StreamReader object.
				sr.Close();
				fs.Close();
			}
			catch 
			{
			}

			return FileContents;

		}//ReadFromTextFile

		public static string GetSubmitJS()
		{
			string submitJS = @"
<script type=""text/javascript"">
<!--
var AppPath='';try{AppPath='$ApplicationPath$'}catch(e){}
function Page(ItemID,target){
	try{
		if(ItemID.length>3){
			var act='';
			var anc='';
			if(ItemID.indexOf('http://')==0){
				var x;
				x=open(ItemID,target);
				return;
			}

			if(ItemID.indexOf('ST_')==0){//Style from the Styles Library
				act=AppPath+'/Ex/StylesLibrary.aspx?ST='+ItemID.substring(3,ItemID.length);
			}
			else{//another page
				act=AppPath+'/'+ItemID.replace('_','/');
				if(act.lastIndexOf('#')>-1){
					anc=act.substring(act.lastIndexOf('#'),act.length);
					act=act.substring(0,act.lastIndexOf('#'))+'.aspx'+anc;
				}
				else{
					act=AppPath+'/'+ItemID.replace('_','/')+'.aspx';
				}
			}

			document.forms[0].action = act;
			document.forms[0].__VIEWSTATE.name = 'NOVIEWSTATE';
			__doPostBack(document.forms[0].id,null);
		}
	}catch(e){}
}

function Nav(ComponentID,ItemID){
	Page(ItemID);
}
// -->
</script>";
			submitJS = submitJS.Replace("$ApplicationPath$", ApplicationPath);
			return submitJS;
		}
	}//class Main
}
