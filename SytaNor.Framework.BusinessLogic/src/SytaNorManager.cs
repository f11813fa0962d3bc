/*
 * Routes the application's messaging, recipient, tree-view, account and search operations to one
 * ISytaNorDataAccessProvider chosen at construction. Most methods compare the stored admin id with
 * SINGLE_USER_ID. When they are equal, the method calls the parameterless sub-provider getter; for
 * any other id it calls the getter overload that takes the id, then forwards the call unchanged. A
 * few methods add their own work: the code-based Send looks up a queued item first, the Delete
 * methods wrap a code in a fresh entity, DeleteAllSentMessage maps a type to a per-type call, and
 * the Find methods pick queued or sent storage by status. A sub-provider getter is called afresh
 * on every operation, so nothing is cached between calls.
 */
using System;
using System.Collections.Generic;

using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.DataAccessLayer;


namespace SytaNor.Framework.BusinessLogic
{
	/// <summary>
	/// Facade over one ISytaNorDataAccessProvider. Each operation fetches a sub-provider for the
	/// current admin id and forwards the call, adding at most small dispatch on message type or
	/// status.
	/// </summary>
	public class SytaNorManager
	{
		#region Constructor
		/// <summary>
		/// Every constructor overwrites this field, because all overloads chain to the two-argument
		/// one, so the initializer value never survives construction. Passing -1 explicitly gives
		/// the same single-user routing as the constructors that take no id.
		/// </summary>
		private int _adminID = SINGLE_USER_ID;
		/// <summary>
		/// The manager keeps its own copy as well as pushing the value to the provider. The getter
		/// therefore returns whatever was last assigned, even when that value was never forwarded.
		/// </summary>
		private object _outlookApplication = null;

		public object OutlookApplication
		{
			get { return _outlookApplication; }
			// Forwards only non-null values, and only when a provider exists. Assigning null
			// clears this copy but leaves the provider's earlier application object in place. The
			// cast requires the provider to be an OutlookDataAccessProvider; with any other
			// implementation a non-null assignment throws InvalidCastException after the field has
			// already been updated.
			set 
			{
				_outlookApplication = value;

				if (value != null && _dataAccessProvider != null)
					((SytaNor.Framework.DataAccessLayer.Outlook2007.OutlookDataAccessProvider) _dataAccessProvider).OutlookApplication = _outlookApplication;
			}
		}
		/// <summary>
		/// Single-user mode with a provider built by the factory; this is equivalent to calling the
		/// two-argument constructor with -1 and the factory's result.
		/// </summary>
		public SytaNorManager() : this(SINGLE_USER_ID, DataAccessProviderFactory.CreateSytaNorDataAccessProvider()) { }
		public SytaNorManager(ISytaNorDataAccessProvider dataAccessProvider) : this(SINGLE_USER_ID, dataAccessProvider) { }
		/// <summary>
		/// Scoped mode for any AdminID other than -1, while the provider still comes from the
		/// factory.
		/// </summary>
		public SytaNorManager(int AdminID) : this(AdminID, DataAccessProviderFactory.CreateSytaNorDataAccessProvider()) { }
		/// <summary>
		/// The provider is not checked for null here. Every forwarding method dereferences it, so a
		/// null provider surfaces as NullReferenceException on the first operation; only the
		/// OutlookApplication setter tolerates it.
		/// </summary>
		public SytaNorManager(int AdminID, ISytaNorDataAccessProvider dataAccessProvider)
		{
			this._dataAccessProvider = dataAccessProvider;
			this._adminID = AdminID;
		}
		#endregion

		#region SendProvider
		/// <summary>
		/// This is the routing pattern shared by nearly every method below. With _adminID 7 the
		/// call becomes GetSpeditionProvider(7).Send(item, Account); with -1 it becomes
		/// GetSpeditionProvider().Send(item, Account). The Result from the spedition provider is
		/// returned untouched.
		/// </summary>
		public Result Send(Fax item, UserAccount Account)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSpeditionProvider().Send(item, Account);
			else
				return _dataAccessProvider.GetSpeditionProvider(_adminID).Send(item, Account);
		}

