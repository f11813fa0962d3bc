/*
 * Full recipient store contract: load, insert, update, delete, search, sort and count recipients,
 * either across the store or within one contacts folder named by a string. Single recipients are
 * keyed by a user code.
 */
using System;
using SytaNor.Framework.EntitiesAndCollections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using System.Collections.Generic;

namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorRecipientsDataProvider
    {
        Recipient LoadRecipient(string userCode);
        bool InsertRecipient(Recipient recipient);
        RecipientCollection LoadRecipients();
        RecipientCollection LoadRecipients(string ContactsFolderName);
        /// <summary>
        /// Lazy variants sit beside the full loads; the second overload also takes a MessageType.
        /// </summary>
        RecipientCollection LoadRecipientsLazy(string ContactsFolderName);
        RecipientCollection LoadRecipientsLazy(string ContactsFolderName, MessageType Type);
        void InsertRecipients(RecipientCollection recipients);
        Result UpdateRecipient(Recipient recipient);       
        Result DeleteRecipient(string userCode);
        Result DeleteRecipients();
        Result DeleteRecipients(string ContactsFolderName); 
        /// <summary>
        /// Two sorted loads for one folder, a plain List and a SortableList, each taking an
        /// Ascending flag.
        /// </summary>
        List<Recipient> LoadRacipientListForSorting(string ContactsFolderName, bool Ascending);
        SortableList<Recipient> LoadRacipientForSorting(string ContactsFolderName, bool Ascending);
        /// <summary>
        /// Advanced selects the search mode, and its meaning is defined by the implementation.
        /// </summary>
        RecipientCollection FindRecipients(string ContactsFolderName, string SearchString, bool Advanced);        
        int CountRecipients();
    }
}
