/*
 * A User that reports itself as UserType.Recipient and acts as a principal in the "recipient"
 * role, with its UserCode as the identity name. It offers per-channel checks of whether enough
 * contact data is present, and a §-separated search string.
 */
using System;
using System.Text;

using System.Security.Principal;
using System.Globalization;
using System.Xml.Serialization;

using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;





namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
	/// <summary>
	/// La classe Receiver rappresenta un destinatario (un utente)
	/// </summary>
	[Serializable]
	public class Recipient : User
	{
		#region Constructors
		public Recipient()
		{
			// Gets a fresh GUID as UserCode. Equality compares UserCode, so two recipients built
			// this way are never equal.
			UserCode = System.Guid.NewGuid().ToString();
		}

		public Recipient(string userCode)
		{
			UserCode = userCode;
		}
		#endregion Constructors
		#region Properties
		#endregion Properties
		#region Interface IUser
		/// <see cref="User.Type" />
		public override UserType Type
		{
			get
			{
				return UserType.Recipient;
			}
		}
		#endregion Interface IUser
		#region Interface IPrincipal
		/// <see cref="System.Security.Principal.IPrincipal.IsInRole">
		public override bool IsInRole(string role)
		{
			// Compared case-insensitively under the current culture, so "Recipient" and
			// "RECIPIENT" both match. A null role returns false.
			if (role != null && role.ToLower(CultureInfo.CurrentCulture).Equals("recipient"))
			{
				return true;
			}
			return false;
		}

		/// <see cref="System.Security.Principal.IPrincipal.Identity">
		[XmlIgnore]
		public override IIdentity Identity
		{
			get
			{
				// Builds a new GenericIdentity on every read, named by UserCode. XmlIgnore keeps
				// it out of XML serialization.
				return new GenericIdentity(UserCode);
			}
		}
		#endregion Interface IPrincipal
		#region Overridden Methods
		/// <summary>
		///     Rappresentazione del Receiver come stringa
		/// </summary>
		public override string ToString()
		{
			return CompleteName;
		}
		#endregion Overridden Methods
		#region Other Functions
		/// <summary>
		/// True if receiver contains enough data for letter delivery
		/// </summary>        
		public bool IsValidForLetter()
		{
			// Applies the same rule Letter.IsValid uses for each recipient: company or last name,
			// plus address, city, state and country. Zip is not required.
			bool ris = true;

			if (
				(string.IsNullOrEmpty(CompanyName) &&
				string.IsNullOrEmpty(LastName)) ||
				string.IsNullOrEmpty(Address) ||
				string.IsNullOrEmpty(City) ||
				string.IsNullOrEmpty(State) ||
				string.IsNullOrEmpty(Country))
			{
				ris = false;
			}

			return ris;
		}

		/// <summary>
		/// True if receiver contains enough data for a certain message
		/// </summary>
		public bool IsValidFor(MessageType msgType)
		{
			bool ris = true;
			// The Letter case here does not require Country, unlike IsValidForLetter. Voice and
			// Voip pass with any one of the three phones, and message types without a case return
			// true.
			switch (msgType)
			{
				case MessageType.Letter:
					if (
						(string.IsNullOrEmpty(CompanyName) &&
						string.IsNullOrEmpty(LastName)) ||
						string.IsNullOrEmpty(Address) ||
						string.IsNullOrEmpty(City) ||
						string.IsNullOrEmpty(State))
					{
						ris = false;
					}
					break;
				case MessageType.FAX:
					if (string.IsNullOrEmpty(Fax))
					{
						ris = false;
					}
					break;
				case MessageType.SMS:
				case MessageType.MMS:
					if (string.IsNullOrEmpty(PhoneMobile))
					{
						ris = false;
					}
					break;
				case MessageType.Voip:
				case MessageType.Voice:
					if (string.IsNullOrEmpty(PhoneHome) &&
						string.IsNullOrEmpty(PhoneMobile) &&
						string.IsNullOrEmpty(PhoneWork))
					{
						ris = false;
					}
					break;
			}

			return ris;
		}
		#endregion Other Functions

        #region IEntity Members


        public override string ToSearchString()
        {
            StringBuilder ris = new StringBuilder();
            // Writes nineteen fields in a fixed order, each followed by the § separator.
            // Private0OrCompany1 comes out as "True" or "False".
            ris.Append(FirstName + SEARCH_SEPARATOR_CHAR);            
            ris.Append(LastName + SEARCH_SEPARATOR_CHAR);
            ris.Append(CompanyName + SEARCH_SEPARATOR_CHAR);
            ris.Append(Notes + SEARCH_SEPARATOR_CHAR);
            ris.Append(PhoneHome + SEARCH_SEPARATOR_CHAR);
            ris.Append(PhoneMobile + SEARCH_SEPARATOR_CHAR);
            ris.Append(Fax + SEARCH_SEPARATOR_CHAR);
            ris.Append(Address + SEARCH_SEPARATOR_CHAR);
            ris.Append(Zip + SEARCH_SEPARATOR_CHAR);
            ris.Append(City + SEARCH_SEPARATOR_CHAR);
            ris.Append(State + SEARCH_SEPARATOR_CHAR);
            ris.Append(Country + SEARCH_SEPARATOR_CHAR);
            ris.Append(this.EmailHome + SEARCH_SEPARATOR_CHAR);
            ris.Append(VatIdentificationNumber + SEARCH_SEPARATOR_CHAR);
            ris.Append(TaxIdentificationNumber + SEARCH_SEPARATOR_CHAR);
            ris.Append(ContactsCode + SEARCH_SEPARATOR_CHAR);
            ris.Append(VoipNumber + SEARCH_SEPARATOR_CHAR);
            ris.Append(UserCode + SEARCH_SEPARATOR_CHAR);
            ris.Append(Private0OrCompany1.ToString() + SEARCH_SEPARATOR_CHAR);
            return ris.ToString();
        }

        #endregion
    }
}
