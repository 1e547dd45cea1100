namespace MIROLIX.ElteBex
{
	/// <summary>
	/// Registry key the installer creates for this program; the data utility reads it too.
	/// </summary>
	static class App
	{
		internal const string MainRegistryKey = @"Software\VallaLio\ElteBex";
	}
}

namespace MIROLIX.ElteBex.Filters
{
	/// <summary>
	/// Registry key of the data filters add-on.
	/// </summary>
	static class App
	{
		internal const string FiltersRegistryKey = @"Software\VallaLio\ElteBex\Filters";
	}
}
