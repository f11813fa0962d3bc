/*
 * Recipient store contract for the Windows backend; unlike the web store, it can load a single
 * contacts folder and has no sharing check.
 */
using System;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorWindowsDataProvider
    {
        bool InsertRecipient(Recipient recipient);
        RecipientCollection LoadRecipients();
        RecipientCollection LoadRecipients(String ContactsFolderName);
        Recipient LoadRecipient(string userCode);
        Result UpdateRecipient(Recipient recipient);
        Result DeleteRecipient(string userCode);
        Result DeleteRecipients();
        int CountRecipients();
    }
}
