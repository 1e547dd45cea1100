using System;
using System.Text;

namespace App.Printing
{
    /// <summary>
    /// Exception raised for a failure concerning a named item
    /// </summary>
    public class ApplicationFault : ConfigurationLoadException
    {
        /// <summary>
        /// Exception constructor
        /// </summary>
        /// <param name="sItemName">name of the item concerned</param>
        /// <param name="e">embedded inner exception</param>
        public ApplicationFault(string sItemName, Exception e) : base(StringTable.GetString(50256), string.Format(StringTable.GetString(50293), sItemName), true, true, e)
        {
            // The message is built from string table entry 50293 with the item name in place of
            // its first format placeholder.
            itemName = sItemName;
        }

        /// <summary>
        /// Exception constructor
        /// </summary>
        /// <param name="sItemName">name of the item concerned</param>
        /// <param name="sMessage">Message</param>
        public ApplicationFault(string sItemName, string sMessage) : base(StringTable.GetString(50256), sMessage, true, true, null)
        {
            // Unlike the other constructor, the message is used as given and the item name only
            // appears through ItemName.
            itemName = sItemName;
        }

        /// <summary>
        /// Exception constructor
        /// </summary>
        /// <param name="sItemName">name of the item concerned</param>
        public ApplicationFault(string sItemName) : this(sItemName, (Exception)null) { }

        /// <summary>
        /// Property gets the name of the item concerned
        /// </summary>
        public string ItemName
        {
            get { return itemName; }
        }

        /// <summary>
        /// Starts as an empty string so ItemName is never null before a constructor assigns it,
        /// though a null item name passed in replaces it.
        /// </summary>
        private string itemName = string.Empty;
    }
}
