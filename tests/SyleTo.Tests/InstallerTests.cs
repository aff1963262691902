/*
 * Runs WebSetup1ca.Install the way its host would, each time in a fresh temp folder. When a
 * Localhost.htm is present, its refresh URL must be rewritten with port 8181 and virtual directory
 * Include. When there is none, no file may be created.
 */
using System.Collections;
using System.Configuration.Install;
using System.IO;
using Xunit;

namespace SyleTo.Tests
{
	public class InstallerTests
	{
		// What Windows Installer, the installer's host, does: hands DIR, VDIR and PORT to Install.
		static void Install(string dir)
		{
			var installer = new WebSetup1ca.WebSetup1ca();
			installer.Context = new InstallContext();
			// DIR is passed with a trailing separator, the form the host hands over.
			installer.Context.Parameters["DIR"] = dir + Path.DirectorySeparatorChar;
			installer.Context.Parameters["VDIR"] = "Include";
			installer.Context.Parameters["PORT"] = "8181";
			installer.Install(new Hashtable());
		}

		static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void InstallRewritesLocalhostHtmWithThePortAndVirtualDirectory()
		{
			string dir = NewFolder();
			File.Copy(Path.Combine(SiteServer.RepoRoot, "004_SyleToIncludeInstallation", "src", "Localhost.htm"), Path.Combine(dir, "Localhost.htm"));

			Install(dir);

			Assert.Contains("content=\"1; url=http://localhost:8181/Include/\"", File.ReadAllText(Path.Combine(dir, "Localhost.htm")));
			Directory.Delete(dir, true);
		}

		[Fact]
		public void InstallCreatesNoLocalhostHtmWhereThereIsNone()
		{
			string dir = NewFolder();

			Install(dir);

			// With no Localhost.htm to start from, the folder must still hold no files after
			// Install.
			Assert.Empty(Directory.GetFiles(dir));
			Directory.Delete(dir, true);
		}
	}
}
