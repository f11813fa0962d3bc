/*
 * Models a postal letter job: the sender, the recipients, print options, prices, codes and a
 * working folder under the system temp path named after LocalCode. An editable letter creates that
 * folder when it is built and sets JobPath to it. A view-only letter only gets a fresh LocalCode.
 * IsValid collects every problem into one Validation, checking recipients, status-dependent prices
 * and codes, content, the job folder and the sender. It can also assign LocalCode and JobPath
 * while it checks. ToSearchString flattens the searchable fields into one §-separated string.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;

using System.Security.Cryptography;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;




namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
	[Serializable]
	public class Letter : Message
	{
		#region Fields
		private LetterSender _sender;
		RecipientCollection _recipients;
		/// <summary>
		/// Defaults to true, so a new letter prints on the front side only until told otherwise.
		/// </summary>
		bool _onlyFrontPrint = true;
		bool _colorPrint;
		LetterType _stampType;


		/// <summary>
		/// Text to append on the first page of the letter
		/// </summary>
		string _firstPageText = string.Empty;

		bool _mailMerge;

		/// <summary>
		/// NaN marks a price not yet known. IsValid reports an error when either price is still NaN
		/// once the status is Sent, Ready, WaitingNotify or Notified.
		/// </summary>
		double _stampPrice = Double.NaN;
		double _servicePrice = Double.NaN;



		int _numbersOfPages;
		int _numbersOfLetters;
		int _numberOfSheet;
		int _sheetsPerLetter;


		string _letterCode = string.Empty;
		string _mergeCode = string.Empty;


		#endregion

		#region Properties
		public LetterSender Sender
		{
			get { return _sender; }
			set { _sender = value; }
		}
		public RecipientCollection Recipients
		{
			get { return _recipients; }
			set { _recipients = value; }
		}

		public bool OnlyFrontPrint
		{
			get { return _onlyFrontPrint; }
			set { _onlyFrontPrint = value; }
		}

		public bool ColorPrint
		{
			get { return _colorPrint; }
			set { _colorPrint = value; }
		}

		public LetterType StampType
		{
			get { return _stampType; }
			// Rejects LetterType.None with an ArgumentException, so this property can never store
			// None. The field itself starts at the enum's default value.
			set
			{
				if (value != LetterType.None)
				{
					_stampType = value;
				}
				else
				{
					throw new ArgumentException("StampType property not in correct format.");
				}
			}
		}

		public string FirstPageText
		{
			get { return _firstPageText; }
			set { _firstPageText = value; }
		}

		public bool MailMerge
		{
			get
			{
				return _mailMerge;
			}
			set
			{
				_mailMerge = value;
			}
		}

		public double StampPrice
		{
			get { return _stampPrice; }
			set { _stampPrice = value; }
		}

		public double ServicePrice
		{
			get { return _servicePrice; }
			set { _servicePrice = value; }
		}

		public int NumbersOfPages
		{
			get { return _numbersOfPages; }
			set { _numbersOfPages = value; }
		}

		public int NumbersOfLetters
		{
			get { return _numbersOfLetters; }
			set { _numbersOfLetters = value; }
		}

		public int NumberOfSheet
		{
			get { return _numberOfSheet; }
			set { _numberOfSheet = value; }
		}

		public int SheetsPerLetter
		{
			get { return _sheetsPerLetter; }
			set { _sheetsPerLetter = value; }
		}

		public string LetterCode
		{
			get { return _letterCode; }
			set { _letterCode = value; }
		}

		public string MergeCode
		{
			get { return _mergeCode; }
			set { _mergeCode = value; }
		}
		#endregion Properties
		#region Constructors
		#region Public
		/// <summary>
		/// Delegates to the string constructor with a fresh GUID, so a parameterless letter is
		/// editable and gets its temp job folder.
		/// </summary>
		public Letter()
			: this(System.Guid.NewGuid().ToString())
		{
		}

		/// <summary>
		/// A view-only letter gets empty collections and a new LocalCode but no job folder, so
		/// JobPath stays unset. An editable one goes through InizializeLetter with a new GUID.
		/// </summary>
		public Letter(bool ViewOnly)
		{
			_viewOnly = ViewOnly;
			Status = SpeditionStatus.NotElaborated;
			_sender = new LetterSender();
			_recipients = new RecipientCollection();
			Attachments = new FileAttachmentCollection();
			if (ViewOnly == false)
			{
				this.InizializeLetter(System.Guid.NewGuid().ToString());
			}
			else
			{
				LocalCode = System.Guid.NewGuid().ToString();
			}
		}
		#endregion
		#region Private
		/// <summary>
		/// The given code becomes both LocalCode and the temp folder name, so it must be usable as
		/// a folder name.
		/// </summary>
		public Letter(string localCode)
		{
			this.InizializeLetter(localCode);			
		}

		/// <summary>
		/// Replaces the recipients, attachments and sender with fresh empty instances and sets the
		/// status to NotElaborated. The folder path is the temp path plus LocalCode, and JobPath is
		/// assigned only after Exists confirms the folder is there.
		/// </summary>
		private void InizializeLetter(string LocalCode)
		{
			_recipients = new RecipientCollection();
			Attachments = new FileAttachmentCollection();
			_sender = new LetterSender();
			this.Status = SpeditionStatus.NotElaborated;
			this.LocalCode = LocalCode;

			string mJobPath = string.Empty;
			mJobPath = Path.Combine(Path.GetTempPath(), this.LocalCode);
			Directory.CreateDirectory(mJobPath);
			if (Directory.Exists(mJobPath))
			{
				JobPath = mJobPath;
			}
		}

		#endregion		
		#endregion Constructors
		#region Interface IMessage
		/// <summary>
		///     Returns the type of the message object. Replace Type.GetType
		/// </summary>
		public override MessageType Type
		{
			get
			{
				return MessageType.Letter;
			}
		}

		// <summary>
		//     Compares the content of two messages and returns true if they are equals
		// </summary>
		// <param name="message">Another message instance. This function tests it for equality with the current message instance</param>
		public bool Equals(Letter message)
		{
			// Two letters count as equal when their types match and their LetterCode values match.
			// Every other field is ignored, including LocalCode.
			if (message == null)
			{
				return false;
			}

			if (!Type.Equals(message.Type) || !LetterCode.Equals(message.LetterCode))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Collects every failure rather than stopping at the first; each entry added is a new
		/// Error instance holding its own ErrorType.
		/// </summary>
		public override Validation IsValid()
		{
			// Create an istance of Validation object and an object
			// Error to track form validation exceptions and store
			// the error queue
			Validation _validation = new Validation(true);
			Error error = new Error(GetType());

			#region Recipients

			// A null collection and an empty one both produce a single Letter_NoRecipients entry.
			if (_recipients == null)
			{
				// no recipients
				_validation.Validated = false;
				error = new Error(GetType());
				error.ErrorType = ErrorTypes.Letter_NoRecipients;
				_validation.ErrorCollection.Add(error);
			}
			else
			{
				if (_recipients.Count == 0)
				{
					// no recipients
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.Letter_NoRecipients;
					_validation.ErrorCollection.Add(error);
				}
				else
				{
					foreach (Recipient recipient in _recipients)
					{
						// A recipient needs a company or last name, plus address, city, state and
						// country; zip is not checked. Each failing recipient adds its own entry,
						// so three incomplete recipients give three
						// Letter_OneOrMoreEmptyRecipients errors.
						if ((String.IsNullOrEmpty(recipient.CompanyName) && String.IsNullOrEmpty(recipient.LastName)) ||
							(String.IsNullOrEmpty(recipient.Address) ||
							String.IsNullOrEmpty(recipient.City) ||
							String.IsNullOrEmpty(recipient.State) ||
							String.IsNullOrEmpty(recipient.Country)))
						{
							_validation.Validated = false;
							error = new Error(GetType());
							error.ErrorType = ErrorTypes.Letter_OneOrMoreEmptyRecipients;
							_validation.ErrorCollection.Add(error);
						}
					}
				}
			}

			#endregion
			#region Status

			// Prices and LetterCode are required only in these four states. A NotElaborated or
			// Queued letter passes without them.
			if (Status == SpeditionStatus.Sent ||
				Status == SpeditionStatus.Ready ||
				Status == SpeditionStatus.WaitingNotify ||
				Status == SpeditionStatus.Notified)
			{
				// A NaN price adds two entries: the generic Letter_NoLetterCostAfterSent and the
				// specific one. With both prices NaN the result holds four entries, two of them
				// generic.
				if (Status != SpeditionStatus.Queued && double.IsNaN(_servicePrice))
				{
					// _servicePrice non valida
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.Letter_NoLetterCostAfterSent;
					_validation.ErrorCollection.Add(error);

					// _servicePrice non valida
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.Letter_NoLetterServiceCostAfterSent;
					_validation.ErrorCollection.Add(error);
				}

				if (Status != SpeditionStatus.Queued && double.IsNaN(_stampPrice))
				{
					// _stampPricenon non valida
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.Letter_NoLetterCostAfterSent;
					_validation.ErrorCollection.Add(error);

					// _stampPrice non valida
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.Letter_NoLetterStampCostAfterSent;
					_validation.ErrorCollection.Add(error);
				}

				if (string.IsNullOrEmpty(_letterCode))
				{
					// _letterCode non valida
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.Letter_NoLetterCodeAfterSent;
					_validation.ErrorCollection.Add(error);
				}
			}

			#endregion

			#region Attachments
			// Content means at least one attachment or a non-empty first page text. A null
			// attachment collection counts as having none.
			if (Attachments != null)
			{				
				if (Attachments.Count == 0 && string.IsNullOrEmpty(_firstPageText))
				{
					// no attachments
					// and no first page text
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.Letter_EmptyAttachmentsOrFirstPageText;
					_validation.ErrorCollection.Add(error);
				}
			}
			else
			{				
				if (string.IsNullOrEmpty(_firstPageText))
				{
					// no attachments
					// and no first page text
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.Letter_EmptyAttachmentsOrFirstPageText;
					_validation.ErrorCollection.Add(error);
				}
			}

			#endregion
			#region Job
            // Runs after the checks above, so a letter without a LocalCode gets one here and then
            // a job folder named after it.
            if (string.IsNullOrEmpty(this.LocalCode))
            {
                // Localcode null -> set new localcode
                LocalCode = System.Guid.NewGuid().ToString();
            }

			// The folder is made only when JobPath is empty. If the folder is not found
			// afterwards, Letter_AttachmentDirectoryDoesNotExists is reported and JobPath stays
			// empty.
			if (string.IsNullOrEmpty(JobPath))
			{
				string mJobPath = string.Empty;
				mJobPath = Path.Combine(Path.GetTempPath(), this.LocalCode);
				Directory.CreateDirectory(mJobPath);
				if (!Directory.Exists(mJobPath))
				{
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.Letter_AttachmentDirectoryDoesNotExists;
					_validation.ErrorCollection.Add(error);
				}
				else
				{
					JobPath = mJobPath;
				}
			}
			

			#endregion
			#region Sender
			// A null sender is skipped. Otherwise the sender's IsValid runs once for the flag and
			// again to copy its errors. LetterSender.IsValid adds no entries of its own.
			if (this.Sender != null)
			{
				if (!_sender.IsValid().Validated)
				{
					_validation.Validated = false;
					_validation.ErrorCollection.AddRange(_sender.IsValid().ErrorCollection);
				}
			}
			#endregion

			return _validation;
		}

		/// <summary>
		/// Writes fields in a fixed order, each followed by §: the first page text, eight fields
		/// per recipient, the print options and stamp type via ToString, LetterCode, LocalCode,
		/// DeliveryTime, and then each attachment name. Recipients and Attachments are both
		/// enumerated, so both must be non-null.
		/// </summary>
		public override string ToSearchString()
		{
			// ritorna una stringa formata dalla concatenazione di vari attributi del messaggio
			// utilizzata in ricerca dei messaggi
			StringBuilder ris = new StringBuilder();

			ris.Append(_firstPageText + "§");
			foreach (Recipient recipient in _recipients)
			{
				ris.Append(recipient.FirstName + "§");
				ris.Append(recipient.LastName + "§");
				ris.Append(recipient.CompanyName + "§");
				ris.Append(recipient.Address + "§");
				ris.Append(recipient.Zip + "§");
				ris.Append(recipient.City + "§");
				ris.Append(recipient.State + "§");
				ris.Append(recipient.Country + "§");
			}
			ris.Append(_onlyFrontPrint.ToString() + "§");
			ris.Append(_colorPrint.ToString() + "§");
			ris.Append(_stampType.ToString() + "§");
			ris.Append(_mailMerge.ToString() + "§");
			ris.Append(_letterCode + "§");
			ris.Append(LocalCode + "§");
			ris.Append(DeliveryTime.ToString() + "§");
			foreach (FileAttachment fileAttachment in Attachments)
			{
				ris.Append(fileAttachment.Name + "§");
			}

			return ris.ToString(); 
		}		
		#endregion Interface IMessage
	}
}
