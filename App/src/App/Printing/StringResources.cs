using System;
using System.Reflection;

namespace App.Printing
{
	/// <summary>
	/// Supplies application strings from the embedded resources table.
	/// </summary>
	internal class StringResources
	{
		private static System.Resources.ResourceManager _strings;

		#region Methods
		/// <summary>
		/// Static constructor.  Creates the resource manager that is used to retrieve any string resources used in the
		/// application.
		/// </summary>
		static StringResources()
		{
			// A failure is only reported, which leaves _strings null. Every later Lookup would
			// then throw a NullReferenceException.
			try
			{
				_strings = new System.Resources.ResourceManager("MIROLIX.ElteBex.Properties.Resources", typeof(StringResources).Assembly);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		#endregion

		#region Properties
		public static string DefaultText
		{
			get { return Lookup("Register"); }
		}
		#endregion

		#region Helper Methods
		public static string Lookup(string key)
		{
			// Returns null when the key is not in the resources.
			return _strings.GetString(key);
		}
		#endregion
	}
}
