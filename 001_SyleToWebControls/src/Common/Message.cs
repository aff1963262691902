using System.Xml;

namespace SyleTo.WebControls.Common
{
    /// <summary>
    /// Message class handles messages from an XML resource file
    /// </summary>
    public class Message
    {
        //declare an instance of the Resource helper class
        private Resource myResource;
        //declare an XmlDocument object to hold messages resources
        private XmlDocument _Messages;

        //property to set the name of the resource file to load
        public string ResourceFile
        {
            // The XML is loaded inside this setter, so DefaultNamespace must be set before
            // ResourceFile. A missing resource yields an empty string, and LoadXml then throws.
            set
            {
                //Set the resource name
                this.myResource.ResourceName = value;

                if (this._DefaultNamespace.Length > 0)
                {
                    //Set the namespace (if needed)
                    this.myResource.DefaultNamespace = this.DefaultNamespace;
                }

                //load resource as text
                string resources = this.myResource.GetTxtResource();
                //load messages XML doc from resource
                _Messages.LoadXml(resources);
            }
        }

        private string _DefaultNamespace = "";
        /// <summary>
        /// Namespace to resources. Used for pulling data from an embedded resource file
        /// </summary>
        public string DefaultNamespace
        {
            get { return this._DefaultNamespace; }
            set
            {
                // An empty value is ignored and the previous namespace is kept. Null throws on
                // Length.
                string NameSpaceValue = value;

                if (NameSpaceValue.Length == 0)
                {
                    return;
                }

                this._DefaultNamespace = NameSpaceValue;
            }
        }

        private string _Lang = "E";
        /// <summary>
        /// Language of the current message set
        /// </summary>
        public string Lang
        {
            get { return this._Lang; }
            set
            {
                // A null value is caught here, so Lang changes only when given exactly one
                // character.
                try
                {
                    string langValue = value;
                    
                    //Only 1 character is accepted
                    if (langValue.Length != 1)
                    {
                        //don't set the value - it stays with previous value or default
                        return;
                    }

                    this._Lang = langValue;
                }
                catch
                {
                    //Swallow the error but don't change language property
                }
            }
        }

        /// <summary>
        /// Constructor - initialized the Resource
        /// </summary>
        public Message()
        {
            //initialize the Resource and Messages XMLDocument object
            myResource = new Resource();
            _Messages = new XmlDocument();
        }

        /// <summary>
        /// Returns the message value for the passed in message tag
        /// </summary>
        /// <param name="Code">3- or 4-character code identifying message to return</param>
        /// <returns>Message string</returns>
        public string GetMessage(string Code)
        {
            //declare and initialize return variable
            string returnString = "";

            // A missing node makes InnerXml throw, and the catch handles it. InnerXml keeps child
            // markup and entity escaping in the returned text.
            try
            {
                //get the correct message node based on Tag and Lang
                returnString = this._Messages.SelectSingleNode("//Message[@Code='" + Code + "'][@Lang='" + this.Lang + "']").InnerXml;
            }
            catch
            {
                //swallow any exceptions and just pass back return string as defined above
            }

            // An empty message text cannot be told apart from a missing one: both return the code
            // itself.
            if (returnString == "")
            {
                //that message code wasn't found, return the original message code
                returnString = Code;
            }

            return returnString;
        }
    }
}
