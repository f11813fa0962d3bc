/*
 * Implements the recipients data-provider interface by passing each call straight to
 * SQLiteDataProvider, which does all the querying and writing. Every method except
 * InsertRecipients creates a new SQLiteDataProvider for that one call, so no state is kept between
 * calls and no setup or call order is needed.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.DataAccessLayer;

namespace SytaNor.Framework.DataAccessLayer.SQLite
{
    /// <summary>
    /// Holds no fields, so instances are interchangeable and can be created freely.
    /// </summary>
    public class RecipientDataProvider : ISytaNorRecipientsDataProvider
    {

        #region ISytaNorRecipientsDataProvider Members

        public Recipient LoadRecipient(string userCode)
        {
            return new SQLiteDataProvider().LoadRecipient(userCode);
        }

        public RecipientCollection LoadRecipients()
        {
            return new SQLiteDataProvider().LoadRecipients();
        }

        public RecipientCollection LoadRecipients(string ContactsFolderName)
        {
            return new SQLiteDataProvider().LoadRecipients(ContactsFolderName);
        }

        public RecipientCollection LoadRecipientsLazy(string ContactsFolderName)
        {
            return new SQLiteDataProvider().LoadRecipientsLazy(ContactsFolderName);
        }

        /// <summary>
        /// Passes on SQLiteDataProvider's bool unchanged, whereas the update and delete methods
        /// below pass on a Result.
        /// </summary>
        public bool InsertRecipient(Recipient recipient)
        {
            return new SQLiteDataProvider().InsertRecipient(recipient);

        }

        public void InsertRecipients(RecipientCollection recipients)
        {
            // One SQLiteDataProvider is created here and reused for every recipient, which are
            // inserted one at a time in the collection's enumeration order; the bool from each
            // insert is not kept, so the caller gets no per-recipient outcome.
            SQLiteDataProvider dp = new SQLiteDataProvider();
            foreach (Recipient r in recipients)
            {
                dp.InsertRecipient(r);
            }
        }

        public Result UpdateRecipient(Recipient recipient)
        {
            return new SQLiteDataProvider().UpdateRecipient(recipient);
        }

        public Result DeleteRecipient(string userCode)
        {
            return new SQLiteDataProvider().DeleteRecipient(userCode);
        }

        /// <summary>
        /// This overload takes no folder name, unlike the one below; which rows each overload
        /// removes is decided inside SQLiteDataProvider.
        /// </summary>
        public Result DeleteRecipients()
        {
           return new SQLiteDataProvider().DeleteRecipients();
        }

        public Result DeleteRecipients(String ContactsFolderName)
        {
            return new SQLiteDataProvider().DeleteRecipients(ContactsFolderName);
        }

        public int CountRecipients()
        {
            return new SQLiteDataProvider().CountRecipients();
        }

        public RecipientCollection FindRecipients(String ContactsFolderName, String SearchString, Boolean Advanced)
        {
            return new SQLiteDataProvider().FindRecipients(ContactsFolderName, SearchString, Advanced);
        }

        /// <summary>
        /// Passes both the folder name and the MessageType through unchanged; any filtering they
        /// cause happens in SQLiteDataProvider.
        /// </summary>
        public RecipientCollection LoadRecipientsLazy(String ContactsFolderName, MessageType Type)
        {
            return new SQLiteDataProvider().LoadRecipientsLazy(ContactsFolderName,Type);
        }
        /// <summary>
        /// This method and LoadRacipientListForSorting below differ here only in return type,
        /// SortableList&lt;Recipient&gt; versus List&lt;Recipient&gt;; both pass the Ascending flag
        /// through as given.
        /// </summary>
        public SortableList<Recipient> LoadRacipientForSorting(string ContactsFolderName, Boolean Ascending)
        {
            return new SQLiteDataProvider().LoadRacipientForSorting(ContactsFolderName, Ascending);
        }
        public List<Recipient> LoadRacipientListForSorting(string ContactsFolderName, Boolean Ascending)
        {
            return new SQLiteDataProvider().LoadRacipientListForSorting(ContactsFolderName, Ascending);
        }
        #endregion
    }
}
