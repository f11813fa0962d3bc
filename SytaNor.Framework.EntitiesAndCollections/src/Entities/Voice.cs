/*
 * Voice is a Message for phone calls. Recipients are reached by home, mobile or work number, and
 * the call plays either a text-to-speech message or attachments; it also keeps a provider code, a
 * cost, a duration and notification details. Unless the call is view-only, construction reads the
 * default phone prefix (falling back to +39) and makes a temp job folder named after LocalCode.
 * IsValid collects errors according to status and content, and normalises all three phone numbers
 * of each recipient as it goes. ToSearchString joins mobile numbers, attachment names, the text
 * and codes with the separator.
 */
using System;
using System.Configuration;
using System.Text;
using System.IO;
using System.Xml.Serialization;

using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.EntitiesAndCollections.Entities {
	/// <summary>
	/// No constructor here assigns Attachments, so it stays null unless it is set, and IsValid
	/// handles that case.
	/// </summary>
	[Serializable]
	public class Voice : Message {

		//Properties
		private string _voiceMessageCode = string.Empty;
		public string VoiceMessageCode {
			get { return _voiceMessageCode; }
			set { _voiceMessageCode = value; }
		}
		/// <summary>
		/// NaN means no cost is known yet. IsValid reports Voice_NoVoiceCostAfterSent while it is
		/// still NaN in Sent, WaitingNotify or Notified status.
		/// </summary>
		private double _voiceMessageCost = Double.NaN;
		public double VoiceMessageCost {
			get { return _voiceMessageCost; }
			set { _voiceMessageCost = value; }
		}
		/// <summary>
		/// Only ToSearchString uses this field; IsValid and Equals use VoiceMessageCode instead.
		/// </summary>
		private string _voiceCode = string.Empty;
		public string VoiceCode {
			get { return _voiceCode; }
			set { _voiceCode = value; }
		}
		private DateTime? _notificationDate = null;
		public DateTime? NotificationDate {
			get { return _notificationDate; }
			set { _notificationDate = value; }
		}
		private string _notificationResult  = string.Empty;
		public string NotificationResult {
			get { return _notificationResult; }
			set { _notificationResult = value; }
		}
		private string _textToSpeechMessage = string.Empty;
		public string TextToSpeechMessage {
			get { return _textToSpeechMessage; }
			set { _textToSpeechMessage = value; }
		}
		private RecipientCollection _recipients;
		public RecipientCollection Recipients {
			get { return _recipients; }
			set { _recipients = value; }
		}
		private RecipientPhoneTypes _recipientPhoneType = RecipientPhoneTypes.AllPhones;
		public RecipientPhoneTypes RecipientPhoneType {
			get { return _recipientPhoneType; }
			set { _recipientPhoneType = value; }
		}
		
		private int _numberOfSeconds;
		public int NumberOfSeconds {
			get { return _numberOfSeconds; }
			set { _numberOfSeconds = value; }
		}
		
		/// <summary>
		/// This stays empty for a view-only call, so numbers without + or 00 then get no country
		/// code during IsValid.
		/// </summary>
		private string _defaultPhonePrefix = string.Empty;

		public override MessageType Type {
			get { return MessageType.Voice; }
		}

		/// <summary>
		/// Gives the call a fresh GUID as LocalCode, and with it a new temp job folder.
		/// </summary>
		public Voice() : this(Guid.NewGuid().ToString()) {		
		}
		/// <summary>
		/// With ViewOnly true, InizializeVoice is skipped: there is no prefix lookup and no job
		/// folder, only a GUID LocalCode. With false, the full setup runs and recreates the
		/// recipient collection made just above.
		/// </summary>
		public Voice(bool ViewOnly) {
			this._recipients = new RecipientCollection();
			this.Status = SpeditionStatus.NotElaborated;

			if (!ViewOnly) {
				this.InizializeVoice(Guid.NewGuid().ToString());
			} else {
				this.LocalCode = Guid.NewGuid().ToString();
			}	
		}
		public Voice(string localCode) {
			this.InizializeVoice(localCode);
		}
		/// <summary>
		/// A missing key and a settings exception both give +39. The folder under the temp path
		/// named after LocalCode is created if it is absent, and JobPath is set only if the folder
		/// exists afterwards.
		/// </summary>
		private void InizializeVoice(string LocalCode) {
			try {
				_defaultPhonePrefix = ConfigurationManager.AppSettings["DefaultPhonePrefix"];
			} catch (Exception) {
				_defaultPhonePrefix = "+39";
			}
			if (_defaultPhonePrefix == null) {
				_defaultPhonePrefix = "+39";
			}

			this._recipients = new RecipientCollection();
			this.Status = SpeditionStatus.NotElaborated;
			
			this.LocalCode = LocalCode;

			string sPath = string.Empty;
			sPath = Path.Combine(Path.GetTempPath(), this.LocalCode);
			System.IO.Directory.CreateDirectory(sPath);
			if (Directory.Exists(sPath)) {
				this.JobPath = sPath;
			}
		}

		/// <summary>
		/// Unlike the base Equals, this compares VoiceMessageCode, so two unsent calls with empty
		/// codes count as equal.
		/// </summary>
		public bool Equals(Voice message) {
			if (message == null) {
				return false;
			}
			if (!this.Type.Equals(message.Type) || !this._voiceMessageCode.Equals(message.VoiceMessageCode)) {
				return false;
			}
			return true;
		}
		public override Validation IsValid() {
			Validation validation = new Validation(true);
			// Each failure gets its own Error instance with its own ErrorType.
			Error error = new Error(this.GetType());

			// Ready is reported as Voice_BadSpeditionStatus, and checking continues so that all
			// errors are collected.
			if (this.Status == SpeditionStatus.Ready) {
				validation.Validated = false;
				error = new Error(this.GetType());
				error.ErrorType = ErrorTypes.Voice_BadSpeditionStatus;
				validation.ErrorCollection.Add(error);
			}

			if (this._recipients == null) {
				validation.Validated = false;
				error = new Error(this.GetType());
				error.ErrorType = ErrorTypes.Voice_NoRecipients;
				validation.ErrorCollection.Add(error);
			} else {
				if (this._recipients.Count == 0) {
					validation.Validated = false;
					error = new Error(this.GetType());
					error.ErrorType = ErrorTypes.Voice_NoRecipients;
					validation.ErrorCollection.Add(error);
				} else {
					foreach (Recipient recipient in this._recipients) {
						// A recipient is usable when any one of its three numbers is non-empty.
						// One error is added per recipient that has none.
						if (string.IsNullOrEmpty(recipient.PhoneHome) && string.IsNullOrEmpty(recipient.PhoneMobile) && string.IsNullOrEmpty(recipient.PhoneWork)) {
							validation.Validated = false;
							error = new Error(this.GetType());
							error.ErrorType = ErrorTypes.Voice_OneOrMoreEmptyRecipients;
							validation.ErrorCollection.Add(error);
						}
					}
				}
			}
			// Skips normalisation when the recipient collection is null.
			foreach (Recipient recipient in this._recipients ?? new RecipientCollection()) {
				// The three numbers are normalised separately, and a null or empty number comes
				// back unchanged.
				recipient.PhoneMobile = ValidatePhoneNumber(recipient.PhoneMobile);
				recipient.PhoneWork = ValidatePhoneNumber(recipient.PhoneWork);
				recipient.PhoneHome = ValidatePhoneNumber(recipient.PhoneHome);
			}
			
			// Queued needs a VoiceMessageCode but not a cost; Sent, WaitingNotify and Notified
			// need both.
			if (this.Status == SpeditionStatus.Sent || Status == SpeditionStatus.WaitingNotify || Status == SpeditionStatus.Notified || Status == SpeditionStatus.Queued) {
				if (this.Status != SpeditionStatus.Queued && Double.IsNaN(this._voiceMessageCost)) {
					validation.Validated = false;
					error = new Error(this.GetType());
					error.ErrorType = ErrorTypes.Voice_NoVoiceCostAfterSent;
					validation.ErrorCollection.Add(error);
				}
				if (string.IsNullOrEmpty(this._voiceMessageCode)) {
					validation.Validated = false;
					error = new Error(this.GetType());
					error.ErrorType = ErrorTypes.Voice_NoVoiceCodeAfterSent;
					validation.ErrorCollection.Add(error);
				}
			}
			// A call needs something to play: at least one attachment or a non-empty
			// TextToSpeechMessage. A null Attachments collection is treated as empty.
			if (this.Attachments != null) {
				if (this.Attachments.Count == 0 && string.IsNullOrEmpty(this._textToSpeechMessage)) {
					validation.Validated = false;
					error = new Error(this.GetType());
					error.ErrorType = ErrorTypes.Voice_EmptyAttachmentsAndEmptyTextMessage;
					validation.ErrorCollection.Add(error);
				} 
			} else {
				if (string.IsNullOrEmpty(this._textToSpeechMessage)) {
					validation.Validated = false;
					error = new Error(this.GetType());
					error.ErrorType = ErrorTypes.Voice_EmptyAttachmentsAndEmptyTextMessage;
					validation.ErrorCollection.Add(error);
				}
			}
			
			// LocalCode is filled in before the folder step below, so the job folder name is never
			// empty.
			if (string.IsNullOrEmpty(this.LocalCode)) {
				this.LocalCode = Guid.NewGuid().ToString();
			}

			// A missing job directory is made under the temp path and stored in JobPath.
			if (string.IsNullOrEmpty(this.JobPath)) {
				string tempPath = string.Empty;
				tempPath = Path.Combine(Path.GetTempPath(), this.LocalCode);
				Directory.CreateDirectory(tempPath);
				if (!Directory.Exists(tempPath)) {
					validation.Validated = false;
					error = new Error(this.GetType());
					error.ErrorType = ErrorTypes.Voice_AttachmentDirectoryDoesNotExists;
					validation.ErrorCollection.Add(error);
				} else {
					this.JobPath = tempPath;
				}
			}

			return validation;
		}

		/// <summary>
		/// Example with prefix +39: "0039 333.123.4567" is trimmed and 00 becomes +, then spaces
		/// and dots go, giving "+393331234567". "333-1234567" gets the prefix and also becomes
		/// "+393331234567".
		/// </summary>
		private string ValidatePhoneNumber(string phoneNumber) {
			if (string.IsNullOrEmpty(phoneNumber)) {
				return phoneNumber;
			}
			phoneNumber = phoneNumber.Trim();
			// The Fax version checks for an empty string after trimming, and this one does not, so
			// a number made only of spaces comes out as the bare default prefix, for example
			// "+39".
			if (!phoneNumber.StartsWith("+")) { //Controllo che il prefisso sia a posto
				if (phoneNumber.StartsWith("00")) {
					phoneNumber = "+" + phoneNumber.Substring(2); //Trasformo il prefisso 00 in +
				} else {
					phoneNumber = _defaultPhonePrefix + phoneNumber; //Assegno il prefisso di default
				}
			}
			phoneNumber = phoneNumber.Replace(" ", ""); //Rimuovo Spazi
			phoneNumber = phoneNumber.Replace(".", "");
			phoneNumber = phoneNumber.Replace(",", "");
			phoneNumber = phoneNumber.Replace("-", "");
			phoneNumber = phoneNumber.Replace("/", "");
			phoneNumber = phoneNumber.Replace("\\", "");
			phoneNumber = phoneNumber.Replace("_", "");
			phoneNumber = phoneNumber.Replace("(", "");
			phoneNumber = phoneNumber.Replace(")", "");
			phoneNumber = phoneNumber.Replace("x", "");
			phoneNumber = phoneNumber.Replace("X", "");
			return phoneNumber;
		}

		/// <summary>
		/// Only PhoneMobile is indexed for each recipient. Each field is followed by the separator,
		/// and a null DeliveryTime gives an empty field.
		/// </summary>
		public override string ToSearchString() {
			StringBuilder stringa = new StringBuilder();
			foreach (Recipient rec in this._recipients) {
				stringa.Append(rec.PhoneMobile + SEARCH_SEPARATOR_CHAR);
			}
			foreach (FileAttachment file in this.Attachments) {
				stringa.Append(file.Name + SEARCH_SEPARATOR_CHAR);
			}
			stringa.Append(this._textToSpeechMessage + SEARCH_SEPARATOR_CHAR);
			stringa.Append(this._voiceCode + SEARCH_SEPARATOR_CHAR);
			stringa.Append(this.LocalCode + SEARCH_SEPARATOR_CHAR);
			stringa.Append(this.DeliveryTime.ToString() + SEARCH_SEPARATOR_CHAR);
			return stringa.ToString();
		}
	}
}
