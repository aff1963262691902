using System;
using System.Collections;
using System.Resources;

namespace SyleTo.WebControls.Common
{
    /// <summary>
    /// This class collects messages and handles the composing of the message that the user will receive
    /// </summary>
    public class MessageCollection
    {
        /// <summary>
        /// Holds an instance of the Messages class so we can retrieve system and customized messages
        /// </summary>
        private Message myMessage;

        /// <summary>
        /// we add or remove messages as application should require
        /// </summary>
        private ArrayList myMessagesCollection;

        /// <summary>
        /// class constructor
        /// </summary>
        public MessageCollection()
        {
            //Load the message instance to get the messages from
            myMessage = new Message();
            // The namespace is set first because Message loads the file in the ResourceFile
            // setter. The embedded name resolves to SyleTo.WebControls.Resources.Messages.xml.
            myMessage.DefaultNamespace = "SyleTo.WebControls";
            myMessage.ResourceFile = "Messages.xml";

            //instatiate the message collection
            myMessagesCollection = new ArrayList();
        }

        //set the language we wish to get messages in
        public string Lang
        {
            // Empty is ignored. The language affects only messages formatted after the change, so
            // entries added earlier no longer match Remove or Exists.
            set
            {
                //Check to ensure we got a real value
                if (value != "")
                {
                    this.myMessage.Lang = value;
                }
            }
        }

        //Return a count of the number of messages in the collection
        public int Count
        {
            get { return this.myMessagesCollection.Count; }
        }

        /// <summary>
        /// Adds a message to the Message Collection
        /// </summary>
        /// <param name="MessageCode">Id tag of message expected in resource file.</param>
        public void Add(string MessageCode)
        {
            // The collection holds formatted HTML, not codes. Duplicate checks, Exists and Remove
            // therefore compare the full text, and the same code with two different parameters
            // gives two entries.
            if (MessageCode == "")
            {
                return;
            }

            //Get the correct message string based on MessageCode
            string formattedMessage = this.GetAndFormatMessage(MessageCode, "");

            //First check to make sure the myMessagesCollection does not already contain the message
            if (!this.myMessagesCollection.Contains(formattedMessage))
            {
                this.myMessagesCollection.Add(formattedMessage);
            }
        }

        /// <summary>
        /// Checks to see if the collection contains a message for the tag passed
        /// </summary>
        /// <param name="MessageCode">Value to check user has defined an Error message tag</param>
        /// <returns>True or False</returns>
        public bool Exists(string MessageCode)
        {
            bool returnValue = false;

            if (MessageCode == "")
            {
                return returnValue;
            }

            // Only the text formatted without a parameter is compared, so a message added with a
            // parameter is not found here.
            if (this.myMessagesCollection.Contains(this.GetAndFormatMessage(MessageCode, "")))
            {
                returnValue = true;
            }

            return returnValue;
        }

        /// <summary>
        /// Will remove a message from the message collection if it exists
        /// </summary>
        /// <param name="MessageCode">Id tag of message being retrieved from Messages.xml</param>
        public void Remove(string MessageCode)
        {
            if (MessageCode == "")
                return;

            //Get the correct message string based on MessageCode
            string message = this.GetAndFormatMessage(MessageCode, "");

            //Remove the message only if the collection contains it
            if (this.myMessagesCollection.Contains(message))
            {
                this.myMessagesCollection.Remove(message);
            }
        }

        /// <summary>
        /// Adds a message code with {0} with a paramater in the Message Collection
        /// </summary>
        /// <param name="MessageCode">Id tag of message expected in resource file and needs a tag of {0} placed somewhere in the message text</param>
        /// <param name="MessageParameter">A string that will replace the {0} in the message tag</param>
        public void Add(string MessageCode, string MessageParameter)
        {
            if (MessageCode == "")
                return;

            if (MessageParameter == "")
            {
                // An empty parameter is shown as two double quotes. Remove applies the same
                // substitution so the formatted strings match.
                MessageParameter = "\"\"";
            }

            //Get the correct message string based on MessageCode
            string formattedMessage = this.GetAndFormatMessage(MessageCode, MessageParameter);

            //First check to make sure the myMessagesCollection does not already contain the message
            if (!this.myMessagesCollection.Contains(formattedMessage))
            {
                this.myMessagesCollection.Add(formattedMessage);
            }
        }

