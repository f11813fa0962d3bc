/*
 * Holds a postal sender's name and address fields and builds a display name from them. It compares
 * senders by that name plus the street address. It also reports whether the fields needed to mail
 * from this sender are all filled.
 */
using System;

using System.Security.Cryptography;
using SytaNor.Framework.EntitiesAndCollections.Entities;




namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
	/// <summary>
	/// La classe LetterSender rappresenta un mittente
	/// </summary>
	[Serializable]
	public class LetterSender : Sender
	{
		#region Fields
		string _firstName = string.Empty;
		string _lstName = string.Empty;

		string _company = string.Empty;
		string _address = string.Empty;
		string _cap = string.Empty;
		string _city = string.Empty;
		string _state = string.Empty;
		string _nation = string.Empty;

		string _houseNumber = string.Empty;
		#endregion
		#region Constructors
		public LetterSender(){}
		#endregion
		#region Properties
		/// <summary>
		/// Joins company, last name and first name with single spaces, skipping an empty company or
		/// last name. Company "C", last "L", first "F" gives "C L F". With no company it gives "L
		/// F", and with neither it gives just "F".
		/// </summary>
		public string CompleteName
		{
			get
			{
				if (string.IsNullOrEmpty(_company))
				{
					if (string.IsNullOrEmpty(_lstName))
					{
						return _firstName;
					}
					else
					{
						return _lstName + " " + _firstName;
					}
				}
				else
				{
					if (string.IsNullOrEmpty(_lstName))
					{
						return _company + " " + _firstName;
					}
					else
					{
						return _company + " " + _lstName + " " + _firstName;
					}
				}
			}
		}

		public string FirstName
		{
			get { return _firstName; }
			set { _firstName = value; }
		}

		public string LastName
		{
			get { return _lstName; }
			set { _lstName = value; }
		}

		public string Company
		{
			get { return _company; }
			set { _company = value; }
		}

		public string HouseNumber
		{
			get { return _houseNumber; }
			set { _houseNumber = value; }
		}
		
		public string Address
		{
			get { return _address; }
			set { _address = value; }
		}

		/// <summary>
		/// Zip is stored in _cap and Country in _nation, and IsValid checks those fields directly.
		/// </summary>
		public string Zip
		{
			get { return _cap; }
			set { _cap = value; }
		}
		
		public string City
		{
			get { return _city; }
			set { _city = value; }
		}

		public string State
		{
			get { return _state; }
			set { _state = value; }
		}
		
		public string Country
		{
			get { return _nation; }
			set { _nation = value; }
		}
		#endregion Properties
		#region Interface ISender
		public override MessageType SenderMessageType
		{
			get { return MessageType.Letter; }
		}

		/// <summary>
		/// Another sender matches only if it is also a LetterSender with the same CompleteName and
		/// Address. Different first/last splits that produce the same CompleteName still match, and
		/// zip, city and the rest are ignored.
		/// </summary>
		public override bool Equals(IEntity entity)
		{
			if ((entity as LetterSender) != null &&
				(entity as LetterSender).CompleteName.Equals(CompleteName) &&
				(entity as LetterSender).Address == _address)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		///     Metodo per controllare se il sistante è valido o no
		///     Controlla i campi più importanti per identificare un mittente riconosciuto
		/// </summary>
		/// <returns>
		///     True se è valido, false altrimenti
		/// </returns>
		public override Validation IsValid()
		{
			// Only sets Validated to false and adds no Error entries, so callers learn that the
			// sender failed but not which field. Required fields: address, last name or company,
			// city, zip, country and state.
			Validation _validation = new Validation(true);

			if (string.IsNullOrEmpty(_address))
			{
				_validation.Validated = false;
			}
			if (string.IsNullOrEmpty(_lstName) && string.IsNullOrEmpty(_company))
			{
				_validation.Validated = false;
			}
			if (string.IsNullOrEmpty(_city) ||
				string.IsNullOrEmpty(_cap) ||
				string.IsNullOrEmpty(_nation) ||
				string.IsNullOrEmpty(_state))
			{
				_validation.Validated = false;
			}

			return _validation;
		}
		#endregion
	}
}
