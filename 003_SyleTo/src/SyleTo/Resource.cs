/*
 * Loads a named text or image resource from this assembly's manifest and, if that fails, from a
 * disk file under the assembly's folder. Setting ResourceName derives both locations from the file
 * extension. Images go under Resources\Images and everything else under Resources, stored as a
 * dotted manifest prefix and a disk folder. DefaultNamespace is read lazily in ResourcePath, so it
 * may be set before or after ResourceName.
 */
using System;
using System.Drawing;
using System.IO;
using System.Web;
using System.Reflection;

namespace SyleTo
{
	public class Resource
	{
		private string		_ResourceName	= "";
		private string		_ResourceFolder = "";
		private string		_ResourcePath	= "";
		private string		_DefaultNamespace = "";

		public string DefaultNamespace
		{ 
			get 
			{
				return _DefaultNamespace;
			}
			set 
			{
				string Value = value;
				if ( Value.Length == 0 ) return;
				_DefaultNamespace = Value;
			} 
		}

		public string ResourceName 
		{ 
			get 
			{
				return _ResourceName;
			}
			set 
			{
				string Value = value;
				Value = Value.Trim();

				_ResourceName = Value;
				// For example, "Messages.xml" gives "Resources\" here, the manifest prefix
				// "Resources." and the disk folder "<assembly folder>\Resources\".
				_ResourceFolder = GetResourceFolder() + @"\";
				// Turning backslashes into dots converts the folder into the manifest-name form,
				// so "Resources\Images\" becomes "Resources.Images.".
				_ResourcePath = _ResourceFolder.Replace(@"\", ".");
				_ResourceFolder = ApplPath() + @"\" + _ResourceFolder;
			} 
		}

		public string ResourceFolder 
		{ 
			get 
			{
				return _ResourceFolder;
			}
		}
		public string ResourcePath 
		{ 
			get 
			{
				string Result = _ResourcePath;
				// Gives the full manifest name, for example
				// SyleTo.WebControls.Resources.Messages.xml.
				if ( DefaultNamespace.Length > 0 )
				{
					Result = DefaultNamespace + "." + Result;
				}
				return Result;
			}
		}
		
		public Image GetImgResource() 
		{
			Image				Result = null;
			Assembly			assembly = Assembly.GetAssembly(GetType());
		
			if (_ResourceName.Length == 0) return null;

			try 
			{
				// An unknown manifest name returns a null stream, so reading it throws and control
				// falls to the disk copy.
				Stream s = assembly.GetManifestResourceStream(ResourcePath + _ResourceName);
				Result = Image.FromStream(new MemoryStream(new BinaryReader(s).ReadBytes((int)s.Length)));
				s.Close();
			}
			catch 
			{
				// If the file is also missing or unreadable, the helper swallows the error and the
				// result is null.
				Result = ReadFromImgFile(ResourceFolder + _ResourceName);
			}

			return Result;
		}

		public string GetTxtResource() 
		{
			string	Result = "";
			Assembly assembly = Assembly.GetAssembly(GetType());
		
			if (_ResourceName.Length == 0) return "";

			try 
			{
				Stream s = assembly.GetManifestResourceStream(ResourcePath + _ResourceName);
				Result = new StreamReader ( s ).ReadToEnd();
				s.Close();
			}
			catch 
			{
				// The disk fallback returns "" when the file cannot be read.
				Result = ReadFromTextFile(ResourceFolder + _ResourceName);
			}

			return Result;
		}

		private void CreateTextFile(string Text, string Path)
		{
			try 
			{
				StreamWriter sw = File.CreateText(Path);
				sw.WriteLine(Text);
				sw.Close();
			}
			catch {}
		}

		private string ReadFromTextFile(string FileWithPath)
		{
			string result = "";

			try 
			{
				FileStream fs =	new FileStream(FileWithPath, FileMode.Open, FileAccess.Read, FileShare.Read);
				StreamReader sr = new StreamReader(fs);

				result = sr.ReadToEnd();

				sr.Close();
				fs.Close();
			}
			catch {}

			return result;
		}

		private Image ReadFromImgFile(string FileWithPath)
		{
			Image result = null;
		
			try 
			{
				FileStream fs =	new FileStream(FileWithPath, FileMode.Open, FileAccess.Read);
				result = Image.FromStream(new MemoryStream(new BinaryReader(fs).ReadBytes((int)fs.Length)));

				fs.Close();
			}
			catch {}

			return result;
		}

		private string ApplPath()
		{
			string	Result = "";
			try 
			{
				// CodeBase is a file URI, and Substring(6) drops the scheme prefix that remains
				// after GetDirectoryName, leaving a plain directory path.
				Result = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase);
				Result = Result.Substring(6);
			}
			catch {}
			return  Result;
		}

		private string GetResourceFolder()
		{
			string	Result	= "";
			int		idx;
			string	Folder	= "Resources";
			string	A		= Folder;
			string	B		= "Images";

			// With no dot, idx becomes 0 and the extension stays "", so the default Resources
			// folder is used.
			idx = ResourceName.LastIndexOf(".") + 1;
			if ( idx > 0 ) 
			{
				try 
				{
					Result = ResourceName.Substring(idx);
				} 
				catch {}
			}

			// The match is case-sensitive, so "logo.PNG" is looked for under Resources rather than
			// Resources\Images.
			switch( Result )
			{
				case "gif" :
					A = A + @"\" + B;
					break;
				case "jpg" :
					A = A + @"\" + B;
					break;
				case "jpeg" :
					A = A + @"\" + B;
					break;
				case "png" :
					A = A + @"\" + B;
					break;
				case "bmp" :
					A = A + @"\" + B;
					break;
			}

			return A;
		}

		public byte[] GetImgBytesArrayResource() 
		{
			Assembly			assembly = Assembly.GetAssembly(GetType());
			Stream				s = null;
			byte[]				ByteArray = null;
		
			if (_ResourceName.Length == 0) return null;

			try 
			{
				s = assembly.GetManifestResourceStream(ResourcePath + _ResourceName);
				// Reads the whole stream with one Read call. A missing resource makes s null, so
				// the method returns null.
				ByteArray = new byte[s.Length];
				s.Read(ByteArray, 0, (int)s.Length);
				s.Close();
			}
			catch 
			{
				try 
				{
					s.Close();
				} 
				catch {}
			}

			return ByteArray;
		}
	}
}
