using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Security.Cryptography;

namespace SyleTo.WebControls.Common
{
	/// <summary>
	/// CharEncoder class handles Encoding and Decoding strings, text and resource files
	/// </summary>
	public partial class CharEncoder
	{
		//declare an instance of the Symmetric algorithm
		private SymmetricAlgorithm myCharStorage;
		// private string to hold resource file directory path
		private string _ResourceFileDir;
		private string _ResourceFileName ;
		//declare an instance of a resource helper object
		private Resource _Resource;
		//private variable to hold license key from the license file
		private string _DecodingString;
		//private variable to hold string of the value used to calculate and encode and decode
		private string _Key ;
		//private variable to hold value of whether the file was encoded or if the Plain Text file was used
		private bool _IsCharEncoded=true;
		//public variable to temporary save the status for each stage of the processing.
		//1 - No error; 2 - No ResourceFileName passed; 3 - The license-file not found; 4 - Broken license-file structure;
		//5 - No License was found in the license-file; 
		//6 - Resource is going to be read with the Decode Password for free part
		//7 - No DecodeText
		//8 - wrong DecodeText
		private byte _Status = 1;
		//declare an encoding/decoding vector
		private string Vector="ajcdr634298wjvnw628rwejfw2w";

		/// <summary>
		/// Constructor - initializes instance of the SymmetricAlgorithm to TripleDECryptography service provider
		/// </summary>
		public CharEncoder()
		{
            //Initialize the encoding/decoding provider
            myCharStorage = new TripleDESCryptoServiceProvider();
		}

		/// <summary>
		/// property for Resource File Directory
		/// </summary>
		public string ResourceFileDir
		{
			get { return this._ResourceFileDir; }
			set { this._ResourceFileDir = value; }
		}

		/// <summary>
		/// property for Resource Encoded resource file name
		/// </summary>
		public string ResourceFileName
		{
			get { return this._ResourceFileName; }
			set { this._ResourceFileName = value; }
		}

		/// <summary>
		/// property for Resource object
		/// </summary>
		public Resource Resource
		{
			get { return this._Resource; }
			set { this._Resource = value; }
		}

		/// <summary>
		/// property to find Encode status
		/// </summary>
		public bool IsCharEncoded
		{
			get { return this._IsCharEncoded; }
			set { this._IsCharEncoded = value; }
		}

		/// <summary>
		/// property to find Status
		/// </summary>
		public byte Status
		{
			get { return this._Status; }
		}

		/// <summary>
		/// property for Key to decode.
		/// </summary>
		public string Key
		{
			set
			{
				this._Key = value;
			}
		}

		/// <summary>
		/// Returns the resource document as text
		/// </summary>
		/// <param name="EncodedResourceName">Filename of resource with extentions for the encoded resource</param>
		/// <param name="DecodingPassword">Key-value for decoding source</param>
		/// <returns>String representation of the file</returns>
		public string GetTxtResource(string EncodedResourceName, string DecodingPassword)
		{
			// Unlike the four-argument overload, this sets no Status, and a decryption exception
			// reaches the caller.
			string source = "";
			//Set the resource name
			this.Resource.ResourceName = EncodedResourceName;
			//load resource as text
			source = this.Resource.GetTxtResource();
			this._Key = DecodingPassword;
			source = this.Decrypt(source);
			return source;
		}

