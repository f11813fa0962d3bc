/*
 * Exposes the default Outlook contacts folder as recipient storage. Each working operation
 * delegates to a new Outlook2007DataProvider that shares this object's Outlook application and
 * folder. LoadRecipients fetches the default contacts folder, stores it in Folder and loads every
 * qualifying contact, and the single-recipient lookup filters that full list by UserCode. Inserts
 * save contacts without showing a form. OutlookApplication must be set before any call.
 */
using System;
using System.Collections.Generic;
using System.Web;

using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using Outlook = Microsoft.Office.Interop.Outlook;
using SytaNor.Framework.DataAccessLayer;

namespace SytaNor.Framework.DataAccessLayer.Outlook2007
{
    public class RecipientDataProvider : ISytaNorRecipientsDataProvider
    {
        private Outlook.Application _outlookApplication;
        private Outlook.MAPIFolder _folder;

        public Outlook.Application OutlookApplication
        {
            get { return _outlookApplication; }
            set { _outlookApplication = value; }
        }
        public Outlook.MAPIFolder Folder
        {
            get { return _folder; }
            set { _folder = value; }
        }

        #region ISytaNorRecipientsDataProvider Members

        /// <summary>
        /// Loads the whole folder on each call before searching it, so a contact dropped by the
        /// loader's filter cannot be found by its code.
        /// </summary>
        public Recipient LoadRecipient(string userCode)
        {
            RecipientCollection recipients = LoadRecipients();
            return recipients.Find(userCode);
        }

        /// <summary>
        /// Passes false for showContactForm so the contact is saved with no user interaction, and
        /// returns Outlook's Saved flag; on success the recipient's UserCode is set.
        /// </summary>
        public bool InsertRecipient(Recipient recipient)
        {
            Outlook2007DataProvider outlook2007DataProvider = new Outlook2007DataProvider();
            outlook2007DataProvider.OutlookApplication = _outlookApplication;
            outlook2007DataProvider.Folder = _folder;

            return outlook2007DataProvider.InsertRecipient(false, recipient);
        }

        public RecipientCollection LoadRecipients()
        {
            RecipientCollection recipients = new RecipientCollection();
            
	        // Takes the session's default contacts folder rather than the Folder property and
	        // replaces the property with it; its EntryID is what the inner provider uses to reopen
	        // the same folder.
	        _folder = _outlookApplication.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);

            Outlook2007DataProvider outlook2007DataProvider = new Outlook2007DataProvider();

            outlook2007DataProvider.OutlookApplication = _outlookApplication;
            outlook2007DataProvider.Folder = _folder;
	        recipients.AddRange(outlook2007DataProvider.LoadRecipients(_folder.EntryID));

            return recipients;
        }

        /// <summary>
        /// Gives the same result as LoadRecipients(), reading the default contacts folder whatever
        /// name is passed.
        /// </summary>
        public RecipientCollection LoadRecipientsLazy(string ContactsFolderName)
        {
            return LoadRecipients();
        }

        /// <summary>
        /// Uses one provider for all recipients and saves each without a form; only recipients that
        /// Outlook reports as saved get a new UserCode.
        /// </summary>
        public void InsertRecipients(RecipientCollection recipients)
        {
            Outlook2007DataProvider outlook2007DataProvider = new Outlook2007DataProvider();
            outlook2007DataProvider.OutlookApplication = _outlookApplication;
            outlook2007DataProvider.Folder = _folder;

            foreach (Recipient recipient in recipients)
            {
                outlook2007DataProvider.InsertRecipient(false, recipient);
            }
        }

        public Result UpdateRecipient(Recipient recipient)
        {
            throw new NotImplementedException();
        }

        public Result DeleteRecipients(string ContactsFolderName)
        {
            throw new NotImplementedException();
        }

        public Result DeleteRecipient(string userCode)
        {
            throw new NotImplementedException();
        }

        public Result DeleteRecipients()
        {
            throw new NotImplementedException();
        }

        public int CountRecipients()
        {
            throw new NotImplementedException();
        }

        public RecipientCollection FindRecipients(string ContactsFolderName, string SearchString, bool Advanced)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public RecipientCollection LoadRecipientsLazy(string ContactsFolderName, MessageType Type)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public SortableList<Recipient> LoadRacipientForSorting(string ContactsFolderName, bool Ascending)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public List<Recipient> LoadRacipientListForSorting(string ContactsFolderName, bool Ascending)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public RecipientCollection LoadRecipients(string ContactsFolderName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
