using System;
using System.Text;

namespace App.Printing
{
    /// <summary>
    /// Exception raised with a plain failure message
    /// </summary>
    internal class DefaultFailure : ConfigurationLoadException
    {
        /// <summary>
        /// Passes true then false to the base constructor, where ApplicationFault passes true,
        /// true; the caption comes from string table entry 50050.
        /// </summary>
        public DefaultFailure(string sMessage) : base(StringTable.GetString(50050), sMessage, true, false)
        { }
    }
}