		/// <summary>
		/// Gets the resource document as a string, regardless of the fact that the document is encrypted
		/// </summary>
		/// <param name="FullResourceName">Filename of resource with extentions for the licensed resource</param>
		/// <param name="EncodedResourceName">Filename of resource with extentions for the encoded resource</param>
		/// <param name="ResourceFileName">Filename of an license XML-file Location</param>
		/// <param name="DecodePasswForFreePart">Password for the Resource for the Free-part</param>
		/// <returns>An string representation of the resource to be read, with the status.</returns>
		public string GetTxtResource(string FullResourceName, string EncodedResourceName, string ResourceFileName, string DecodePasswForFreePart)
		{
			// Only the first failing stage is recorded. Every status assignment below is guarded
			// by Status == 1, and nothing here resets it, so a reused instance keeps its first
			// error.
			string source = "";
			this.ResourceFileName = ResourceFileName;

			//For existing Status is never 1
			if ((this.ResourceFileName == "") && (this.Status == 1))
			{
				//2 - No ResourceFileName passed
				this._Status = 2;
			}
			// Status 7 is reached only when the license key attribute exists but is empty. Every
			// other empty result from GetDecodingString has already set 2, 3, 4 or 5.
			this._DecodingString = this.GetDecodingString();

            if (this._DecodingString == "")
            {
                if (this.Status == 1)
                {
                    //7 - No DecodeText
                    this._Status = 7;
                }
                //Set the resource name
                this.Resource.ResourceName = EncodedResourceName;
                //load resource as text
                source = this.Resource.GetTxtResource();
                // With no free-part password, the encoded resource text is returned as read, still
                // encrypted.
                if (DecodePasswForFreePart != null)
                {
                    this._Key = DecodePasswForFreePart;
                    source = this.Decrypt(source);
                }
            }
            else if (this._DecodingString == "XXXXX-XXXXX-XXXXX-XXXXX-XXXXX")
            {
                //6 – Resource is going to be read with the Decode Password for free part
                if (this.Status == 1)
                {
                    // A license file holding exactly this placeholder key is handled like an empty
                    // key, except that the status becomes 6.
                    this._Status = 6;
                }
                //Set the resource name
                this.Resource.ResourceName = EncodedResourceName;
                //load resource as text
                source = this.Resource.GetTxtResource();
                if (DecodePasswForFreePart != null)
                {
                    this._Key = DecodePasswForFreePart;
                    source = this.Decrypt(source);
                }
            }
            else
            {
                //Set the resource name
                this.Resource.ResourceName = FullResourceName;
                //load resource as text
                source = this.Resource.GetTxtResource();
                // Decrypt with a wrong key usually throws, from bad padding or invalid Base64.
                // That failure is what routes to the free part, so the try must cover both the key
                // derivation and the decryption.
                try
                {
                    this._Key = GetEncodedFile();
                    source = this.Decrypt(source);
                }
                catch
                {
                    //8 - wrong DecodeText
                    if (this.Status == 1)
                    {
                        this._Status = 8;
                    }
                    //Set the resource name
                    this.Resource.ResourceName = EncodedResourceName;
                    //load resource as text
                    source = this.Resource.GetTxtResource();
                    if (DecodePasswForFreePart != null)
                    {
                        this._Key = DecodePasswForFreePart;
                        source = this.Decrypt(source);
                    }
                }
            }
			// ResourceName is stored trimmed, so a FullResourceName with leading or trailing
			// spaces never matches. This method only ever sets IsCharEncoded to false and never
			// back to true.
			if (this.Resource.ResourceName == FullResourceName)
			{
				//the full resource was read with the license key
				this.IsCharEncoded = false;
			}
			return source;
		}

