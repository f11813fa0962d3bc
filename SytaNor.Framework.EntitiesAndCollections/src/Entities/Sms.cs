/*
 * Models an SMS job: sender, recipients, text, codec, quality, cost, codes and notification data.
 * Setting Message on an editable instance recounts how many SMS parts the text needs, using the
 * codec in force at that moment. Editable construction reads a default phone prefix from
 * configuration and creates a temp job folder named after LocalCode; view-only construction does
 * neither. IsValid reports problems and also rewrites every recipient's phone numbers into a
 * compact international form, so calling it changes the recipients. Attachments are hidden and
 * throw on any access.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;

using System.Security.Cryptography;





namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
	/// <summary>
	/// La classe Sms rappresenta un messaggio di posta Sms
	/// </summary>
	[Serializable]
	public class Sms : Message
	{
		#region Fields
		SMSSender _sender;
		SytaNor.Framework.EntitiesAndCollections.Collections.RecipientCollection _recipients;

		string _message = string.Empty;

		int _numberOfSms;
		SMSCodec _codec;

		double _smsCost = double.NaN;

		string _mergeCode = string.Empty;
		string _smsCode = string.Empty;

		/// <summary>
		/// Starts false, not null. Only the Message setter changes it, and MultiPart exposes it
		/// read-only.
		/// </summary>
		Nullable<bool> _multiPart = false;

		SMSType _quality;

		Nullable<DateTime> _notificationDate = null;

		SMSNotificationStatus _notificationStatus;

		/// <summary>
		/// Empty until InizializeSms runs. View-only instances keep it empty, so
		/// ValidatePhoneNumber then adds no prefix to local numbers.
		/// </summary>
		string _defaultPhonePrefix = string.Empty;
		#endregion Fields
		#region Properties
		/// <summary>
		/// Codec di codifica del messaggio SMS
		/// otterrà dei valori predefiniti basandosi su tutta l'infrastruttura
		/// </summary>
		public SMSCodec Codec
		{
			get { return _codec; }
			set { _codec = value; }
		}
		public SMSSender Sender
		{
			get { return _sender; }
			set { _sender = value; }
		}
		public SytaNor.Framework.EntitiesAndCollections.Collections.RecipientCollection Recipients
		{
			get { return _recipients; }
			set { _recipients = value; }
		}

		public string Message
		{
			get { return _message; }
			// The part count depends on _codec, so set Codec before Message; changing Codec later
			// does not recount. View-only instances skip the count and keep NumberOfSms and
			// MultiPart unchanged. On an editable instance the value must be non-null, because its
			// Length is read.
			set
			{
				_message = value;
				if (!_viewOnly)
				{
					// A text of up to 160 characters fits in one SMS.
					if (_message.Length <= 160)
					{
						_multiPart = false;
						_numberOfSms = 1;
					}
					else
					{
						if (_codec == SMSCodec.Multi)
						{
							// Longer texts split into 134-character parts under the Multi codec
							// and 153-character parts otherwise; integer division plus one for any
							// remainder rounds up. For 300 characters that gives 300/134 = 2, plus
							// 1, so 3 parts with Multi, and 300/153 = 1, plus 1, so 2 parts
							// otherwise.
							int pagesMod = _message.Length % 134 > 0 ? 1 : 0;

							_numberOfSms = Convert.ToInt32(Math.Floor((double)(_message.Length / 134 + pagesMod)));
							_multiPart = true;
						}
						else
						{
							int pagesMod = _message.Length % 153 > 0 ? 1 : 0;

							_numberOfSms = Convert.ToInt32(Math.Floor((double)(_message.Length / 153 + pagesMod)));
							_multiPart = true;
						}
					}
				}
			}
		}

		public double Cost
		{
			get { return _smsCost; }
			set { _smsCost = value; }
		}

		public string MergeCode
		{
			get { return _mergeCode; }
			set { _mergeCode =value; }
		}
		
		public string SMSCode
		{
			get { return _smsCode; }
			set { _smsCode = value; }
		}
		
		public Nullable<bool> MultiPart
		{
			get { return _multiPart; }
		}

		public int NumberOfSms
		{
			get { return _numberOfSms; }
		}

		public Nullable<DateTime> NotificationDate
		{
			get { return _notificationDate; }
			set { _notificationDate = value; }
		}

		public SMSNotificationStatus NotificationStatus
		{
			get { return _notificationStatus; }
			set { _notificationStatus = value; }
		}
		#endregion Properties
		#region Overridden Properties
		/// <summary>
		///		Attachments property not available in Sms? Throw an exception and not valorize value factor
		/// </summary>
		public new SytaNor.Framework.EntitiesAndCollections.Collections.FileAttachmentCollection Attachments
		{
			get
			{
				// Hides the base Attachments with new, so access through an Sms reference throws.
				// Code that holds the object as a Message still reaches the base property.
				throw new NotImplementedException("Attachments property is not usable in Sms messages");
			}
			set
			{
				throw new NotImplementedException("Attachments property is not usable in Sms messages");
			}
		}
		#endregion Overridden Methodes
		#region Constructors
		/// <summary>
		/// A view-only SMS keeps an empty default prefix and no JobPath. An editable one is
		/// initialised with a new GUID as LocalCode.
		/// </summary>
		public Sms(bool ViewOnly)
		{
			_viewOnly = ViewOnly;
			Status = SpeditionStatus.NotElaborated;
			_sender = new SMSSender();
			_recipients = new SytaNor.Framework.EntitiesAndCollections.Collections.RecipientCollection();
			if (ViewOnly == false)
			{
				this.InizializeSms(System.Guid.NewGuid().ToString());
			}
			else
			{
				LocalCode = System.Guid.NewGuid().ToString();
			}
		}

		/// <summary>
		/// Editable by default: delegates to the string constructor with a new GUID.
		/// </summary>
		public Sms()
			:this(Guid.NewGuid().ToString())
		{
		}

        public Sms(string localCode)
        {
            InizializeSms(localCode);
        }

		private void InizializeSms(string LocalCode)
		{
			 // Falls back to "+39" when reading the DefaultPhonePrefix setting throws or returns
			 // null. An empty setting stays empty.
			 try
			{
				 _defaultPhonePrefix = System.Configuration.ConfigurationManager.AppSettings["DefaultPhonePrefix"];
			}
			catch (Exception)
			{
				_defaultPhonePrefix = "+39";
			}
			 if (_defaultPhonePrefix == null)
			 {
				 _defaultPhonePrefix = "+39";
			 }
			 this.Status = SpeditionStatus.NotElaborated;
			 _sender = new SMSSender();
			 _recipients = new SytaNor.Framework.EntitiesAndCollections.Collections.RecipientCollection();
			 this.LocalCode = LocalCode;

			 // Marks the instance editable, so later Message assignments recount the parts.
			 _viewOnly = false;


			// Genero una directory temporanea per il messaggio						
			string mJobPath = string.Empty;
			// The folder is named after LocalCode under the temp path, and JobPath is set only
			// once Exists confirms the folder is there.
			mJobPath = Path.Combine(Path.GetTempPath(), this.LocalCode);
			Directory.CreateDirectory(mJobPath);

			// Controllo se la directory è stata creata correttamente
			if (Directory.Exists(mJobPath))
			{
				// Job path is filled
				JobPath = mJobPath;
			}
		}

		#endregion Constructors
		#region Interface IMessage
		/// <see Message.Type>
		public override MessageType Type
		{
			get
			{
				return MessageType.SMS;
			}
		}

		/// <summary>
		///     Mirea per tipo di conversione: Neutro o Multiplo
		/// </summary>
		public SMSType Quality
		{
			get { return _quality; }
			set { _quality = value; }
		}

		// <summary>
		//     Compares the content of two messages and returns true if they are equals
		// </summary>
		// <param name="message">Another message instance. This function tests it for equality with the current message instance</param>
		public bool Equals(Sms message)
		{
			// Equality rests on Type and SMSCode only, so two messages with the same SMSCode match
			// even when their text or recipients differ.
			if (message == null)
			{
				return false;
			}

			if (!Type.Equals(message.Type) || !SMSCode.Equals(message.SMSCode))
			{
				return false;
			}

			return true;
		}

		public override Validation IsValid()
		{
			// Create an istance of Validation object and an object
			// Error to track form validation exceptions and store
			// the error queue
			Validation _validation = new Validation(true);
			Error error = new Error(GetType());

			#region Status
			// Ready counts as an invalid state for an SMS, whereas for a Letter it only makes
			// prices and a code required.
			if (this.Status == SpeditionStatus.Ready)
			{
				// bad status code
				_validation.Validated = false;
				error = new Error(GetType());
				error.ErrorType = ErrorTypes.Sms_BadSpeditionStatus;
				_validation.ErrorCollection.Add(error);
			}
			#endregion

			#region Type SMS
			// Quality must be set to something other than SMSType.None.
			if (_quality == SMSType.None)
			{
				// stampType non valido
				_validation.Validated = false;
				error = new Error(GetType());
				error.ErrorType = ErrorTypes.Sms_SmsTypeNotValid;
				_validation.ErrorCollection.Add(error);
			}
			#endregion

			#region Message
			if (string.IsNullOrEmpty(_message))
			{
				// message empty
				_validation.Validated = false;
				error = new Error(GetType());
				error.ErrorType = ErrorTypes.Sms_MessageEmpty;
				_validation.ErrorCollection.Add(error);
			}
			#endregion

			#region Recipients

			if (_recipients == null)
			{
				// no recipients
				_validation.Validated = false;
				error = new Error(GetType());
				error.ErrorType = ErrorTypes.Sms_NoRecipients;
				_validation.ErrorCollection.Add(error);
			}
			else
			{
				if (_recipients.Count == 0)
				{
					// no recipients
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.Sms_NoRecipients;
					_validation.ErrorCollection.Add(error);
				}
				else
				{
					foreach (Recipient recipient in _recipients)
					{
						// Each recipient without a mobile number adds its own
						// Sms_OneOrMoreEmptyRecipients entry. This check runs on the raw numbers,
						// before the rewriting below.
						if (string.IsNullOrEmpty(recipient.PhoneMobile))
						{
							_validation.Validated = false;
							error = new Error(GetType());
							error.ErrorType = ErrorTypes.Sms_OneOrMoreEmptyRecipients;
							_validation.ErrorCollection.Add(error);
						}
					}
				}
			}

			if (_recipients != null)
			{
				foreach (Recipient recipient in _recipients)
				{
					// Rewrites the mobile, work and home numbers in place on every recipient,
					// whether or not validation passed, so the caller's Recipient objects change.
					recipient.PhoneMobile = ValidatePhoneNumber(recipient.PhoneMobile);
					recipient.PhoneWork = ValidatePhoneNumber(recipient.PhoneWork);
					recipient.PhoneHome = ValidatePhoneNumber(recipient.PhoneHome);
				}
			}
			#endregion

			
			#region Local code
            if (string.IsNullOrEmpty(LocalCode))
            {
                // Localcode null -> set new localcode
                LocalCode = System.Guid.NewGuid().ToString();
            }
			#endregion
			#region Status
			// Cost is required for Sent, WaitingNotify and Notified. SMSCode is required in all
			// four states, Queued included.
			if (Status == SpeditionStatus.Sent ||           // status sent
				Status == SpeditionStatus.WaitingNotify ||  // status waiting notify
				Status == SpeditionStatus.Notified ||       // status notified
				Status == SpeditionStatus.Queued)           // or status queued
			{
				if (Status != SpeditionStatus.Queued && double.IsNaN(_smsCost))
				{
					// _SmsCost non valida
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.Sms_NoSmsCostAfterSent;
					_validation.ErrorCollection.Add(error);
				}
				if (string.IsNullOrEmpty(_smsCode))
				{
					// _SmsCode non valida
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.Sms_NoSmsCodeAfterSent;
					_validation.ErrorCollection.Add(error);
				}
			}
			#endregion
			#region Sender
			// A null sender is skipped. Otherwise its IsValid runs twice, once for the flag and
			// once to copy its errors.
			if (_sender != null)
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

		private string ValidatePhoneNumber(string phoneNumber)
		{
			// Null or empty input is returned unchanged. After trimming, a leading 00 becomes +,
			// and a number without + gets the default prefix; separators and x or X are stripped
			// only after that. For example, " 0039 333-123 45 " becomes "+39 333-123 45" and then
			// "+3933312345". Because the prefix check comes before stripping, "(02) 123" becomes
			// "+39(02) 123" and then "+3902123".
			if (string.IsNullOrEmpty(phoneNumber))
			{
				return phoneNumber;
			}
			phoneNumber = phoneNumber.Trim();

			if (!phoneNumber.StartsWith("+"))
			{
				// non comincia con + non è formattata internazionalmente
				if (phoneNumber.StartsWith("00"))
				{
					// comincia con 00 - rimpiazzo con +
					phoneNumber = "+" + phoneNumber.Substring(2);
				}
				else
				{
					// inserico prefisso di default
					phoneNumber = _defaultPhonePrefix + phoneNumber;
				}
			}
			phoneNumber = phoneNumber.Replace(" ", "");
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

		// <see Message.ToSearchString/>
		public override string ToSearchString()
		{
			// ritorna una stringa formata dalla concatenazione di vari attributi del messaggio
			// utilizzata in ricerca dei messaggi
			StringBuilder ris = new StringBuilder();

			// Writes the sender's From value, each recipient's mobile number, the text, quality,
			// SMSCode, LocalCode and DeliveryTime, each followed by §. _sender and _recipients
			// must be non-null here.
			ris.Append(_sender.From + "§");
			foreach (Recipient recipient in _recipients)
			{
				ris.Append(recipient.PhoneMobile + "§");
			}
			ris.Append(_message + "§");
			ris.Append(_quality.ToString() + "§");
			ris.Append(_smsCode + "§");
			ris.Append(LocalCode + "§");
			ris.Append(DeliveryTime.ToString() + "§");

			return ris.ToString();
		  }
		#endregion Interface IMessage
	}
}
