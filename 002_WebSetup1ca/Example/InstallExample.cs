// Does the part of the installer's host (Windows Installer): hands DIR, VDIR and PORT to Install.
// Usage: mono InstallExample.exe DIR VDIR PORT    (DIR ends with a path separator)
using System.Collections;
using System.Configuration.Install;

class InstallExample
{
	static void Main(string[] args)
	{
		var installer = new WebSetup1ca.WebSetup1ca();
		installer.Context = new InstallContext();
		installer.Context.Parameters["DIR"] = args[0];
		installer.Context.Parameters["VDIR"] = args[1];
		installer.Context.Parameters["PORT"] = args[2];
		installer.Install(new Hashtable());
	}
}
