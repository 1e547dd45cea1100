using System.IO;
using System.Reflection;

namespace MIROLIX.Common.Strings
{
	/// <summary>
	/// Reads the text resources embedded in this assembly.
	/// </summary>
	public class DataLoader
	{
		public string Get(string name)
		{
			using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
			using (StreamReader reader = new StreamReader(stream))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
