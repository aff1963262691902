/*
 * Test fixtures that each run a site through start.sh in a bash child process and wait for its
 * Site started line. They then offer Get and Post against its base URL until Dispose stops it.
 * InstallationSite starts the default site and ProductionSite passes --production. TestSite first
 * copies tests/site plus the installation site's bin into a fresh temp folder and passes that as
 * --root.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SyleTo.Tests
{
	/// <summary>
	/// Starts a site with the README's start command on a free loopback port and stops it on Dispose.
	/// </summary>
	public class SiteServer : IDisposable
	{
		public static readonly string RepoRoot = FindRepoRoot();
		public readonly string BaseUrl;
		readonly Process process;

		public SiteServer(string arguments)
		{
			// FreePort binds loopback port 0 so the system picks an unused port, then releases it
			// for the site to take.
			int port = FreePort();
			BaseUrl = "http://127.0.0.1:" + port;
			process = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(RepoRoot, "start.sh") + "\" --port " + port + " " + arguments)
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
			});
			string line;
			// Reads the script's output until a line starts with Site started; if output ends
			// first, line is null and the constructor throws.
			while ((line = process.StandardOutput.ReadLine()) != null && !line.StartsWith("Site started"))
			{
			}
			if (line == null)
				throw new InvalidOperationException("the site did not start");
		}

		public string Get(string path)
		{
			using (var client = new WebClient())
				return client.DownloadString(BaseUrl + path);
		}

		public string Post(string path, NameValueCollection fields)
		{
			using (var client = new WebClient())
				return Encoding.UTF8.GetString(client.UploadValues(BaseUrl + path, fields));
		}

		public void Dispose()
		{
			// Sends SIGTERM to the bash process through kill, then waits up to 30 seconds for it
			// to exit.
			Process.Start("kill", "-TERM " + process.Id).WaitForExit();
			process.WaitForExit(30000);
		}

		static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		static string FindRepoRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the test binaries' folder until a folder holds start.sh; that folder
			// is taken as the repository root.
			while (!File.Exists(Path.Combine(dir, "start.sh")))
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			return dir;
		}
	}

	/// <summary>The installation site as the README starts it.</summary>
	public class InstallationSite : SiteServer
	{
		public InstallationSite() : base("") { }
	}
}

namespace SyleTo.Tests
{
	/// <summary>The pages under tests/site, with the site's assemblies in their bin.</summary>
	public class TestSite : SiteServer
	{
		public TestSite() : base("--root \"" + Layout() + "\"") { }

		static string Layout()
		{
			string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
			Copy(System.IO.Path.Combine(RepoRoot, "tests", "site"), root);
			Copy(System.IO.Path.Combine(RepoRoot, "004_SyleToIncludeInstallation", "src", "bin"), System.IO.Path.Combine(root, "bin"));
			return root;
		}

		static void Copy(string from, string to)
		{
			System.IO.Directory.CreateDirectory(to);
			// Copies files, then recurses into each subfolder, so the whole tree is rebuilt under
			// the target.
			foreach (string file in System.IO.Directory.GetFiles(from))
				System.IO.File.Copy(file, System.IO.Path.Combine(to, System.IO.Path.GetFileName(file)));
			foreach (string dir in System.IO.Directory.GetDirectories(from))
				Copy(dir, System.IO.Path.Combine(to, System.IO.Path.GetFileName(dir)));
		}
	}
}
