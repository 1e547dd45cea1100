using MIROLIX.Common.Types;

namespace App.Printing
{
    /// <summary>
    /// Picks the races a race list shows.
    /// </summary>
    public interface IRaceDescriptor
    {
        bool Matches(Race race);
    }
}