		/// <summary>
		/// Same routing as the Fax overload. The compile-time type of the argument selects which
		/// Send overload runs.
		/// </summary>
		public Result Send(MMS item, UserAccount Account)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSpeditionProvider().Send(item, Account);
			else
				return _dataAccessProvider.GetSpeditionProvider((_adminID)).Send(item, Account);
		}

		public Result Send(Sms item, UserAccount Account)
		{
			if(_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSpeditionProvider().Send(item, Account);
			else
				return _dataAccessProvider.GetSpeditionProvider(_adminID).Send(item, Account);
		}

		public Result Send(Letter item, UserAccount Account)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSpeditionProvider().Send(item, Account);
			else
				return _dataAccessProvider.GetSpeditionProvider(_adminID).Send(item, Account);
		}

		public Result Send(Voice item, UserAccount Account)
		{
			if(_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSpeditionProvider().Send(item, Account);
			else
				return _dataAccessProvider.GetSpeditionProvider(_adminID).Send(item, Account);
		}

		/// <summary>
		/// Sends a message that is already queued, identified by its code. The matching
		/// GetQueuedX(code) fetches the item through the enqueue provider, and the typed Send
		/// overload receives it, so admin-id routing applies to both the lookup and the send. For
		/// example, Type SMS with code "A1" becomes Send(GetQueuedSMS("A1"), Account). Nothing
		/// checks the looked-up item before it is sent.
		/// </summary>
		public Result Send(string MessageCode, MessageType Type , UserAccount Account)
		{
			switch (Type)
			{
				case MessageType.Voice:
					return Send(GetQueuedVoice(MessageCode), Account);
				case MessageType.Letter:
					return Send(GetQueuedLetter(MessageCode), Account);
				case MessageType.FAX:
					return Send(GetQueuedFAX(MessageCode), Account);
				case MessageType.SMS:
					return Send(GetQueuedSMS(MessageCode), Account);
				case MessageType.MMS:
					return Send(GetQueuedMMS(MessageCode), Account);
				default:
					// Any MessageType value outside the five handled ones produces a failure
					// Result rather than an exception.
					return new Result("KO - Invalid Message Type"); ;
			}
		}
		#endregion

		#region EnqueueProviderProvider
		#region Enqueue a message
		/// <summary>
		/// Adds the item to the queue. Together with GetQueuedX and the code-based Send, this forms
		/// the queue-then-send path.
		/// </summary>
		public Result SendToQueue(Sms item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().SendToQueue(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).SendToQueue(item);
		}

		public Result SendToQueue(MMS item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().SendToQueue(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).SendToQueue(item);
		}

		public Result SendToQueue(Fax item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().SendToQueue(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).SendToQueue(item);
		}

		public Result SendToQueue(Voice item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().SendToQueue(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).SendToQueue(item);
		}

		public Result SendToQueue(Letter item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().SendToQueue(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).SendToQueue(item);
		}
		#endregion

		#region Count queueud messages
		/// <summary>
		/// The enqueue provider counts across all message types; CountQueuedMessages narrows the
		/// count to one type.
		/// </summary>
		public int CountAllQueuedMessages()
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().CountAllQueuedMessages();
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).CountAllQueuedMessages();
		}

		public int CountQueuedMessages(MessageType Type)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().CountQueuedMessages(Type);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).CountQueuedMessages(Type);
		}
		#endregion

		#region Count sent messages
		/// <summary>
		/// Sent counts come from the sent-items provider (GetSendedProvider), not the enqueue
		/// provider, so queued and sent totals are read from separate sub-providers.
		/// </summary>
		public int CountSentMessages(MessageType Type)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().CountSentMessages(Type);
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).CountSentMessages( Type);
		}
		#endregion

		#region Get queued messages
		/// <summary>
		/// The collection getters return every queued item of one type; the string overloads
		/// further down fetch a single item by its code.
		/// </summary>
		public SmsCollection GetQueuedSMS()
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().GetQueuedSMS();
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).GetQueuedSMS();
		}

		public MMSCollection GetQueuedMMS()
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().GetQueuedMMS();
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).GetQueuedMMS();
		}

		public FaxCollection GetQueuedFAX()
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().GetQueuedFAX();
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).GetQueuedFAX();
		}

		public LetterCollection GetQueuedLetter()
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().GetQueuedLetter();
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).GetQueuedLetter();
		}

		public VoiceCollection GetQueuedVoice()
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().GetQueuedVoice();
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).GetQueuedVoice();
		}

		/// <summary>
		/// Send(string, MessageType, UserAccount) uses this for its SMS case; the other single-item
		/// getters serve the remaining four cases.
		/// </summary>
		public Sms GetQueuedSMS(string SmsCode)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().GetQueuedSMS(SmsCode);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).GetQueuedSMS(SmsCode);
		}

		public MMS GetQueuedMMS(string MmsCode)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().GetQueuedMMS( MmsCode);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).GetQueuedMMS(MmsCode);
		}	

		public Fax GetQueuedFAX(string FAXCode)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().GetQueuedFAX(FAXCode);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).GetQueuedFAX(FAXCode);
		}

		public Letter GetQueuedLetter(string LetterCode)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().GetQueuedLetter(LetterCode);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).GetQueuedLetter(LetterCode);
		}

		public Voice GetQueuedVoice(string PhoneCode)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().GetQueuedVoice(PhoneCode);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).GetQueuedVoice(PhoneCode);
		}
		#endregion

		#region Get sent messages
		/// <summary>
		/// The sent-message getters mirror the queued ones but read through GetSendedProvider. Each
		/// type again has a collection form and a single-item-by-code form.
		/// </summary>
		public SmsCollection GetSentSMS()
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().GetSentSMS();
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).GetSentSMS();
		}

		public MMSCollection GetSentMMS()
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().GetSentMMS();
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).GetSentMMS();
		}

		public MMS GetSentMMS(string MmsCode)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().GetSentMMS(MmsCode);
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).GetSentMMS(MmsCode);
		}

		public Sms GetSentSMS(string SmsCode)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().GetSentSMS(SmsCode);
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).GetSentSMS( SmsCode);
		}

		public Fax GetSentFAX(string FAXCode)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().GetSentFAX(FAXCode);
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).GetSentFAX( FAXCode);
		}

		public Letter GetSentLetter(string LetterCode)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().GetSentLetter(LetterCode);
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).GetSentLetter(LetterCode);
		}

		public Voice GetSentVoice(string PhoneCode)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().GetSentVoice(PhoneCode);
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).GetSentVoice(PhoneCode);
		}

		public FaxCollection GetSentFAX()
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().GetSentFAX();
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).GetSentFAX();
		}

		public LetterCollection GetSentLetter()
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().GetSentLetter();
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).GetSentLetter();
		}

		public VoiceCollection GetSentVoice()
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().GetSentVoice();
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).GetSentVoice();
		}
		#endregion

		#region Delete sended message
		/// <summary>
		/// The provider's DeleteSentMessage receives a new Sms in which only SMSCode is set. Every
		/// other property keeps whatever the Sms constructor gives it, so the code alone identifies
		/// the message to delete.
		/// </summary>
		public Result DeleteSentSMS(string SMSCode)
		{
			Sms item = new Sms();
			item.SMSCode = SMSCode;
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().DeleteSentMessage(item);
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).DeleteSentMessage(item);
		}

		public Result DeleteSentMMS(string MMSCode)
		{
			MMS item = new MMS();
			item.MmsCode = MMSCode;
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().DeleteSentMessage(item);
			// With no else, this return covers every non-single-user id, which behaves the same as
			// the if/else form in the sibling methods.
			return _dataAccessProvider.GetSendedProvider(_adminID).DeleteSentMessage(item);
		}

		public Result DeleteSentFAX(string FAXCode)
		{
			Fax item = new Fax();
			item.FaxCode = FAXCode;
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().DeleteSentMessage(item);
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).DeleteSentMessage(item);
		}

		public Result DeleteSentLetter(string LetterCode)
		{
			Letter item = new Letter();
			item.LetterCode = LetterCode;
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().DeleteSentMessage(item);
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).DeleteSentMessage(item);
		}

		public Result DeleteSentVoice(string VoiceCode)
		{
			Voice item = new Voice();
			item.VoiceCode = VoiceCode;
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetSendedProvider().DeleteSentMessage(item);
			else
				return _dataAccessProvider.GetSendedProvider(_adminID).DeleteSentMessage(item);
		}
		#endregion

		#region Delete Queued messages
		/// <summary>
		/// Queued deletions follow the same pattern: an entity carrying only its code goes to the
		/// enqueue provider's DeleteQueuedMessage.
		/// </summary>
		public Result DeleteQueuedSMS(string SMSCode)
		{
			Sms item = new Sms();
			item.SMSCode = SMSCode;
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().DeleteQueuedMessage(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).DeleteQueuedMessage(item);
		}

		/// <summary>
		/// Runs the schema upgrade through the SQLite sub-provider, scoped by admin id like the
		/// message operations. It returns nothing, so any failure reaches the caller only as an
		/// exception from the provider.
		/// </summary>
		public void UpgradeDatabase()
		{
			if (_adminID == SINGLE_USER_ID)
				_dataAccessProvider.GetSQLiteProvider().UpgradeDataBase();
			else
				_dataAccessProvider.GetSQLiteProvider(_adminID).UpgradeDataBase();
		}

		public Result DeleteQueuedMMS(string MMSCode)
		{
			MMS item = new MMS();
			item.MmsCode = MMSCode;
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().DeleteQueuedMessage(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).DeleteQueuedMessage(item);
		}

		public Result DeleteQueuedFAX(string FAXCode)
		{
			Fax item = new Fax();
			item.FaxCode = FAXCode;
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().DeleteQueuedMessage(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).DeleteQueuedMessage(item);
		}

		public Result DeleteQueuedLetter(string LetterCode)
		{
			Letter item = new Letter();
			item.LetterCode = LetterCode;
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().DeleteQueuedMessage(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).DeleteQueuedMessage(item);
		}

		public Result DeleteQueuedVoice(string VoiceCode)
		{
			Voice item = new Voice();
			item.VoiceCode = VoiceCode;
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().DeleteQueuedMessage(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).DeleteQueuedMessage(item);
		}
		#endregion

		/// <summary>
		/// The sent provider exposes one delete-all method per type, so this method maps the type
		/// itself. The mapping is written twice, once for the unscoped provider and once for the
		/// scoped one, and both switches must change together. A MessageType outside the five cases
		/// matches no branch, and the method returns without deleting or reporting anything.
		/// </summary>
		public void DeleteAllSentMessage(MessageType Type)
		{
			if (_adminID == SINGLE_USER_ID)
			{
				switch (Type)
				{
					case MessageType.Voice:
						_dataAccessProvider.GetSendedProvider().DeleteAllSentVoice();
						break;
					case MessageType.Letter:
						_dataAccessProvider.GetSendedProvider().DeleteAllSentLetter();
						break;
					case MessageType.FAX:
						_dataAccessProvider.GetSendedProvider().DeleteAllSentFAX();
						break;
					case MessageType.SMS:
						_dataAccessProvider.GetSendedProvider().DeleteAllSentSMS();
						break;
					case MessageType.MMS:
						_dataAccessProvider.GetSendedProvider().DeleteAllSentMMS();
						break;
				}
			}
			else
			{
				switch (Type)
				{
					case MessageType.Voice:
						_dataAccessProvider.GetSendedProvider(_adminID).DeleteAllSentVoice();
						break;
					case MessageType.Letter:
						_dataAccessProvider.GetSendedProvider(_adminID).DeleteAllSentLetter();
						break;
					case MessageType.FAX:
						_dataAccessProvider.GetSendedProvider(_adminID).DeleteAllSentFAX();
						break;
					case MessageType.SMS:
						_dataAccessProvider.GetSendedProvider(_adminID).DeleteAllSentSMS();
						break;
					case MessageType.MMS:
						_dataAccessProvider.GetSendedProvider(_adminID).DeleteAllSentMMS();
						break;
				}
			}
		}

		/// <summary>
		/// Unlike the sent side, the enqueue provider takes the type directly, so no mapping
		/// happens here.
		/// </summary>
		public void DeleteAllQueuedMessage(MessageType Type)
		{
			if (_adminID == SINGLE_USER_ID)
				_dataAccessProvider.GetEnqueueProvider().DeleteAllQueuedMessages(Type);
			else
				_dataAccessProvider.GetEnqueueProvider(_adminID).DeleteAllQueuedMessages(Type);
		}

		#region Update queueud message
		/// <summary>
		/// Writes changes to an item that is still queued. This class offers no update path for
		/// sent items.
		/// </summary>
		public Result UpdateQueuedMessage(Sms item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().UpdateQueuedMessage(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).UpdateQueuedMessage(item);
		}

		public Result UpdateQueuedMessage(MMS item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().UpdateQueuedMessage(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).UpdateQueuedMessage(item);
		}

		public Result UpdateQueuedMessage(Fax item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().UpdateQueuedMessage(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).UpdateQueuedMessage(item);
		}

		public Result UpdateQueuedMessage(Voice item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().UpdateQueuedMessage(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).UpdateQueuedMessage(item);
		}

		public Result UpdateQueuedMessage(Letter item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetEnqueueProvider().UpdateQueuedMessage(item);
			else
				return _dataAccessProvider.GetEnqueueProvider(_adminID).UpdateQueuedMessage(item);
		}
		#endregion
		#endregion

		#region OutlookProvider
		/// <summary>
		/// Reads all recipients through the recipients provider. The string overload below goes to
		/// the Outlook 2007 provider instead, whereas LoadRecipientsByFolder sends a folder name to
		/// the recipients provider. The two single-string entry points therefore reach different
		/// sub-providers.
		/// </summary>
		public RecipientCollection LoadRecipients()
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetRecipientsProvider().LoadRecipients();
			else
				return _dataAccessProvider.GetRecipientsProvider(_adminID).LoadRecipients();
		}

		/// <summary>
		/// Takes a contacts folder id and is served by the Outlook 2007 sub-provider, not the
		/// recipients provider.
		/// </summary>
		public RecipientCollection LoadRecipients(string contactsFolderID)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetOutlook2007Provider().LoadRecipients(contactsFolderID);
			else
				return _dataAccessProvider.GetOutlook2007Provider(_adminID).LoadRecipients(contactsFolderID);
		}

		/// <summary>
		/// Despite its different name, this calls the recipients provider's string overload of
		/// LoadRecipients with the folder name.
		/// </summary>
		public RecipientCollection LoadRecipientsByFolder(string ContactsFolderName)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetRecipientsProvider().LoadRecipients(ContactsFolderName);
			else
				return _dataAccessProvider.GetRecipientsProvider(_adminID).LoadRecipients(ContactsFolderName);
		}

		/// <summary>
		/// The web sub-provider answers this, even though its argument is a contacts folder name
		/// like the recipient methods take.
		/// </summary>
		public bool IsSHaredFolder(string ContactsFolderName)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetWebProvider().IsSHaredFolder(ContactsFolderName);
			else
				return _dataAccessProvider.GetWebProvider(_adminID).IsSHaredFolder(ContactsFolderName);
		}

		/// <summary>
		/// This two-argument InsertRecipient goes through the Outlook 2007 provider and passes
		/// showContactForm along. The one-argument overload further down stores through the
		/// recipients provider instead.
		/// </summary>
		public bool InsertRecipient(bool showContactForm, Recipient item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetOutlook2007Provider().InsertRecipient(showContactForm, item);
			else
				return _dataAccessProvider.GetOutlook2007Provider(_adminID).InsertRecipient(showContactForm, item);
		}

		/// <summary>
		/// Forwards to the provider's LoadRacipientForSorting with Ascending unchanged, so the
		/// provider applies the ordering.
		/// </summary>
		public SortableList<Recipient> LoadRecipientForSorting(string ContactsFolderName, bool Ascending)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetRecipientsProvider().LoadRacipientForSorting(ContactsFolderName, Ascending);
			else
				return _dataAccessProvider.GetRecipientsProvider(_adminID).LoadRacipientForSorting(ContactsFolderName, Ascending);
		}

		/// <summary>
		/// Same arguments as LoadRecipientForSorting, but the provider returns a plain
		/// List&lt;Recipient&gt; instead of a SortableList.
		/// </summary>
		public List<Recipient> LoadRecipientListForSorting(string ContactsFolderName, bool Ascending)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetRecipientsProvider().LoadRacipientListForSorting(ContactsFolderName, Ascending);
			else
				return _dataAccessProvider.GetRecipientsProvider(_adminID).LoadRacipientListForSorting(ContactsFolderName, Ascending);
		}

		public RecipientCollection LoadRecipientsLazy(string ContactsFolderName)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetRecipientsProvider().LoadRecipientsLazy(ContactsFolderName);
			else
				return _dataAccessProvider.GetRecipientsProvider(_adminID).LoadRecipientsLazy(ContactsFolderName);
		}

		/// <summary>
		/// Passes a message type to the provider along with the folder name.
		/// </summary>
		public RecipientCollection LoadRecipientsLazy(string ContactsFolderName, MessageType Type)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetRecipientsProvider().LoadRecipientsLazy(ContactsFolderName, Type);
			else
				return _dataAccessProvider.GetRecipientsProvider(_adminID).LoadRecipientsLazy(ContactsFolderName, Type);
		}

		#endregion

		#region RecipientProvider
		/// <summary>
		/// Always uses the parameterless GetDynamicItemsProvider, whatever _adminID holds.
		/// InsertDynamicRecipientItem performs the same Insert with admin-id routing.
		/// </summary>
		public void InserDynamicItem(DynamicItem Item)
		{
			_dataAccessProvider.GetDynamicItemsProvider().Insert(Item);
		}

		/// <summary>
		/// The one-argument form stores through the recipients provider and returns the provider's
		/// bool unchanged.
		/// </summary>
		public bool InsertRecipient(Recipient item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetRecipientsProvider().InsertRecipient(item);
			else
				return _dataAccessProvider.GetRecipientsProvider(_adminID).InsertRecipient(item);
		}

		public void InsertRecipients(RecipientCollection recipient)
		{
			if (_adminID == SINGLE_USER_ID)
				_dataAccessProvider.GetRecipientsProvider().InsertRecipients(recipient);
			else
				_dataAccessProvider.GetRecipientsProvider(_adminID).InsertRecipients(recipient);
		}

		public Recipient LoadRecipient(string userCode)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetRecipientsProvider().LoadRecipient(userCode);
			else
				return _dataAccessProvider.GetRecipientsProvider(_adminID).LoadRecipient(userCode);
		}

		public Result UpdateRecipient(Recipient recipient)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetRecipientsProvider().UpdateRecipient(recipient);
			else
				return _dataAccessProvider.GetRecipientsProvider(_adminID).UpdateRecipient(recipient);
		}

		/// <summary>
		/// Deletes by user code, which is passed as a string rather than wrapped in an entity as
		/// the message deletes are.
		/// </summary>
		public void DeleteRecipeint(string userCode)
		{
			if (_adminID == SINGLE_USER_ID)
				_dataAccessProvider.GetRecipientsProvider().DeleteRecipient(userCode);
			else
				_dataAccessProvider.GetRecipientsProvider(_adminID).DeleteRecipient(userCode);
		}

		/// <summary>
		/// Calls the provider's parameterless DeleteRecipients; the folder variant below passes a
		/// folder name to its overload.
		/// </summary>
		public void DeleteAllRecipeints()
		{
			if (_adminID == SINGLE_USER_ID)
				_dataAccessProvider.GetRecipientsProvider().DeleteRecipients();
			else
				_dataAccessProvider.GetRecipientsProvider(_adminID).DeleteRecipients();
		}

		public void DeleteAllRecipeintsInFolder(string ContactsFolderName)
		{
			if (_adminID == SINGLE_USER_ID)
				_dataAccessProvider.GetRecipientsProvider().DeleteRecipients(ContactsFolderName);
			else
				_dataAccessProvider.GetRecipientsProvider(_adminID).DeleteRecipients(ContactsFolderName);
		}

		public int CountRecipients()
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetRecipientsProvider().CountRecipients();
			else
				return _dataAccessProvider.GetRecipientsProvider(_adminID).CountRecipients();
		}
		#endregion

		#region SenderProvider
		/// <summary>
		/// Always uses the parameterless GetSenderProvider, so _adminID has no effect. The same
		/// holds for the registration, credit and user-data methods below.
		/// </summary>
		public void InsertSender(Consumer sender)
		{
			_dataAccessProvider.GetSenderProvider().InsertSender(sender);
		}
		#endregion

		#region WebProvider
		/// <summary>
		/// Username and Password reach the sender provider as given, and its Validation result
		/// comes back unchanged.
		/// </summary>
		public Validation CheckRegistration( string Username, string Password )
		{
			return _dataAccessProvider.GetSenderProvider().CheckRegistration( Username,  Password);
		}

		public Validation Register( Consumer UserToRegister)
		{
			return _dataAccessProvider.GetSenderProvider().Register( UserToRegister);
		}

		public Validation CheckActivationCode( string Username, string Password, string ActivationCode)
		{
			return _dataAccessProvider.GetSenderProvider().CheckActivationCode( Username,  Password,  ActivationCode);
		}
		
		/// <summary>
		/// Like CheckActivationCode, but also hands the licence code to the sender provider in the
		/// same call.
		/// </summary>
		public Validation CheckActivationCodeAndlicence( string Username, string Password, string ActivationCode, string LicenceCode)
		{
			return _dataAccessProvider.GetSenderProvider().CheckActivationCodeAndlicence( Username,  Password, ActivationCode, LicenceCode);
		}

		#endregion

		#region VoIPProvider
		/// <summary>
		/// The only call to the VoIP sub-provider. It ignores _adminID and returns the provider's
		/// string unchanged.
		/// </summary>
		public string CheckPhoneNumber( string PhoneNumber , string VoIPOperator)
		{
			return _dataAccessProvider.GetVoipProvider().CheckPhoneNumber( PhoneNumber , VoIPOperator);
		}

		/// <summary>
		/// Although these methods are grouped with VoIP, GetUserData and both credit checks go to
		/// the sender provider.
		/// </summary>
		public Consumer GetUserData(string Username, string Password)
		{
			return _dataAccessProvider.GetSenderProvider().GetUserData(Username, Password);
		}

		public string CheckCredit( string Username, string Password)
		{
			return _dataAccessProvider.GetSenderProvider().CheckCredit( Username,  Password);
		}

		public string CheckVoipCredit(string Username, string Password)
		{
			return _dataAccessProvider.GetSenderProvider().CheckVoipCredit(Username, Password);
		}

		#endregion

		#region DynamicItemsProvider
		/// <summary>
		/// Wraps RecipientCode in a new Recipient with only UserCode set, then calls the same Get
		/// as the Recipient overload below. Both overloads therefore reach the provider in the same
		/// way.
		/// </summary>
		public DynamicItemCollection LoadDynamicRecipientItems(string RecipientCode)
		{
			Recipient item = new Recipient();
			item.UserCode = RecipientCode;

			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetDynamicItemsProvider().Get(item);
			else
				return _dataAccessProvider.GetDynamicItemsProvider(_adminID).Get(item);
		}

		public DynamicItemCollection LoadDynamicRecipientItems(Recipient Item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetDynamicItemsProvider().Get(Item);
			else
				return _dataAccessProvider.GetDynamicItemsProvider(_adminID).Get(Item);
		}

		/// <summary>
		/// Routed by admin id, unlike InserDynamicItem above.
		/// </summary>
		public void UpdateDynamicRecipientItem(DynamicItem Item)
		{
			if (_adminID == SINGLE_USER_ID)
				_dataAccessProvider.GetDynamicItemsProvider().Update(Item);
			else
				_dataAccessProvider.GetDynamicItemsProvider(_adminID).Update(Item);
		}

		public void InsertDynamicRecipientItem(DynamicItem Item)
		{
			if (_adminID == SINGLE_USER_ID)
				_dataAccessProvider.GetDynamicItemsProvider().Insert(Item);
			else
				_dataAccessProvider.GetDynamicItemsProvider(_adminID).Insert(Item);
		}
		#endregion

		#region TiewViewDataProvider
		/// <summary>
		/// The tree-view methods all use GetTreeViewDataProvider with the usual admin-id routing;
		/// nodes are addressed by name or passed as TreeNodeItem.
		/// </summary>
		public TreeNodeItem GetRootNode()
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetTreeViewDataProvider().GetRootNode();
			else
				return _dataAccessProvider.GetTreeViewDataProvider(_adminID).GetRootNode();
		}

		public TreeNodeItem GetSingleNode(string NodeName)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetTreeViewDataProvider().GetSingleNode(NodeName);
			else
				return _dataAccessProvider.GetTreeViewDataProvider(_adminID).GetSingleNode(NodeName);
		}

		/// <summary>
		/// Returns the children of the node named ParentName, as the provider resolves that name.
		/// </summary>
		public TreeNodesCollection GetChildNodes(string ParentName)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetTreeViewDataProvider().GetChildNodes(ParentName);
			else
				return _dataAccessProvider.GetTreeViewDataProvider(_adminID).GetChildNodes(ParentName);
		}

		public Result SaveTreeNode(TreeNodeItem Item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetTreeViewDataProvider().SaveNode(Item);
			else
				return _dataAccessProvider.GetTreeViewDataProvider(_adminID).SaveNode(Item);
		}

		/// <summary>
		/// The Guid becomes text through Guid.ToString(), which uses the "D" format: 32 hex digits
		/// grouped 8-4-4-4-12 with hyphens, 36 characters in all. RequestSharedTreeNode converts
		/// its Guid the same way, so equal Guids reach the provider as identical text.
		/// </summary>
		public Result ShareTreeNode(string NodeName, string Password, Guid ShareCode, ShareOptions Permissions)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetTreeViewDataProvider().ShareTreeNode(NodeName, Password, ShareCode.ToString(), Permissions);
			else
				return _dataAccessProvider.GetTreeViewDataProvider(_adminID).ShareTreeNode(NodeName, Password, ShareCode.ToString(), Permissions);
		}

		/// <summary>
		/// The argument order differs from ShareTreeNode: here the share code comes before the
		/// password.
		/// </summary>
		public Result RequestSharedTreeNode(string NodeName, Guid ShareCode, string Password)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetTreeViewDataProvider().RequestSharedTreeNode(NodeName, ShareCode.ToString(), Password);
			else
				return _dataAccessProvider.GetTreeViewDataProvider(_adminID).RequestSharedTreeNode(NodeName, ShareCode.ToString(), Password);
		}

		public Result RemoveTreeNodeSharing(TreeNodeItem Item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetTreeViewDataProvider().RemoveTreeNodeSharing(Item);
			else
				return _dataAccessProvider.GetTreeViewDataProvider(_adminID).RemoveTreeNodeSharing(Item);
		}

		public Result DeleteTreeNode(TreeNodeItem Item)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetTreeViewDataProvider().DeleteNode(Item);
			else
				return _dataAccessProvider.GetTreeViewDataProvider(_adminID).DeleteNode(Item);
		}

		public Result UpdateNodeDisplayName(string NodeName, string NewLabel)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetTreeViewDataProvider().UpdateNodeDisplayName(NodeName, NewLabel);
			else
				return _dataAccessProvider.GetTreeViewDataProvider(_adminID).UpdateNodeDisplayName(NodeName, NewLabel);
		}

		/// <summary>
		/// Seeds the default tree data through the tree-view provider for the current admin scope.
		/// </summary>
		public void InsertDefaultTreeData()
		{
			if (_adminID == SINGLE_USER_ID)
				_dataAccessProvider.GetTreeViewDataProvider().InsertDefaultTreeData();
			else
				_dataAccessProvider.GetTreeViewDataProvider(_adminID).InsertDefaultTreeData();
		}

		/// <summary>
		/// Takes the share code as a string rather than a Guid, so this method applies no
		/// conversion.
		/// </summary>
		public string GetSharedContactFolderFromSharedCode(string SharedCode)
		{
			if (_adminID == SINGLE_USER_ID)
				return _dataAccessProvider.GetTreeViewDataProvider().GetSharedContactFolderFromSharedCode(SharedCode);
			else
				return _dataAccessProvider.GetTreeViewDataProvider(_adminID).GetSharedContactFolderFromSharedCode(SharedCode);
		}
		#endregion

		#region Search Provider
		/// <summary>
		/// Always queries the parameterless recipients provider, ignoring _adminID, and passes
		/// Advanced along as given.
		/// </summary>
		public RecipientCollection FindRecipients(string ContactsFolderName, string SearchString, bool Advanced)
		{
			return _dataAccessProvider.GetRecipientsProvider().FindRecipients(ContactsFolderName, SearchString, Advanced);
		}

		/// <summary>
		/// Only MessageStatus.Queued searches the queue; every other status searches sent messages.
		/// Both branches use parameterless providers, so _adminID does not scope the search. For
		/// example, Status Queued with "abc" calls FindQueuedMMS("abc").
		/// </summary>
		public MMSCollection FindMMS(MessageStatus Status, string SearchString)
		{
			if (Status == MessageStatus.Queued)
				return _dataAccessProvider.GetEnqueueProvider().FindQueuedMMS(SearchString);
			else
				return _dataAccessProvider.GetSendedProvider().FindSentMMS(SearchString);
		}

		/// <summary>
		/// Same status split and unscoped providers as FindMMS.
		/// </summary>
		public SmsCollection FindSMS(MessageStatus Status, string SearchString)
		{
			if (Status == MessageStatus.Queued)
				return _dataAccessProvider.GetEnqueueProvider().FindQueuedSMS(SearchString);
			else
				return _dataAccessProvider.GetSendedProvider().FindSentSMS(SearchString);
		}

		public FaxCollection FindFax(MessageStatus Status, string SearchString)
		{
			if (Status == MessageStatus.Queued)
				return _dataAccessProvider.GetEnqueueProvider().FindQueuedFax(SearchString);
			else
				return _dataAccessProvider.GetSendedProvider().FindSentFax(SearchString);
		}

		public LetterCollection FindLetter(MessageStatus Status, string SearchString)
		{
			if (Status == MessageStatus.Queued)
				return _dataAccessProvider.GetEnqueueProvider().FindQueuedLetter(SearchString);
			else
				return _dataAccessProvider.GetSendedProvider().FindSentLetter(SearchString);
		}

		/// <summary>
		/// Same pattern again: a Queued status goes to FindQueuedVoice, and every other status goes
		/// to FindSentVoice.
		/// </summary>
		public VoiceCollection FindVoice(MessageStatus Status, string SearchString)
		{
			if (Status == MessageStatus.Queued)
				return _dataAccessProvider.GetEnqueueProvider().FindQueuedVoice(SearchString);
			else
				return _dataAccessProvider.GetSendedProvider().FindSentVoice(SearchString);
		}
		#endregion

		#region Handlers

		/// <summary>
		/// This sentinel admin id selects the parameterless sub-provider getters; any other value,
		/// including 0, is forwarded as an admin id. The _adminID initializer above can use it
		/// because C# allows a constant to be referenced before its declaration.
		/// </summary>
		private const int SINGLE_USER_ID = -1;
		/// <summary>
		/// The constructor sets this field, and nothing in this class reassigns it afterwards.
		/// Every operation and the OutlookApplication setter read it.
		/// </summary>
		private ISytaNorDataAccessProvider _dataAccessProvider = null;

		#endregion
	}
}
