/*
 * UserAccount holds the login and reseller credentials, a zip password, an update preference, a
 * contacts folder, and one sender object each for SMS, letters and faxes. Instances come from the
 * static Create method because the constructor is protected. The constructor reads the default
 * phone prefix as the message classes do and sets the static Loaded flag. An account counts as
 * Empty when IsValid fails, that is, when any of its five credential strings is null or empty.
 */
using System;
using System.Configuration;

namespace SytaNor.Framework.EntitiesAndCollections.Entities {
	public class UserAccount : IEntity {
		/// <summary>
		/// Create checks this field: when it holds an account, Create returns that account and
		/// ignores its own arguments.
		/// </summary>
		private static UserAccount _account;
		
		private string _username = string.Empty;
		public string Username {
			get { return _username; }
			set { _username = value; }
		}
		private string _password = string.Empty;
		public string Password {
			get { return _password; }
			set { _password = value; }
		}
		private string _resellerCode = string.Empty;
		public string ResellerCode {
			get { return _resellerCode; }
			set { _resellerCode = value; }
		}
		private string _resellerLocation = string.Empty;
		public string ResellerLocation {
			get { return _resellerLocation; }
			set { _resellerLocation = value; }
		}
		private string _zipPassword = string.Empty;
		public string ZipPassword {
			get { return _zipPassword; }
			set { _zipPassword = value; }
		}
		private bool _autoUpdate = true;
		public bool AutoUpdate {
			get { return _autoUpdate; }
			set { _autoUpdate = value; }
		}
		private SMSSender _smsSender;
		public SMSSender SMSSenderAccount {
			get { return _smsSender; }
			set { _smsSender = value; }
		}
		private LetterSender _letterSender;
		public LetterSender LetterSenderAccount {
			get { return _letterSender; }
			set { _letterSender = value; }
		}
		private FaxSender _faxSender;
		public FaxSender FaxSenderAccount {
			get { return _faxSender; }
			set { _faxSender = value; }
		}
		/// <summary>
		/// This is recomputed on each read by running IsValid. The contacts folder and sender
		/// fields play no part in it.
		/// </summary>
		public bool Empty { 
			get {
				return !IsValid().Validated;
			}
		}
		private string _contactsFolderName = string.Empty;
		public string ContactsFolderName {
			get { return _contactsFolderName; }
			set { _contactsFolderName = value; }
		}
		private string _contactsFolderID = string.Empty;
		public string ContactsFolderID {
			get { return _contactsFolderID; }
			set { _contactsFolderID = value; }
		}
		/// <summary>
		/// It is filled once in the constructor, from the DefaultPhonePrefix app setting or else
		/// +39.
		/// </summary>
		private string _defaultPhonePrefix = string.Empty;
		public string DefaultPhonePrefix {
			get { return _defaultPhonePrefix; }
		}

		/// <summary>
		/// Because this is static, it shows whether any account has been constructed in this
		/// process, not whether a given account is complete.
		/// </summary>
		private static bool _loaded = false;
		public static bool Loaded {
			get { return _loaded; }
		}

		/// <summary>
		/// The three sender properties start as new empty objects, so they are non-null until they
		/// are reassigned.
		/// </summary>
		protected UserAccount(string Username, string Password, string ResellerCode, string ResellerLocation, string ZipPassword, bool AutoUpdate) {
			this._username = Username;
			this._password = Password;
			this._resellerCode = ResellerCode;
			this._resellerLocation = ResellerLocation;
			this._zipPassword = ZipPassword;
			this._autoUpdate = AutoUpdate;
			this._smsSender = new SMSSender();
			this._letterSender = new LetterSender();
			this._faxSender = new FaxSender();

			try {
				_defaultPhonePrefix = ConfigurationManager.AppSettings["DefaultPhonePrefix"];
			} catch (Exception) {
				_defaultPhonePrefix = "+39";
			}
			if (_defaultPhonePrefix == null) {
				_defaultPhonePrefix = "+39";
			}

			_loaded = true;
		}
		/// <summary>
		/// ContactsFolderName and ContactsFolderID are applied to the new account.
		/// </summary>
		public static UserAccount Create(string Username, string Password, string ResellerCode, string ResellerLocation, string ZipPassword, bool AutoUpdate, string ContactsFolderName, string ContactsFolderID) {
			if (_account == null) {
				UserAccount account = new UserAccount(Username, Password, ResellerCode, ResellerLocation, ZipPassword, AutoUpdate);
				account._contactsFolderName = ContactsFolderName;
				account._contactsFolderID = ContactsFolderID;
				return account;
			}
			return _account;
		}
		
		/// <summary>
		/// Any UserAccount equals any other, whatever its fields hold. Null and other entity types
		/// give false.
		/// </summary>
		public bool Equals(IEntity entity) {
			if (entity is UserAccount) {
				return true;
			} else {
				return false;
			}
		}
		
		/// <summary>
		/// Only the five strings are checked, and no Error entries are added, so a failing account
		/// gives Validated false with an empty ErrorCollection.
		/// </summary>
		public Validation IsValid() {
			Validation validation = new Validation(true);
			if (string.IsNullOrEmpty(_zipPassword) || string.IsNullOrEmpty(_password) || string.IsNullOrEmpty(_username) || string.IsNullOrEmpty(_resellerCode) || string.IsNullOrEmpty(_resellerLocation)) {
				validation.Validated = false;
			}
			return validation;
		}
	}
}
