namespace MIROLIX.Common.Globalization.Resources
{
	public static class CommonResources
	{
		/// <summary>
		/// A horse's name and its type.
		/// </summary>
		public const string HorseToStringFormat = "{0} ({1})";
	}
}
