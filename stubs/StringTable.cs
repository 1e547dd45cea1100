// Stand-in for the runtime of the tool that hid this program's strings. The hidden table is not
// part of the source: each id is answered with the id itself as decimal text.
using System.Globalization;

namespace App.Printing
{
	public static class StringTable
	{
		public static string Get(int id)
		{
			return id.ToString(CultureInfo.InvariantCulture);
		}

		public static string GetString(int id)
		{
			return Get(id);
		}
	}
}
