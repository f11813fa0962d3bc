/*
 * Same two operations as the Outlook 2003 contract, declared as a separate type for Outlook 2007.
 */
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorOutlook2007DataProvider
    {
        bool InsertRecipient(bool showContactForm, Recipient recipient);
        RecipientCollection LoadRecipients(string contactsFolderID);
    }
}
