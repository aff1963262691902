using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Drawing;

namespace SyleTo.WebControls.Common
{
	/// <summary>
	/// This class will allow you to load embedded and non-embedded Images and Txt files
	/// </summary>
	public class Resource
	{
		//resource name to load
		private string _ResourceName = "";
		//relative folder of where resources are kept
		private string _ResourceFolder = "";
		//relative path to where embedded resource is located
		private string _ResourcePath = "";
		//name space to extend relative name path
		private string _DefaultNamespace = "";

		/// <summary>
		/// Namespace to resources. Used for pulling data from an embedded resource.
		/// </summary>
		public string DefaultNamespace
		{
			get { return this._DefaultNamespace; }
			set
			{
				string NameSpaceValue = value;

				if (NameSpaceValue.Length == 0)
				{
					return;
				}

				this._DefaultNamespace = NameSpaceValue;
			}
		}

		/// <summary>
		/// Name of Resource
		/// </summary>
		public string ResourceName
		{
			get { return this._ResourceName; }
			set
			{
				// Trim throws on null, so ResourceName must not be null.
				string resourceName = value;
				//trim any leading or trailing white space
				resourceName = resourceName.Trim();

				// This is stored before the folder is computed because GetResourceFolder reads
				// ResourceName. Worked: "logo.gif" gives the embedded prefix Resources.Images. and
				// the file path of the assembly directory plus \Resources\Images\logo.gif.
				this._ResourceName = resourceName;

				//go get the correct folder where resource location is
				this._ResourceFolder = this.GetResourceFolder() + "\\";

				//Will get the relative path for embedded resources
				this._ResourcePath = this._ResourceFolder.Replace("\\", ".");

				//Get the correct folder string to get resource from the current assembly folder
				this._ResourceFolder = this.ApplPath() + "\\" + this._ResourceFolder;

			}
		}

		/// <summary>
		/// holds folder where resource should be located.
		/// </summary>
		public string ResourceFolder
		{
			// The assembly directory is fixed here when the name is set, while ResourcePath adds
			// the namespace each time it is read.
			get { return this._ResourceFolder; }
		}

		/// <summary>
		/// Path to where the embedded resource file is located
		/// </summary>
		public string ResourcePath
		{
			get
			{
				string ReturnResource = this._ResourcePath;

				//Check to see if there is a namespace
				if (DefaultNamespace.Length > 0)
				{
					//Only add the dot (".") namespace exists
					ReturnResource = DefaultNamespace + "." + ReturnResource;
				}

				return ReturnResource;
			}
		}

		/// <summary>
		/// Returns an image object to the calling code
		/// </summary>
		/// <returns>Image object of requested resource</returns>
		public Image GetImgResource()
		{
			Image ImageReturned = null;
			Assembly myAssembly = Assembly.GetAssembly(this.GetType());

			//Check for a valid resource name
			if (this._ResourceName.Length == 0)
			{
				return null;
			}

			try
			{
				//Load Image from Embedded Resource
				Stream ImageStream = myAssembly.GetManifestResourceStream(ResourcePath + this._ResourceName);
				// GDI+ needs an image's stream to stay open for the image's lifetime. The bytes
				// are copied into a MemoryStream that stays open, so the resource stream can be
				// closed.
				ImageReturned = Image.FromStream(new MemoryStream(new BinaryReader(ImageStream).ReadBytes((int)ImageStream.Length)));
				ImageStream.Close();
			}
			catch
			{
				//Load Image from File
				ImageReturned = this.ReadFromImgFile(ResourceFolder + this._ResourceName);
			}

			// Null when neither an embedded resource nor a readable file exists.
			return ImageReturned;
		}

		/// <summary>
		/// Gets a string representation of the resource
		/// </summary>
		/// <returns>String representation of the file</returns>
		public string GetTxtResource()
		{
			string ReturnString = "";
			Assembly myAssembly = Assembly.GetAssembly(this.GetType());

			//Check for a valid resource name
			if (this._ResourceName.Length == 0)
			{
				return "";
			}

			// GetManifestResourceStream returns null for an unknown name, which makes the reader
			// throw and sends control to the file fallback. A missing file gives "".
			try
			{
				//Try to load embedded resource; if not found, load from Resource File Directory
				Stream ImageStream = myAssembly.GetManifestResourceStream(ResourcePath + this._ResourceName);
				ReturnString = new StreamReader(ImageStream).ReadToEnd();
				ImageStream.Close();
			}
			catch
			{
				//Get Text from Physical File
				ReturnString = this.ReadFromTextFile(ResourceFolder + this._ResourceName);
			}

			return ReturnString;
		}


		/// <summary>
		/// Passed in a sting containg the contents of a file will create the text file relative to the resource folder
		/// </summary>
		/// <param name="Text">Text to be created in file</param>
		/// <param name="Path">relative path to where the file will be created</param>
		private void CreateTextFile(string Text, string Path)
		{
		    try
		    {
		        StreamWriter s = File.CreateText(Path);
		        s.WriteLine(Text);
		        s.Close();
		    }
		    catch
		    {
		        // Eat the null file
		    }
		}

