/*
 * Recipient store contract for a SQLite backend: the core recipient operations plus
 * UpgradeDataBase.
 */
using System;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorSQLiteDataProvider
    {
        bool InsertRecipient(Recipient recipient);
        RecipientCollection LoadRecipients();
        RecipientCollection LoadRecipients(String ContactsFolderName);
        Recipient LoadRecipient(string userCode);
        Result UpdateRecipient(Recipient recipient);        
        Result DeleteRecipient(string userCode);
        Result DeleteRecipients();
        /// <summary>
        /// No other store here has a database upgrade step; the outcome comes back as a Result.
        /// </summary>
        Result UpgradeDataBase();
        int CountRecipients();
    }
}
