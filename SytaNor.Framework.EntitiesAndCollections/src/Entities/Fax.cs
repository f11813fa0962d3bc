/*
 * Fax is a Message that carries a fax sender, a recipient collection, a provider fax code, a cost
 * and notification details. Normal construction does three things: it makes empty sender,
 * recipient and attachment collections, reads a default phone prefix from the application settings
 * (or uses +39), and creates a job folder named after LocalCode under the system temp path.
 * IsValid checks the fax against its spedition status and its contents, and normalises recipient
 * fax numbers as it goes. ToSearchString flattens the searchable fields into one separator-joined
 * string. EmptyFax is a subclass that reports MessageType.Empty and clears LocalCode.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text;
using System.IO;
using System.Xml.Serialization;

using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.EntitiesAndCollections.Entities {
	[Serializable]
	public class Fax : Message {

		//Properties
		private FaxSender _sender;
		public FaxSender Sender {
			get { return _sender; }
			set { _sender = value; }
		}
		private RecipientCollection _recipients;
		public RecipientCollection Recipients {
			get { return _recipients; }
			set { _recipients = value; }
		}
		private string _faxCode = string.Empty;
		public string FaxCode {
			get { return _faxCode; }
			set { _faxCode = value; }
		}
		private string _headerName = string.Empty;
		public string HeaderName {
			get { return _headerName; }
			set { _headerName = value; }
		}
		private string _headerFax = string.Empty;
		public string HeaderFax {
			get { return _headerFax; }
			set { _headerFax = value; }
		}
		/// <summary>
		/// NaN means the cost is not known yet. IsValid reports Fax_NoFaxCostAfterSent while it is
		/// still NaN in Sent, WaitingNotify or Notified status.
		/// </summary>
		private double _faxCost = Double.NaN;
		public double FaxCost {
			get { return _faxCost; }
			set { _faxCost = value; }
		}
		private DateTime? _notificationDate = null;
		public DateTime? NotificationDate {
			get { return _notificationDate; }
			set { _notificationDate = value; }
		}
		private string _notificationResult = string.Empty;
		public string NotificationResult {
			get { return _notificationResult; }
			set { _notificationResult = value; }
		}
		private int _numberOfPages;
		public int NumberOfPages {
			get { return _numberOfPages; }
			set { _numberOfPages = value; }
		}
		
		/// <summary>
		/// This prefix goes in front of recipient numbers that start with neither + nor 00. Only
		/// InizializeFax sets it, so it stays empty for a view-only fax and such numbers then get
		/// no prefix.
		/// </summary>
		private string _defaultPhonePrefix = string.Empty;
		
		public override MessageType Type {
			get { return MessageType.FAX; }
		}

		/// <summary>
		/// Gives the fax a fresh GUID as LocalCode, and with it a new temp job folder.
		/// </summary>
		public Fax() : this(Guid.NewGuid().ToString()) {
		}
		public Fax(string localCode) {
			this.InizializeFax(localCode);
		}
		/// <summary>
		/// With ViewOnly true, InizializeFax is skipped: there is no prefix lookup and no job
		/// folder, only a fresh GUID LocalCode. With false, the full setup runs and replaces the
		/// collections and sender made just above.
		/// </summary>
		public Fax(bool ViewOnly) {
			this._viewOnly = ViewOnly;
			this.Status = SpeditionStatus.NotElaborated;
			this._sender = new FaxSender();
			this._recipients = new RecipientCollection();
			this.Attachments = new FileAttachmentCollection();

			if (!ViewOnly) {
				this.InizializeFax(Guid.NewGuid().ToString());
			} else {
				this.LocalCode = Guid.NewGuid().ToString();
			}
		}

		/// <summary>
		/// A missing DefaultPhonePrefix key and an exception while reading settings both end in
		/// +39.
		/// </summary>
		private void InizializeFax(string LocalCode) {
			try {
				_defaultPhonePrefix = ConfigurationManager.AppSettings["DefaultPhonePrefix"];
			} catch (Exception) {
				_defaultPhonePrefix = "+39";
			}
			if (_defaultPhonePrefix == null) {
				_defaultPhonePrefix = "+39";
			}

			this.Attachments = new FileAttachmentCollection();
			this._recipients = new RecipientCollection();
			this.Status = SpeditionStatus.NotElaborated;

			this.LocalCode = LocalCode;

			this._sender = new FaxSender();

			// The job folder is the temp path plus LocalCode, and CreateDirectory leaves an
			// existing folder as it is. JobPath is set only if the folder exists afterwards,
			// otherwise it keeps its empty default.
			string path = string.Empty;
			path = Path.Combine(Path.GetTempPath(), this.LocalCode);
			System.IO.Directory.CreateDirectory(path);
			if (Directory.Exists(path)) {
				JobPath = path;
			}
		}
				
		/// <summary>
		/// Equality here is by Type and FaxCode, not by LocalCode as in Message.Equals, so two
		/// faxes that both have an empty FaxCode compare equal.
		/// </summary>
		public bool Equals(Fax message) {
			if (message == null) {
				return false;
			}
			if (!this.Type.Equals(message.Type) || !this.FaxCode.Equals(message.FaxCode)) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Mutates the fax as it checks: recipient Fax numbers get normalised and a missing
		/// LocalCode is filled in. Each error found is added as its own Error entry.
		/// </summary>
		public override Validation IsValid() {
			Validation validation = new Validation(true);
			Error error = new Error(this.GetType());

			// Ready is reported as Fax_BadSpeditionStatus, but checking carries on so that every
			// other problem is collected as well.
			if (this.Status == SpeditionStatus.Ready) {
				validation.Validated = false;
				error = new Error(this.GetType());
				error.ErrorType = ErrorTypes.Fax_BadSpeditionStatus;
				validation.ErrorCollection.Add(error);
			}

			//Recipients
			if (this._recipients == null) {
				validation.Validated = false;
				error = new Error(this.GetType());
				error.ErrorType = ErrorTypes.Fax_NoRecipients;
				validation.ErrorCollection.Add(error);
			} else {
				if (this._recipients.Count == 0) {
					validation.Validated = false;
					error = new Error(this.GetType());
					error.ErrorType = ErrorTypes.Fax_NoRecipients;
					validation.ErrorCollection.Add(error);
				} else {
					// One error is added per recipient with a null or empty Fax number, so three
					// blank recipients give three entries.
					foreach (Recipient recipient in this._recipients) {
						if (string.IsNullOrEmpty(recipient.Fax)) {
							validation.Validated = false;
							error = new Error(this.GetType());
							error.ErrorType = ErrorTypes.Fax_OneOrMoreEmptyRecipients;
							validation.ErrorCollection.Add(error);
						}
					}
				}
			}

			// Runs only when there is a recipient collection.
			if (this._recipients != null) {
				// This runs after the emptiness check, so a number made only of spaces passes that
				// check and then comes out of ValidatePhoneNumber as an empty string.
				foreach (Recipient recipient in this._recipients) {
					recipient.Fax = ValidatePhoneNumber(recipient.Fax);
				}
			}
			
			// Queued needs a FaxCode but not a cost; Sent, WaitingNotify and Notified need both.
			if (Status == SpeditionStatus.Sent || Status == SpeditionStatus.WaitingNotify || Status == SpeditionStatus.Notified || Status == SpeditionStatus.Queued) {
				if (this.Status != SpeditionStatus.Queued && Double.IsNaN(this._faxCost)) {
					validation.Validated = false;
					error = new Error(this.GetType());
					error.ErrorType = ErrorTypes.Fax_NoFaxCostAfterSent;
					validation.ErrorCollection.Add(error);
				}
				if (string.IsNullOrEmpty(this._faxCode)) {
					validation.Validated = false;
					error = new Error(this.GetType());
					error.ErrorType = ErrorTypes.Fax_NoFaxCodeAfterSent;
					validation.ErrorCollection.Add(error);
				}
			}
			// At least one attachment is required, because a fax has no text-only form as Voice
			// does.
			if (this.Attachments.Count == 0) {
				validation.Validated = false;
				error = new Error(this.GetType());
				error.ErrorType = ErrorTypes.Fax_EmptyAttachments;
				validation.ErrorCollection.Add(error);
			}

			if (string.IsNullOrEmpty(this.LocalCode)) {
				this.LocalCode = Guid.NewGuid().ToString();
			}

			// JobPath is empty for a view-only fax, or when construction could not see its folder.
			// In that case the folder is made here from the LocalCode, which may have been
			// generated just above.
			if (string.IsNullOrEmpty(this.JobPath)) {
				string tempPath = string.Empty;
				tempPath = Path.Combine(Path.GetTempPath(), this.LocalCode);
				Directory.CreateDirectory(tempPath);
				if (!Directory.Exists(tempPath)) {
					validation.Validated = false;
					error = new Error(this.GetType());
					error.ErrorType = ErrorTypes.Fax_AttachmentDirectoryDoesNotExists;
					validation.ErrorCollection.Add(error);
				} else {
					this.JobPath = tempPath;
				}
			}

			// Sender errors are merged into this result, while a null sender is skipped rather
			// than reported. The second IsValid call on the sender supplies the error list.
			if (this._sender != null) {
				if (!this._sender.IsValid().Validated) {
					validation.Validated = false;
					validation.ErrorCollection.AddRange(this._sender.IsValid().ErrorCollection);
				}
			}

			return validation;
		}

		/// <summary>
		/// Null or empty input comes back unchanged. Example with prefix +39: " 0039 (02) 123-45 "
		/// is trimmed, 00 becomes + to give "+39 (02) 123-45", and then spaces, dashes and brackets
		/// are stripped, giving "+390212345". Another: "02 1234" gets the prefix and becomes
		/// "+39021234".
		/// </summary>
		private string ValidatePhoneNumber(string phoneNumber) {
			if (string.IsNullOrEmpty(phoneNumber)) {
				return phoneNumber;
			}
			phoneNumber = phoneNumber.Trim();
			if (!phoneNumber.StartsWith("+") && !string.IsNullOrEmpty(phoneNumber)) { //Controllo che il prefisso sia a posto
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
		/// Each field is followed by SEARCH_SEPARATOR_CHAR, so the result ends with a separator.
		/// Recipients and attachments add one entry each, and a null DeliveryTime adds an empty
		/// entry.
		/// </summary>
		public override string ToSearchString() {
			StringBuilder stringa = new StringBuilder();
			stringa.Append(this._headerName + SEARCH_SEPARATOR_CHAR);
			stringa.Append(this._headerFax + SEARCH_SEPARATOR_CHAR);
			foreach (Recipient rec in this._recipients) {
				stringa.Append(rec.Fax + SEARCH_SEPARATOR_CHAR);
			}
			foreach (FileAttachment file in this.Attachments) {
				stringa.Append(file.Name + SEARCH_SEPARATOR_CHAR);
			}
			stringa.Append(this._faxCode + SEARCH_SEPARATOR_CHAR);
			stringa.Append(this.LocalCode + SEARCH_SEPARATOR_CHAR);
			stringa.Append(this.DeliveryTime.ToString() + SEARCH_SEPARATOR_CHAR);
			return stringa.ToString();
		}
	}

	/// <summary>
	/// A placeholder fax whose Type is Empty and whose LocalCode is empty. Its base constructor
	/// still runs the full setup, including a temp folder named after a GUID, before LocalCode is
	/// cleared.
	/// </summary>
	[Serializable]
	public class EmptyFax : Fax {
		public EmptyFax() {
			LocalCode = string.Empty;
		}
		public override MessageType Type {
			get { return MessageType.Empty; }
		}
	}
}
