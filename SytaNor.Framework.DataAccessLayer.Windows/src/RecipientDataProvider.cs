/*
 * Implements the recipient data-provider interface by handing every call to a new
 * WindowsDataProvider and returning its result unchanged. No state is kept between calls, so each
 * method works on its own and the calls can come in any order. InsertRecipients is the only member
 * that does its own work: it loops over the collection and inserts the items one at a time.
 */
using System;
using System.Collections.Generic;
using SytaNor.Framework.DataAccessLayer;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.DataAccessLayer.Windows
{
    public class RecipientDataProvider : ISytaNorRecipientsDataProvider
    {


        #region ISytaNorRecipientsDataProvider Members

        /// <summary>
        /// Looks up one recipient by its user code.
        /// </summary>
        public Recipient LoadRecipient(string userCode)
        {
            return new WindowsDataProvider().LoadRecipient(userCode);
        }

        public RecipientCollection LoadRecipients()
        {
            return new WindowsDataProvider().LoadRecipients();
        }

        /// <summary>
        /// Lazy loading of the named contacts folder, passed on as is. The overload below also
        /// filters by MessageType.
        /// </summary>
        public RecipientCollection LoadRecipientsLazy(string ContactsFolderName)
        {
            return new WindowsDataProvider().LoadRecipientsLazy(ContactsFolderName);
        }

        public bool InsertRecipient(Recipient recipient)
        {
            return new WindowsDataProvider().InsertRecipient(recipient);
        }

        /// <summary>
        /// Bulk insert built on the single-item InsertRecipient, so every rule that the provider
        /// applies to one recipient applies to each item here.
        /// </summary>
        public void InsertRecipients(RecipientCollection recipients)
        {
            // This method creates one provider for the whole loop, while every other member
            // creates a new provider on each call.
            WindowsDataProvider recipientDataProvider = new WindowsDataProvider();

            foreach (Recipient recipient in recipients)
            {
                // The bool that each insert returns is discarded, so the caller cannot tell which
                // items were accepted. An exception from one insert ends the loop and the
                // remaining recipients are skipped.
                recipientDataProvider.InsertRecipient(recipient);
            }
        }

        public Result UpdateRecipient(Recipient recipient)
        {
            return new WindowsDataProvider().UpdateRecipient(recipient);
        }

        public Result DeleteRecipient(string userCode)
        {
            return new WindowsDataProvider().DeleteRecipient(userCode);
        }

        /// <summary>
        /// The overload with no arguments and the overload that takes a folder name reach different
        /// provider methods, so which one is called decides the scope of the delete.
        /// </summary>
        public Result DeleteRecipients()
        {
            return new WindowsDataProvider().DeleteRecipients();
        }

        public Result DeleteRecipients(string ContactsFolderName)
        {
            return new WindowsDataProvider().DeleteRecipients(ContactsFolderName);
        }

        public int CountRecipients()
        {
            return new WindowsDataProvider().CountRecipients();
        }

        public RecipientCollection FindRecipients(string ContactsFolderName,string SearchString, bool Advanced)
        {
            return new WindowsDataProvider().FindRecipients(ContactsFolderName, SearchString, Advanced);
        }

        public RecipientCollection LoadRecipients(string ContactsFolderName)
        {
            return new WindowsDataProvider().LoadRecipients(ContactsFolderName);
        }

        public RecipientCollection LoadRecipientsLazy(string ContactsFolderName,MessageType Type)
        {
            return new WindowsDataProvider().LoadRecipientsLazy(ContactsFolderName, Type);
        }

        /// <summary>
        /// Both sorting loaders pass the folder and the sort direction through. They differ only in
        /// the list type they return.
        /// </summary>
        public SortableList<Recipient> LoadRacipientForSorting(string ContactsFolderName, bool Ascending)
        {
            return new WindowsDataProvider().LoadRacipientForSorting(ContactsFolderName, Ascending);
        }

        public List<Recipient> LoadRacipientListForSorting(string ContactsFolderName, bool Ascending)
        {
            return new WindowsDataProvider().LoadRacipientListForSorting(ContactsFolderName, Ascending);
        }


        #endregion
    }
}
