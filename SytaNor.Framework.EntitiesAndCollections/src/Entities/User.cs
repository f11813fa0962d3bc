using System;

using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Security.Principal;

using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;





namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
	/// <summary>
	/// La classe User rappresenta un utente del sistema
	/// </summary>
	[Serializable]
	public abstract class User : IUser, IPrincipal, IEntity
	{
		#region Fields
		/// <summary>
		/// Separator placed after every field of the search strings, so the text stays one line per
		/// entity.
		/// </summary>
		protected const string SEARCH_SEPARATOR_CHAR = "§";

		string _userCode = string.Empty;
		string _username = string.Empty;

		string _password = string.Empty;
		string _company = string.Empty;

		string _firstName = string.Empty;
		string _lastName = string.Empty;

		string _title = string.Empty;
		string _address = string.Empty;
		string _houseNumber = string.Empty;

		string _city = string.Empty;
		string _state = string.Empty;
		string _validation = string.Empty;
		string _zip = string.Empty;

		string _country = string.Empty;
		string _phoneHome = string.Empty;
		string _phoneWork = string.Empty;
		string _phoneMobile = string.Empty;
		string _fax = string.Empty;

		string _emailHome = string.Empty;
		string _emailWork = string.Empty;

		/// <summary>
		/// Defaults to the local time of construction, not of registration.
		/// </summary>
		DateTime _registrationDate = DateTime.Now;
		bool _active;

		string _webSite = string.Empty;

		/// <summary>
		/// False means a private person, true a company.
		/// </summary>
		bool _private0OrCompany1;

		string _vatOrTaxIdentificationNumber = string.Empty;
		string _vatIdentificationNumber = string.Empty;
		string _taxIdentificationNumber = string.Empty;

		bool _hasMobilePhone;
		bool _hasMmsPhone;
		bool _hasHomePhone;
		bool _hasFaxNumber;
		bool _hasValidAddress;

		string _resellerCode = string.Empty;

		string _notes = string.Empty;

		string _voipNumber = string.Empty;

		string _contactsCode = string.Empty;
		
		#endregion Fields
		#region Constructors
		protected User() 
		{
		}
		#endregion Constructors
		#region Properties
		/// <summary>
		///     Has valid mobile phone for SMS save
		/// </summary>
		public bool HasMobilePhone
		{
			get{return _hasMobilePhone;}
			set{_hasMobilePhone = value;}
		}

		/// <summary>
		///     Have valid fax for Fax save
		/// </summary>
		public bool HasFaxNumber
		{
			get{return _hasFaxNumber;}
			set{_hasFaxNumber = value;}
		}

		/// <summary>
		///     Have valid mms for MMS save
		/// </summary>
		public bool HasMmsPhone
		{
			get{return _hasMmsPhone;}
			set{_hasMmsPhone = value;}
		}

		/// <summary>
		///     Have valid home phone for Voip and Voce save
		/// </summary>
		public bool HasHomePhone
		{
			get{return _hasHomePhone;}
			set{_hasHomePhone = value;}
		}

		/// <summary>
		///     HasValidAddress
		/// </summary>
		public bool HasValidAddress
		{
			get{return _hasValidAddress;}
			set{_hasValidAddress = value;}
		}

		/// <summary>
		///     User Code
		/// </summary>
		public string UserCode
		{
			get { return _userCode; }
			set { _userCode = value; }
		}

		/// <summary>
		///     VoIP Number
		/// </summary>
		public string VoipNumber
		{
			get { return _voipNumber; }
			set { _voipNumber = value; }
		}

		/// <summary>
		///     Circuit contact code
		/// </summary>
		public string ContactsCode
		{
			get { return _contactsCode; }
			set { _contactsCode = value; }
		}

		/// <summary>
		///     PI (Circuit id)
		/// </summary>
		public string TaxIdentificationNumber
		{
			get { return _taxIdentificationNumber; }
			set { _taxIdentificationNumber = value; }
		}

		/// <summary>
		///     PIVA (Circuit whole user)
		/// </summary>
		public string VatIdentificationNumber
		{
			get { return _vatIdentificationNumber; }
			set { _vatIdentificationNumber = value; }
		}

		/// <summary>
		///     Username Property
		/// </summary>
		public string Username
		{
			get { return _username; }
			set { _username = value; }
		}

		/// <summary>
		///     Password Property
		/// </summary>
		public string Password
		{
			get { return _password; }
			set { _password = value; }
		}

		/// <summary>
		///     Active Property
		/// </summary>
		public bool Active
		{
			get { return _active; }
			set { _active = value; }
		}

		/// <summary>
		///     Company Property
		/// </summary>
		public string CompanyName
		{
			get { return _company; }
			set { _company = value; }
		}

		/// <summary>
		///     First Name Property
		/// </summary>
		public string FirstName
		{
			get { return _firstName; }
			set { _firstName = value; }
		}

		/// <summary>
		///     Last Name Property
		/// </summary>
		public string LastName
		{
			get { return _lastName; }
			set { _lastName = value; }
		}

		/// <summary>
		///     Complete Name Property
		/// </summary>
		public string CompleteName
		{
			// Puts the company first, then last name, then first name, skipping empty parts; e.g.
			// company "Acme", last "Rossi", first "Anna" gives "Acme Rossi Anna".
			get 
			{
				return (string.IsNullOrEmpty(_company) ?
							(string.IsNullOrEmpty(_lastName)?_firstName:_lastName + " " + _firstName) :
							(string.IsNullOrEmpty(_lastName)?_company + " " + _firstName:_company + " " + _lastName + " " + _firstName));
			}
		}

		/// <summary>
		///     Notes
		/// </summary>
		public string Notes
		{
			get { return _notes; }
			set { _notes = value; }
		}

		/// <summary>
		///     Title Property
		/// </summary>
		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		/// <summary>
		///     Address Property
		/// </summary>
		public string Address
		{
			get { return _address; }
			set { _address = value; }
		}

		/// <summary>
		///     House Number Property
		/// </summary>
		public string HouseNumber
		{
			get { return _houseNumber; }
			set { _houseNumber = value; }
		}

		/// <summary>
		///     City Property
		/// </summary>
		public string City
		{
			get { return _city; }
			set { _city = value; }
		}

		/// <summary>
		///     State Property
		/// </summary>
		public string State
		{
			get { return _state; }
			set { _state = value; }
		}

		/// <summary>
		///     Zip Property
		/// </summary>
		public string Zip
		{
			get { return _zip; }
			set { _zip = value; }
		}

		/// <summary>
		///     Country Property
		/// </summary>
		public string Country
		{
			get { return _country; }
			set { _country = value; }
		}

		/// <summary>
		///     Phone Home Property
		/// </summary>
		public string PhoneHome
		{
			get { return _phoneHome; }
			set { _phoneHome = value; }
		}

		/// <summary>
		///     Phone Work Property
		/// </summary>
		public string PhoneWork
		{
			get { return _phoneWork; }
			set { _phoneWork = value; }
		}

		/// <summary>
		///     Phone Mobile Property
		/// </summary>
		public string PhoneMobile
		{
			get { return _phoneMobile; }
			set { _phoneMobile = value; }
		}

		/// <summary>
		///     Fax Property
		/// </summary>
		public string Fax
		{
			get { return _fax; }
			set { _fax = value; }
		}

		/// <summary>
		///     EmailHome Property
		/// </summary>
		public string EmailHome
		{
			get { return _emailHome; }
			set { _emailHome = value; }
		}

		/// <summary>
		///     EmailWork Property
		/// </summary>
		public string EmailWork
		{
			get { return _emailWork; }
			set { _emailWork = value; }
		}

		/// <summary>
		///     Registration Date Property
		/// </summary>
		public DateTime RegistrationDate
		{
			get { return _registrationDate; }
			set { _registrationDate = value; }
		}

		/// <summary>
		///     WebSite Property
		/// </summary>
		public string WebSite
		{
			get { return _webSite; }
			set { _webSite = value; }
		}

		/// <summary>
		///     VatOrTaxIdentificationNumber Property
		/// </summary>
		public string VatOrTaxIdentificationNumber
		{
			get { return _vatOrTaxIdentificationNumber; }
			set { _vatOrTaxIdentificationNumber = value; }
		}

		/// <summary>
		///     Private0OrCompany1 Property
		/// </summary>
		public bool Private0OrCompany1
		{
			get { return _private0OrCompany1; }
			set { _private0OrCompany1 = value; }
		}

		/// <summary>
		///     Reseller Code Property
		/// </summary>
		public string ResellerCode
		{
			get { return _resellerCode; }
			set { _resellerCode = value; }
		}
		#endregion Properties
		#region Interface IUser
		/// <summary>
		///     Gets the Type Identifier. This function replace the Type.GetType
		/// </summary>
		public abstract UserType Type { get; }

		/// <summary>
		///     Compare two User istance
		/// </summary>
		/// <param name="user">The second User istance for the comparation with this istance</param>
		/// <returns>True if this User istance is equal at incoming User instance. Example: X.Equals(Y)</returns>
		public bool Equals(User user)
		{
			if (user == null)
			{
				return false;
			}

			if (!_userCode.Equals(user.UserCode))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		///     Compare two User istance
		/// </summary>
		/// <param name="entity">The second User istance for the comparation with this istance</param>
		/// <returns>True if this User istance is equal at incoming User instance. Example: X.Equals(Y)</returns>
		public bool Equals(IEntity entity)
		{
			if (entity == null)
			{
				return false;
			} 

			bool result = false;
			try
			{
				result = Type.Equals(((User)entity).Type) && _userCode.Equals(((User)entity).UserCode);
			}
			catch (InvalidCastException)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		///     ToSearchString serve per creare una stringa concatenando vari attributi dell'istanza
		///     In questo modo poi si può ottenere fornendo qualsiasi pattern, ottenendo la lista di quelli matchati
		///     Riduce il numero di chiamate da parte dell'applicazione alle funzioni di search!
		/// </summary>
		public virtual string ToSearchString()
		{
			return string.Empty;
		}

		/// <summary>
		///     Verify the field values
		/// </summary>
		/// <returns>A boolean value. True if valid otherwise false</returns>
		public virtual Validation IsValid()
		{
			// Create an istance of Validation object and an object
			// Error to track form validation exceptions and store
			// the error queue
			Validation _validation = new Validation(true);
			// A new Error object is created for each entry added, so each keeps its own ErrorType.
			Error error = new Error(GetType());

			// verifico se non è nullo il campo _username
			// e soprattutto valido
			Regex emailChecker = new Regex(@"^[\w-\.]+@([\w-]+\.)+[\w-]{2,4}$");

			if (this.Type == UserType.Agent || this.Type == UserType.HeadAgent || this.Type == UserType.Provider || this.Type == UserType.Reseller)
			{
				// verifico che i campi _username e _password
				// non siano null
				if (string.IsNullOrEmpty(_username))
				{					
					// username non valida
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.User_EmptyUsername;
					_validation.ErrorCollection.Add(error);
				}

				if (string.IsNullOrEmpty(_password))
				{
					// password non valida
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.User_EmptyPassword;
					_validation.ErrorCollection.Add(error);
				}
			}

			if (!string.IsNullOrEmpty(_username))
			{
				if (!emailChecker.Match(_username).Success)
				{
					// username non valida
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.User_UsernameNotValid;
					_validation.ErrorCollection.Add(error);
				}
			}

			// Empty e-mail fields are allowed; only a filled one has to match the pattern.
			if (!string.IsNullOrEmpty(this._emailHome))
			{
				if (!emailChecker.Match(_emailHome).Success)
				{
					// E-mail Home non valida
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.User_EMailHomeNotValid;
					_validation.ErrorCollection.Add(error);
				}
			}

			if (!string.IsNullOrEmpty(this._emailWork))
			{
				if (!emailChecker.Match(_emailWork).Success)
				{
					// E-mail Work non valida
					_validation.Validated = false;
					error = new Error(GetType());
					error.ErrorType = ErrorTypes.User_EMailWorkNotValid;
					_validation.ErrorCollection.Add(error);
				}
			}

			return _validation;
		}
		#endregion Interface IUser
        #region System.Security.Principal.IPrincipal Members
        public abstract bool IsInRole(string role);

		/// <summary>
		///     Identity Properties
		/// </summary>
		[XmlIgnore]
		public abstract IIdentity Identity
		{
			get;
		}       
		#endregion
	}
}