		/// <summary>
		/// Retrieves key-value for decoding from the license file in the resource file directory
		/// </summary>
		/// <returns>License key</returns>
		private string GetDecodingString()
		{
			string DecStr = "";
			XmlDocument license = new XmlDocument();
			// The path uses a backslash separator. With an empty name the method returns ""
			// without touching Status.
			string FullResourceName = this.ResourceFileDir + "\\" + this.ResourceFileName;

			if (this.ResourceFileName == "")
			{
				//XML file was no defined
				return "";
			}
			if (!File.Exists(FullResourceName))
			{
				//XML file doesn't exist
				if (this.Status == 1)
				{
					//3 - The license-file not found
					this._Status = 3;
				}
				return "";
			}

			try
			{
				// A read error on the file also lands in this catch and is reported as status 4.
				license.LoadXml(this.ReadFromTextFile(FullResourceName));
			}
			catch
			{
				//broken file structure
				if (this.Status == 1)
				{
					//4 - Broken license-file structure
					this._Status = 4;
				}
				return "";
			}

			try
			{
				// Takes the key attribute of the first license element anywhere in the document. A
				// missing element or attribute gives a null reference, which is reported as status
				// 5.
				DecStr = license.SelectSingleNode("//license").Attributes.GetNamedItem("key").Value;
			}
			catch
			{
				//no License was found in the license-file
				if (this.Status == 1)
				{
					//5 - No License was found in the license-file
					this._Status = 5;
				}
				return "";
			}
			return DecStr;
		}

		/// <summary>
		/// Derives the decoding key from the license key
		/// </summary>
		/// <returns>String representation of the Key</returns>
		private string GetEncodedFile()
		{
            string _s = "";
            try
            {
                // Eleven characters are then removed at indices 27, 24, 21, 19, 15, 13, 10, 8, 6,
                // 3 and 0 of the XOR result. Working from the highest index down keeps each
                // earlier index pointing at the same character. A result shorter than 28
                // characters fails at the first step.
                _s = this.DoXOR(this._DecodingString, "4s573x84928xr6394xr1652x6w729");
                _s = _s.Substring(0, 27) + _s.Substring(28);
                _s = _s.Substring(0, 24) + _s.Substring(25);
                _s = _s.Substring(0, 21) + _s.Substring(22);
                _s = _s.Substring(0, 19) + _s.Substring(20);
                _s = _s.Substring(0, 15) + _s.Substring(16);
                _s = _s.Substring(0, 13) + _s.Substring(14);
                _s = _s.Substring(0, 10) + _s.Substring(11);
                _s = _s.Substring(0, 8) + _s.Substring(9);
                _s = _s.Substring(0, 6) + _s.Substring(7);
                _s = _s.Substring(0, 3) + _s.Substring(4);
                _s = _s.Substring(0, 0) + _s.Substring(1);
            }
            catch
            {
            }
            return _s;
		}

		/// <summary>
		/// Reads a string from the give file
		/// </summary>
		/// <param name="Path">file to read</param>
		/// <returns>Text representation of the file</returns>
		private string ReadFromTextFile(string Path)
		{
			string ReturnString = "";
			FileStream f = new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.Read);
			StreamReader s = new StreamReader(f);
			ReturnString = s.ReadToEnd();
			s.Close();
			f.Close();
			return ReturnString;
		}

			
		/// <summary>
		/// Makes the byte array the correct size for encoding/decoding algorithms
		/// </summary>
		/// <param name="Key">A key used for encoding/deconding SymmetricAlgorithm</param>
		/// <returns>the correct size byte array to use with SymmetricAlgorithm</returns>
		private Byte[] FormatKey(string Key)
		{
			// For TripleDES the first legal size runs from 128 to 192 bits in steps of 64. Worked:
			// a 10-character key is padded with spaces to 16 bytes, a 20-character key is padded
			// to 24 bytes, and a 30-character key is cut to its first 24.
			if (this.myCharStorage.LegalKeySizes.Length > 0)
			{
				//Key needs to match the length supported by the Symmetric encoding (must have by inherited class)
				int keySize = this.myCharStorage.LegalKeySizes[0].MinSize;

				//While the maximum key size of the symmetric encryption algorithm is larger than
				//the one that is defined and the symmetric algorithm can take larger key sizes ...
				while (Key.Length * 8 > keySize && this.myCharStorage.LegalKeySizes[0].SkipSize > 0 && keySize < this.myCharStorage.LegalKeySizes[0].MaxSize)
				{
					//increase the key size in SkipSize steps ...
					keySize += this.myCharStorage.LegalKeySizes[0].SkipSize;
				}
				//Compensate for the 8-bit bytes ...
				if (Key.Length > keySize / 8)
				{
					//Accept the first bytes as are and discard the rest
					return System.Text.Encoding.ASCII.GetBytes(Key.Substring(0, keySize / 8));
				}
				else
				{
					//Pad the end of the string with blanks ...
					return System.Text.Encoding.ASCII.GetBytes(Key.PadRight(keySize / 8, ' '));
				}
			}
			else
			{
				return System.Text.Encoding.ASCII.GetBytes(Key);
			}
		}

