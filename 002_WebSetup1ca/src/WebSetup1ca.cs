/*
 * Installer custom action that, after the base install, fills a short HTML "Loading..." page with
 * the PORT and VDIR setup parameters and writes it over Localhost.htm in the DIR folder. The page
 * refreshes after one second to the local web application.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.ComponentModel;

namespace WebSetup1ca
{
	/// <summary>
	/// Marking the class with RunInstaller(true) lets installer tools find and run it.
	/// </summary>
	[RunInstallerAttribute(true)]
	public class WebSetup1ca : System.Configuration.Install.Installer
	{

		public WebSetup1ca()
		{
		}

		public override void Install(IDictionary savedState) 
		{
			base.Install(savedState);

			string localhost_htm_text = "\r\n" +
										"<html>\r\n" +
										"<head>\r\n" +
										"  <title></title>\r\n" +
										"  <meta http-equiv=\"refresh\" content=\"1; url=http://localhost:$PORT$/$VDIR$/\">\r\n" +
										"</head>\r\n" +
										"<body bgcolor=#eaeaea>\r\n" +
										"<br><br><br>\r\n"	+
										"<table border=0 align=center>\r\n"	+
										"<tr><td style=\"font-family:Arial,Verdana;font-size:12px;font-weight:bold;\">Loading...</td></tr>\r\n"	+
										"<tr><td><img src=\"./Images/Loading.gif\" border=0 width=53 height=8></td></tr>\r\n"	+
										"</table>\r\n"	+
										"</body>\r\n" +
										"</html>\r\n" +
										"";
			// DIR is joined directly to the file name, so it must end with a separator, e.g.
			// "C:\App\" gives "C:\App\Localhost.htm".
			string dirs = Context.Parameters["DIR"];			
			string vdir = Context.Parameters["VDIR"];			
			string port = Context.Parameters["PORT"];

			localhost_htm_text = localhost_htm_text.Replace("$PORT$", port);
			localhost_htm_text = localhost_htm_text.Replace("$VDIR$", vdir);

			String file = dirs + "Localhost.htm";
			
			// The page is written only when Localhost.htm already exists; otherwise nothing is
			// created.
			if (System.IO.File.Exists(file)) 
				CreateTextFile(localhost_htm_text, file);
			
		}

		public void CreateTextFile(string Text, string Path) 
		{
			try
			{
				// CreateText truncates an existing file and writes UTF-8 text.
				System.IO.StreamWriter OutputStream = System.IO.File.CreateText(Path);
				OutputStream.Write(Text);
				OutputStream.Close();
			}
			catch 
			{
					
			}
		}

	}
}
