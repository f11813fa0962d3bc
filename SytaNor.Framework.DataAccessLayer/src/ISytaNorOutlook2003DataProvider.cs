/*
 * Outlook 2003 recipient access: load from a contacts folder ID, or insert, optionally showing a
 * contact form.
 */
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorOutlook2003DataProvider
    {
        bool InsertRecipient(bool showContactForm, Recipient recipient);
        RecipientCollection LoadRecipients(string contactsFolderID);
    }
}
