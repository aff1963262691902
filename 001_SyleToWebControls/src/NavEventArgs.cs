using System;

namespace SyleTo.WebControls
{
    /// <summary>
    /// Class to contain properties for custom Raise active page Event.
    /// </summary>
    public class NavEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields default to empty strings, so handlers get "" rather than null when they are
        /// left unset.
        /// </summary>
        public string ItemID = "";
        public string ComponentID = "";

        public NavEventArgs()
        {
        }

    }
}
