using System;

namespace App.Printing
{
	/// <summary>
	/// The export controller, and the race file format releases the readers tell apart.
	/// </summary>
	public class Versions
	{
		public static class Releases
		{
			public static readonly Version V24_00 = new Version(24, 0);
			public static readonly Version SurfaceCodeAdded = new Version(26, 0);
			public static readonly Version Version30 = new Version(30, 0);
		}
	}
}