        /// <summary>
        /// Will remove a message from the message collection if it exists
        /// </summary>
        /// <param name="MessageCode">Id tag of message being retrieved from Messages.xml</param>
        /// <param name="MessageParameter">A string that will replace the {0} in the message tag</param>
        public void Remove(string MessageCode, string MessageParameter)
        {
            if (MessageCode == "")
                return;

            if (MessageParameter == "")
            {
                MessageParameter = "\"\"";
            }

            //Get the correct message string based on MessageCode
            string message = this.GetAndFormatMessage(MessageCode, MessageParameter);

            //Remove the message only if the collection contains it
            if (this.myMessagesCollection.Contains(message))
            {
                this.myMessagesCollection.Remove(message);
            }
        }

        public void ClearCollection()
        {
            if (this.myMessagesCollection.Count > 0)
            {
                this.myMessagesCollection.Clear();
            }
        }

        public string GetAll()
        {
            string messageHolder = "";

            //Message Collection to capture all messages as HTML to retrun to the user
            IEnumerator enumerator = myMessagesCollection.GetEnumerator();

            //Capture each message in the message collection
            while (enumerator.MoveNext())
            {
                messageHolder += enumerator.Current.ToString() + "<br/>";
            }

            //Remove extra <br />
            if (messageHolder != "")
            {
                // Cuts the final separator. LastIndexOf finds the trailing one even when a message
                // itself contains <br/>.
                messageHolder = messageHolder.Substring(0, messageHolder.LastIndexOf("<br/>"));
            }

            return messageHolder;
        }

        /// <summary>
        /// Retrieves message from the Messages xml file and formats for displaying to end user
        /// </summary>
        /// <param name="MessageCode">Id tag of message expected to return from resource</param>
        /// <param name="MessageParameter">If one is passed will replace the "%%" tag with the paramater value</param>
        /// <returns>HTML format of message found.</returns>
        public string GetAndFormatMessage(string MessageCode, string MessageParameter)
        {
            //Value to hold message for formatting
            string formattedMessage = this.myMessage.GetMessage(MessageCode);

            // GetMessage returns the code itself when nothing is found, so a message whose text
            // equals its code is also treated as missing. If 0000 is missing too, the text shows
            // "0000". "ER:" anywhere in the code selects red.
            if (formattedMessage == MessageCode)
            {
                //There was no message for the code, set the HTML tags to display invalid message 0000
                formattedMessage = "<font color=Red>[" + MessageCode + "] " + this.myMessage.GetMessage("0000") + "</font>";
            }
            else if (MessageCode.IndexOf("ER:") > -1)
            {
                //Error Message format in Red
                formattedMessage = "<font color=Red>[" + MessageCode + "] " + formattedMessage + "</font>";
            }
            else
            {
                //Any other message - default to green
                formattedMessage = "<font color=Green>" + formattedMessage + "</font>";
            }

            //Add message parameter values - where applicable, generic messages have placeholder for particular variables (e.g. object id not found (%%))
            if (MessageParameter != "")
                formattedMessage = formattedMessage.Replace("%%", "<b>" + MessageParameter + "</b>");

            // Bracket pairs become tags after the parameter is inserted, so a parameter containing
            // [[ or ]] also produces markup. For example, "[[i]]x[[/i]]" becomes "<i>x</i>".
            formattedMessage = formattedMessage.Replace("[[", "<");
            formattedMessage = formattedMessage.Replace("]]", ">");

            // Worked: code 0101 with text "Item %% not found" and parameter 42 gives "<font
            // color=Green>Item <b>42</b> not found</font>".
            return formattedMessage;
        }
    }
}
