using MIROLIX.Common.Types;

namespace MIROLIX.Common.Comparison
{
	/// <summary>
	/// A test that keeps or drops a past-performance line. Filters of one category exclude each
	/// other.
	/// </summary>
	public interface ILineFilter
	{
		bool Test(PPLine line);
		string Name { get; }
		string Category { get; }
	}
}
