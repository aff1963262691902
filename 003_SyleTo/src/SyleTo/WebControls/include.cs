/*
 * A web control that writes either its Text or content fetched from IncludeFileURL. The URL is
 * fetched over HTTP(S) with a timeout, or read from a file mapped from the request path. The
 * output is prefixed with an HTML comment carrying the product name and version. A failed fetch is
 * recorded as message "ER:0001" in a MessageCollection. Once any message exists, or in a designer,
 * the output is replaced by a gray box showing the product name and the messages.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SyleTo;

namespace SyleTo.WebControls
{
	[ DefaultProperty( "IncludeFileUrl" )
	,ToolboxData( "<{0}:ValreVo runat=server></{0}:ValreVo>" ) ]
	public class ValreVo : System.Web.UI.WebControls.WebControl
	{
		const string	Settings		= "ValreVo (Settings)";
		const string	def_Text		= "";
		const int		def_RequestURLTimeout = 2000;
		const string	def_IncludeFileURL = "";

		Resource		myResource;
		MessageCollection myMessagesHeap;

		// --- Attributes's values
		string _Text			= def_Text;
		int _RequestURLTimeout	= def_RequestURLTimeout;
		string _IncludeFileURL	= def_IncludeFileURL;

		public ValreVo()
		{
			myResource = new Resource();
			myResource.DefaultNamespace = "SyleTo.WebControls";
			myMessagesHeap = new MessageCollection();
		}

		[Description("Output text that is displayed directly."),
		Category(Settings),
		DefaultValue(def_Text)]
		public string Text
		{
			get { return _Text;	}
			set { _Text = value; } // Store the value
		}

		[Description("Request URL Timeout in milliseconds (20-200000)."),
		Category(Settings),
		DefaultValue(def_RequestURLTimeout)]
		public int RequestURLTimeout
		{
			get { return _RequestURLTimeout;	}
			set 
			{ 
				// Clamps to 20–200000 ms, so 5 becomes 20 and 500000 becomes 200000.
				int timeout = def_RequestURLTimeout;
				try 
				{
					timeout	= value;
					if ( timeout < 20 )  timeout = 20;
					if ( timeout > 200000 ) timeout = 200000;
				}
				catch {}
				_RequestURLTimeout = timeout;
			} 
		}


		[Description("Include File URL."),
		Category(Settings),
		DefaultValue(def_IncludeFileURL),
		Editor(typeof(System.Web.UI.Design.XmlUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string IncludeFileURL
		{
			get { return _IncludeFileURL;	}
			set { _IncludeFileURL = value;	}
		}

		public string Render()
		{
			// Returns the same markup as the Render override, for callers outside the page
			// rendering pipeline.
			string sb = GetResult();
			return sb;
		}

		protected override void Render(HtmlTextWriter output)
		{
			string sb = GetResult();
			output.Write(sb);
		}

		private string GetResult()
		{
			string result = "";
			if ( InDesignMode() )
			{
				result = GetComponentExterior();
			} 
			else 
			{
				// Text takes precedence, so IncludeFileURL is fetched only when Text is empty.
				if ( Text != "" ) 
				{
					result = Text;
				} 
				else if ( IncludeFileURL != "" )
				{
					try 
					{
						result = GetTextFileFromURL(IncludeFileURL);
					}
					catch
					{
						// The URL is passed as the parameter that replaces "%%" in the message
						// text.
						myMessagesHeap.Add("ER:0001", IncludeFileURL);
					}
				}

				// The message collection is never cleared, so an error from an earlier render also
				// replaces later output for this instance.
				if ( (myMessagesHeap.Count>0) ) 
					result = GetComponentExterior();
			}

			return GetSourceComment() + result;
		}

		public void Reset() 
		{
			Text=""; // Clear the value
			IncludeFileURL="";
		}

		public void AddTextFromURL(string URL) 
		{
			try 
			{
				// A failed fetch leaves Text unchanged.
				Text += GetTextFileFromURL(URL);
			} // Store the appended value
			catch {}
		}

		private string GetTextFileFromURL(string FileURL) 
		{
			string		Result = "";
			Stream		s = null;

			if ( ( FileURL.ToLower().IndexOf("http://") == 0 ) || ( FileURL.ToLower().IndexOf("https://") == 0 ) )
			{
				HttpWebRequest myHttpRequest = (HttpWebRequest)WebRequest.Create(FileURL);
				myHttpRequest.UserAgent="Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.0; .NET CLR 1.0.3705; .NET CLR 1.1.4322)"; 
				myHttpRequest.Timeout=RequestURLTimeout;

				ICertificatePolicy oldPolicy = null;
				// For https, the process-wide certificate policy is switched to TrustCertPolicy
				// while the response is obtained, and the saved policy is put back afterwards.
				if ( FileURL.ToLower().IndexOf("https://") == 0 )
				{
					oldPolicy = System.Net.ServicePointManager.CertificatePolicy;
					System.Net.ServicePointManager.CertificatePolicy = new TrustCertPolicy();
				}

				HttpWebResponse myHttpResponse = (HttpWebResponse)myHttpRequest.GetResponse();
				s = myHttpResponse.GetResponseStream();

				if ( FileURL.ToLower().IndexOf("https://") == 0 )
				{
					System.Net.ServicePointManager.CertificatePolicy = oldPolicy;
				}
				
				StreamReader stmReader = new StreamReader ( s );
				Result = stmReader.ReadToEnd();
				stmReader.Close();
				return Result;
			}

			Result = ReadFromTextFile(HttpContext.Current.Request.MapPath(FileURL));

			return Result;
		}

		private string ReadFromTextFile(string FileWithPath)
		{
			string	Result = "";
			// A missing file yields "" instead of throwing, so no "ER:0001" message is recorded
			// for it.
			if ( !File.Exists(FileWithPath) ) return Result;

			FileStream fs =	new FileStream(FileWithPath, FileMode.Open, FileAccess.Read, FileShare.Read);
			StreamReader sr = new StreamReader(fs);

			Result = sr.ReadToEnd();

			sr.Close();
			fs.Close();

			return Result;
		}

		private string GetComponentExterior()
		{
			string ExteriorComponent = GetComponentFullName();
			ExteriorComponent += "<br>";;
			ExteriorComponent += myMessagesHeap.GetAll(); 

			ExteriorComponent = "<table cellspacing=\"2\" style=\"FONT-FAMILY:Tahoma,Verdana; FONT-SIZE:11px; background-color:#DDDDDD; border:solid 1px; border-left-color:#efefef; border-top-color:#efefef; border-right-color:gray; border-bottom-color:gray;\"><tr><td>" + ExteriorComponent + "</td></tr></table>";

			return ExteriorComponent;
		}

		private string GetComponentFullName()
		{
			string ExteriorComponent = "";
			// Uses the product attribute and version of the calling assembly, formatted as
			// Major.Minor (Build), for example "1.2 (345)".
			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetCallingAssembly();

			Object[] myAttrs;
			myAttrs = myAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), true); 
			if (myAttrs != null)
				if (myAttrs[0] != null) 
					ExteriorComponent += "<b>" + ((System.Reflection.AssemblyProductAttribute)(myAttrs[0])).Product + "</b> "; 
			AssemblyName an = myAssembly.GetName();
			ExteriorComponent += "<font color=\"Gray\">" + an.Version.Major.ToString() + "." + an.Version.Minor.ToString() + " (" + an.Version.Build.ToString() + ")</font>";

			return ExteriorComponent;
		}

		private string GetSourceComment() 
		{
			string result = GetComponentFullName()+"\r\n";
			// Strips the HTML tags from the name so it reads as plain text inside the HTML
			// comment.
			result = Regex.Replace(result, "<[^>]*>", "");
			result += "Copyright 2003-" + System.DateTime.Now.Year.ToString() + " SyleTo. All rights reserved.\r\n";
			result += "http://www.componentvendor.example\r\n";
			result = "\r\n<!--\r\n" + result + "-->\r\n";

			return result;
		}

		private bool InDesignMode()
		{
			bool result = false;

			// Outside a designer host Site is null, which counts as not being in design mode.
			if ( Site != null )
			{
				result = Site.DesignMode;
			}

			return result;
		}
	}

	// ----- TrustCertPolicy implements the ICertificatePolicy for 
	// ----- checking Server Authentication
	public class TrustCertPolicy : ICertificatePolicy
	{
		public TrustCertPolicy(){}
		public bool CheckValidationResult(ServicePoint sp, System.Security.Cryptography.X509Certificates.X509Certificate certificate, WebRequest request, int problem)
		{
			// Accepts the certificate only when the reported problem code is 0.
			return problem == 0;
		}
	}
}
