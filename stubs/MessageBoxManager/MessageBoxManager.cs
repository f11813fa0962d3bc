// Stand-in for MessageBoxManager (outside code that hooks Windows message boxes to relabel their
// buttons): here it only keeps the captions and whether it is registered.
namespace System.Windows.Forms
{
    public static class MessageBoxManager
    {
        public static string OK = "&OK";
        public static string Cancel = "&Cancel";
        public static string Abort = "&Abort";
        public static string Retry = "&Retry";
        public static string Ignore = "&Ignore";
        public static string Yes = "&Yes";
        public static string No = "&No";

        public static bool Registered { get; private set; }

        public static void Register()
        {
            Registered = true;
        }

        public static void Unregister()
        {
            Registered = false;
        }
    }
}