		/// <summary>
		/// Will open the specified text file and return a string represenation of the file
		/// If not file is found an empty string is returned
		/// </summary>
		/// <param name="FileWithPath">path to where the file can be found</param>
		/// <returns>A text representation of the file</returns>
		private string ReadFromTextFile(string FileWithPath)
		{
			string ReturnString = "";

			try
			{
				//If the file exists load the data fromt the text file into a filestream and then return the text to the calling method
				FileStream f = new FileStream(FileWithPath, FileMode.Open, FileAccess.Read, FileShare.Read);
				StreamReader s = new StreamReader(f);
				ReturnString = s.ReadToEnd();
				s.Close();
				f.Close();
			}
			catch
			{
				// Eat the null file
			}
			return ReturnString;
		}

		/// <summary>
		/// Reads Image from local file
		/// </summary>
		/// <param name="FileWithPath">path to where the file can be found</param>
		/// <returns>An image from the file, if file not found it returns empty image</returns>
		private Image ReadFromImgFile(string FileWithPath)
		{
			Image ImageReturned =null;
			try
			{
				//If the file exists load the data fromt the text file into a filestream and then return the text to the calling method
				FileStream f = new FileStream(FileWithPath, FileMode.Open, FileAccess.Read);
				ImageReturned = Image.FromStream(new MemoryStream(new BinaryReader(f).ReadBytes((int)f.Length)));
				f.Close();
			}
			catch
			{
				// Eat the null file
			}
			return ImageReturned;
		}
	
		/// <summary>
		/// Will return a string represenation of the current assembly directory
		/// </summary>
		/// <returns>Current Assembly directory</returns>
		private string ApplPath()
		{
			string returnPath = "";
			try
			{
				// Drops the first six characters of the directory name built from the CodeBase
				// URI. If GetDirectoryName fails the result is empty; if only Substring fails, the
				// unstripped name is returned.
				returnPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase);
				returnPath = returnPath.Substring(6);
			}
			catch
			{
				//Did not return a valid path, hopefully resource exists locally
			}
			return returnPath;
		}

		/// <summary>
		/// Based on the type of file returns the typically folder path for tyope of resource being passed in
		/// </summary>
		/// <returns>Get the relative folder location for resoruce</returns>
		private string GetResourceFolder()
		{
			string ReturnResource="";
			const string Folder1="Resources";
			string Folder2 = Folder1;
			string Folder3="Images";

			// No dot gives 0 and keeps the default folder, and a trailing dot yields an empty
			// extension. Matching is case-sensitive, so "LOGO.GIF" resolves to Resources, not
			// Resources\Images.
			int LastDotPosition = this.ResourceName.LastIndexOf(".")+1;
			if (LastDotPosition > 0)
			{
				//Resource had an extension so lets use it to determin the folder
				try
				{
					ReturnResource = this.ResourceName.Substring(LastDotPosition);
				}
				catch
				{
					//didn't find last dot
				}

			}

			switch (ReturnResource)
			{
				// Handle all valid image extensions
				case "gif":
					Folder2 = Folder2 + "\\" + Folder3;
					break;
				case "jpg":
					Folder2 = Folder2 + "\\" + Folder3;
					break;
				case "jpeg":
					Folder2 = Folder2 + "\\" + Folder3;
					break;
				case "png":
					Folder2 = Folder2 + "\\" + Folder3;
					break;
				case "bmp":
					Folder2 = Folder2 + "\\" + Folder3;
					break;
			}
			return Folder2;
		}

		/// <summary>
		/// Returns an Byte array object to the calling code
		/// </summary>
		/// <returns>Byte array of resource requested</returns>
		public byte[] GetImgBytesArrayResource()
		{
			Assembly myAssembly = Assembly.GetAssembly(this.GetType());
			Stream ImageStream = null;
			Byte[] ImageAsBinaryBuffer = null;

			//Check for a valid resource name
			if (this._ResourceName.Length == 0)
			{
				return null;
			}

			// This reads embedded resources only, with no file fallback, so a missing resource
			// returns null.
			try
			{
				//Load Image from Embedded Resource
				ImageStream = myAssembly.GetManifestResourceStream(this.ResourcePath + this._ResourceName);

				//Return resource as a byte array
				ImageAsBinaryBuffer = new Byte[ImageStream.Length];
				ImageStream.Read(ImageAsBinaryBuffer, 0, (int)ImageStream.Length);
				ImageStream.Close();
			}
			catch
			{
				//Make sure clean up any connections
				try
				{
					ImageStream.Close();
				}
				catch
				{
					//stream was not initialized
				}
			}

			return ImageAsBinaryBuffer;
		}
	}
}
