namespace SytaNor.Framework.Utility.Messaging
{
    /// <summary>
    /// The SQLite sender holds one; its notification mails are built by MailItemCreator.
    /// </summary>
    public class MailHelper
    {
    }
}
