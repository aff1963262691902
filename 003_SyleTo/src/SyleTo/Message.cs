/*
 * Looks up message text by code and one-letter language in an XML document. Resource loads that
 * document from an embedded manifest resource or a disk file. Set DefaultNamespace before
 * ResourceFile, because the resource path is resolved when ResourceFile is assigned.
 */
using System.Xml;
using System.Web;

namespace SyleTo
{
	public class Message
	{
		Resource		myResource;
		XmlDocument		_Messages;
		string			_DefaultNamespace = "";
		string			_Lang = "E";

		public Message()
		{
			myResource = new Resource();
			// --- Init
			_Messages = new XmlDocument();
		}

		public string DefaultNamespace
		{ 
			get 
			{
				return _DefaultNamespace;
			}
			set 
			{
				string Value = value;
				// An empty value is ignored, so the namespace cannot be cleared back to empty once
				// it is set.
				if ( Value.Length == 0 ) return;
				_DefaultNamespace = Value;
			} 
		}

		public string Lang
		{ 
			get 
			{
				return _Lang;
			}
			set 
			{
				try 
				{
					string Value = value;
					// Values other than one character keep the previous language, which starts as
					// "E".
					if ( Value.Length != 1 ) return;
					_Lang = Value;
				}
				catch {}
			} 
		}

		public string ResourceFile 
		{
			set {
				myResource.ResourceName = value;

				if ( DefaultNamespace.Length > 0 )
				{
					myResource.DefaultNamespace = DefaultNamespace;
				}
				string myXML = myResource.GetTxtResource();
				_Messages.LoadXml(myXML);
			}
		}

		public string GetMessage(string Code)
		{
			string	Result="";

			try 
			{
				// A missing node makes InnerXml throw, and that is swallowed so Result stays
				// empty.
				Result = _Messages.SelectSingleNode("//Message[@Code='" + Code +"'][@Lang='" + Lang +"']").InnerXml;
			}
			catch {}

			// Falls back to the code itself, so callers detect an unknown code by comparing the
			// result with the code.
			if ( Result == "" ) Result = Code;

			return Result;
		}
	}
}
