namespace MIROLIX.Common.Data
{
    /// <summary>
    /// A data file to download, with the files that come along with it.
    /// </summary>
    public abstract class DataFileDownload : Download
    {
        public abstract Download[] GetExtras();
    }
}
