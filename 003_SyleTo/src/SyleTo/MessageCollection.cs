/*
 * Builds a list of distinct HTML-formatted messages. Each code is looked up through a Message
 * loaded from the embedded Messages.xml, then wrapped in a colored font tag, and that final string
 * is stored. Entries are identified by the formatted text, so the same code with a different
 * parameter or language counts as another entry. GetAll joins them with "<br>".
 */
using System;
using System.Collections;
using System.Web;
using SyleTo;

namespace SyleTo
{
	public class MessageCollection
	{
		Message			myMessage;
		ArrayList		myMessagesCollection;

		public MessageCollection()
		{
			myMessage = new Message();
			myMessage.DefaultNamespace = "SyleTo.WebControls";
			myMessage.ResourceFile = "Messages.xml";
			myMessagesCollection = new ArrayList();
		}

		public string Lang {
			set { 
				// Empty values are skipped, and Message also ignores values that are not exactly
				// one character.
				if ( value != "" ) myMessage.Lang = value;
			}
		}

		public int Count
		{
			get { return myMessagesCollection.Count; }
		}

		public void Add(string MessageCode)
		{
			if ( MessageCode == "" ) return;
			string MessageAndFormat = GetAndFormatMessage(MessageCode, "");
			// Duplicates are detected by string equality of the formatted text, not by code.
			if ( !myMessagesCollection.Contains(MessageAndFormat) )
				myMessagesCollection.Add( MessageAndFormat );
		}

		public bool Exists(string MessageCode)
		{
			bool Result = false;
			if ( MessageCode == "" ) return Result;
			// Only an entry stored in the parameterless form matches, so a code added with a
			// parameter that replaced "%%" is not found here.
			if ( myMessagesCollection.Contains( GetAndFormatMessage(MessageCode, "") ) ) Result = true;
			return Result;
		}

		public void Remove(string MessageCode)
		{
			if ( MessageCode == "" ) return;
			string MessageAndFormat = GetAndFormatMessage(MessageCode, "");
			if ( myMessagesCollection.Contains(MessageAndFormat) )
				myMessagesCollection.Remove( MessageAndFormat );
		}

		public void Add(string MessageCode, string MessageParameter)
		{
			if ( MessageCode == "" ) return;
			string MessageAndFormat = GetAndFormatMessage( MessageCode, MessageParameter);
			if ( !myMessagesCollection.Contains(MessageAndFormat) )
				myMessagesCollection.Add( MessageAndFormat );
		}

		public void Remove(string MessageCode, string MessageParameter)
		{
			if ( MessageCode == "" ) return;
			string MessageAndFormat = GetAndFormatMessage( MessageCode, MessageParameter);
			if ( myMessagesCollection.Contains(MessageAndFormat) )
				myMessagesCollection.Remove( MessageAndFormat );
		}

		public void ClearCollection()
		{
			if ( myMessagesCollection.Count > 0 ) 
				myMessagesCollection.Clear();
		}

		public string GetAll()
		{
			string Result="";
			IEnumerator myEnum = myMessagesCollection.GetEnumerator();

			while (myEnum.MoveNext())
			{
				Result += myEnum.Current.ToString() + "<br>";
			}
			// Removes the trailing separator, so "a<br>b<br>" becomes "a<br>b".
			if ( Result != "" ) Result = Result.Substring(0, Result.LastIndexOf("<br>") );

			return Result;
		}

		public string GetAndFormatMessage(string MessageCode, string MessageParameter)
		{
			string MessageValue = myMessage.GetMessage(MessageCode);
			// An unknown code comes back unchanged, so it is shown in red with the text of message
			// "0000". Codes containing "ER:" are red and prefixed by the code, and all others are
			// green.
			if ( MessageValue == MessageCode )
			{
				MessageValue = "<font color=Red>[" + MessageCode + "] " + myMessage.GetMessage("0000") + "</font>";
			} 
			else if ( MessageCode.IndexOf("ER:") > -1 ) 
			{
				MessageValue = "<font color=Red>[" + MessageCode + "] " + MessageValue + "</font>";
			} 
			else
			{
				MessageValue = "<font color=Green>" + MessageValue + "</font>";
			}

			// Every "%%" placeholder in the formatted text is replaced by the bold parameter.
			if ( MessageParameter != "" ) 
				MessageValue = MessageValue.Replace("%%", "<b>"+MessageParameter+"</b>");
			return MessageValue;
		}
	}
}
