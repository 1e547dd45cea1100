/*
 * Three fault types, each passing a title, a message and two true flags to FaultBase; only the
 * login fault has a fixed message.
 */
namespace App.Printing
{
    internal class TrackDownloadException : FaultBase
    {
        public TrackDownloadException( string message )
            : base( "Download Failed", message, true, true ) { }
    }

    internal class InvalidLoginException : FaultBase
    {
        public InvalidLoginException()
            : base( "Invalid Login", "The user name or password you entered is incorrect.", true, true ) { }
    }

    internal class ContentException : FaultBase
    {
        public ContentException( string message )
            : base( "Content Error", message, true, true ) { }
    }
}
