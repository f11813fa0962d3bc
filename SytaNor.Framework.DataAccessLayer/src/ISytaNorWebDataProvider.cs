/*
 * Recipient store contract for the web backend: insert, load, update, delete and count recipients
 * keyed by user code, with no folder-scoped load.
 */
using System;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorWebDataProvider
    {
        bool InsertRecipient(Recipient recipient);
        RecipientCollection LoadRecipients();
        Recipient LoadRecipient(string userCode);
        Result UpdateRecipient(Recipient recipient);
        Result DeleteRecipient(string userCode);
        Result DeleteRecipients();
        int CountRecipients();
        /// <summary>
        /// Only this store has this check, which asks whether a contacts folder is shared.
        /// </summary>
        Boolean IsSHaredFolder(string Contactsfolder);
    }	
}