		/// <summary>
		/// Makes the Vector array the correct size for encoding/decoding algorithms
		/// </summary>
		/// <param name="vector">A string to initialize the encoding/decoding SymmetricAlgorithm object</param>
		/// <param name="ivLength">The length of the resulting byte array</param>
		/// <returns>the correct size byte array to use with SymmetricAlgorithm</returns>
		private byte[] FormatV(string vector, int ivLength)
		{
			if (vector.Length > ivLength)
			{
				//Accept the first bytes as they are and discard the rest
				return System.Text.Encoding.ASCII.GetBytes(vector.Substring(0, ivLength));
			}
			else
			{
				//Pad the end of the string with blanks ...
				return System.Text.Encoding.ASCII.GetBytes(vector.PadRight(ivLength));
			}
		}

		/// <summary>
		/// Encrypts a string using Symmetic encyrption with the current Key value
		/// </summary>
		/// <param name="Source">A string to be encrypted</param>
		/// <returns>An encrypted string</returns>
		public string Encrypt(string Source)
		{
			//Create an array to read the CryptoStream output
			Byte[] bytes = Encoding.ASCII.GetBytes(Source);
			// Source is encoded as ASCII, so non-ASCII characters come back as '?' after a round
			// trip.
			MemoryStream memoryStream = new MemoryStream();

			//Do the encodcing
			this.myCharStorage.Key= this.FormatKey(this._Key);
			// Reading IV here only supplies its length, 8 bytes for TripleDES, so only the first 8
			// characters of Vector are used. Encrypt and Decrypt must format key and vector
			// identically or the output cannot be read back.
			this.myCharStorage.IV= this.FormatV(this.Vector, this.myCharStorage.IV.Length);

			CryptoStream cs = new CryptoStream(memoryStream, this.myCharStorage.CreateEncryptor(), CryptoStreamMode.Write);
			cs.Write(bytes, 0, bytes.Length);
			// FlushFinalBlock writes the padded last block; without it the tail of the input is
			// missing from memoryStream.
			cs.FlushFinalBlock();

			// GetBuffer can be longer than the data written, so the output is capped at
			// memoryStream.Length.
			return Convert.ToBase64String(memoryStream.GetBuffer(), 0, (int)(memoryStream.Length));
		}

		/// <summary>
		///	 Decrypts a string using Symmetic encyrption with the current Key value
		/// </summary>
		/// <param name="Source">A string to decrypt</param>
		/// <returns>A decrypted string</returns>
		public string Decrypt(string Source)
		{
			//Declare a buffer to be decoded
			Byte[] bytes = Convert.FromBase64String(Source);
			MemoryStream memoryStream = new MemoryStream(bytes, 0, bytes.Length);

			//Bind the decoding key
			this.myCharStorage.Key= this.FormatKey(this._Key);
			this.myCharStorage.IV= this.FormatV(this.Vector, this.myCharStorage.IV.Length);

			//Do the decoding
			CryptoStream cs = new CryptoStream(memoryStream, this.myCharStorage.CreateDecryptor(), CryptoStreamMode.Read);

			//Store the results 
			StreamReader reader = new StreamReader(cs);

			// Decryption errors surface here or at FromBase64String, not when the streams are
			// created. GetTxtResource relies on that exception.
			return reader.ReadToEnd();
		}

	}

}
