using System;
using SytaNor.Framework.EntitiesAndCollections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.Utility;

namespace SytaNor.Clients.CommonForms.Utility
{
    /// <summary>
    /// SearchHelper class
    /// </summary>
    public class SearchHelper
    {
        /// <summary>
        /// Runs each search through a new SytaNorManager and keeps the last result for each kind
        /// of message and for contacts.
        /// </summary>
        private const int NOT_FOUND = -1;
        /// <summary>
        /// Every message search filters by this status. It is Received unless it is set before
        /// searching.
        /// </summary>
        private MessageStatus _searchMessageStatus = MessageStatus.Received;
        private string _folderName = string.Empty;
        /// <summary>
        /// Only SearchContacts uses this, as the folder to search in.
        /// </summary>
        private string _folderSearchName = string.Empty;

        /// <summary>
        /// Each result stays null until its own search runs, and each search replaces only its own
        /// result.
        /// </summary>
        private SmsCollection _findSMSCollection = null;
        private FaxCollection _findFaxCollection = null;
        private VoiceCollection _findVoiceCollection = null;
        private MMSCollection _findMMSCollection = null;
        private LetterCollection _findLetterCollection = null;
        private RecipientCollection _findRecipientCollection = null;

        /// <summary>
        /// FolderName
        /// </summary>
        public string FolderName
        {
            get { return _folderName; }
            set { _folderName = value; }
        }

        /// <summary>
        /// FolderSearchName
        /// </summary>
        public string FolderSearchName
        {
            get { return _folderSearchName; }
            set { _folderSearchName = value; }
        }

        /// <summary>
        /// SearchMessageStatus
        /// </summary>
        public MessageStatus SearchMessageStatus
        {
            get { return _searchMessageStatus; }
            set { _searchMessageStatus = value; }
        }

        /// <summary>
        /// FindSMSCollection
        /// </summary>
        public SmsCollection FindSMSCollection
        {
            get { return _findSMSCollection; }
        }

        /// <summary>
        /// FindMMSCollection
        /// </summary>
        public MMSCollection FindMMSCollection
        {
            get { return _findMMSCollection; }
        }

        /// <summary>
        /// FindFaxCollection
        /// </summary>
        public FaxCollection FindFaxCollection
        {
            get { return _findFaxCollection; }
        }

        /// <summary>
        /// FindVoiceCollection
        /// </summary>
        public VoiceCollection FindVoiceCollection
        {
            get { return _findVoiceCollection; }
        }

        /// <summary>
        /// FindLetterCollection
        /// </summary>
        public LetterCollection FindLetterCollection
        {
            get { return _findLetterCollection; }
        }

        /// <summary>
        /// FindRecipientCollection
        /// </summary>
        public RecipientCollection FindRecipientCollection
        {
            get { return _findRecipientCollection; }
        }

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public SearchHelper()
        {

        }

        /// <summary>
        /// Search a SMS
        /// </summary>
        /// <param name="SearchString"></param>
        public void SearchSMS(string SearchString)
        {
            // A new manager is made for each search; only the results are kept between calls.
            _findSMSCollection = new SytaNorManager().FindSMS(_searchMessageStatus, SearchString);
        }

        /// <summary>
        /// Search a MMS
        /// </summary>
        /// <param name="SearchString"></param>
        public void SearchMMS(string SearchString)
        {
            _findMMSCollection = new SytaNorManager().FindMMS(_searchMessageStatus, SearchString);
        }

        /// <summary>
        /// Search a FAX
        /// </summary>
        /// <param name="SearchString"></param>
        public void SearchFAX(string SearchString)
        {
            _findFaxCollection = new SytaNorManager().FindFax(_searchMessageStatus, SearchString);
        }

        /// <summary>
        /// Search a VOICE
        /// </summary>
        /// <param name="SearchString"></param>
        public void SearchVoice(string SearchString)
        {
            _findVoiceCollection = new SytaNorManager().FindVoice(_searchMessageStatus, SearchString);
        }

        /// <summary>
        /// Search a LETTER
        /// </summary>
        /// <param name="SearchString"></param>
        public void SearchLetter(string SearchString)
        {
            _findLetterCollection = new SytaNorManager().FindLetter(_searchMessageStatus, SearchString);
        }

        /// <summary>
        /// Search a Contacts
        /// </summary>
        /// <param name="SearchString"></param>
        public void SearchContacts(string SearchString)
        {
            // True only in Standard mode, and any other mode passes false. The mode is read on
            // each call, so a change applies to the next search.
            Boolean defaultSearch = SytaNorManagerStatus.SytanorContactsSearchMode == SytaNorManagerStatus.CurrentSearchMode.Standard;
            _findRecipientCollection = new SytaNorManager().FindRecipients(_folderSearchName, SearchString, defaultSearch);
        }
    }
}
