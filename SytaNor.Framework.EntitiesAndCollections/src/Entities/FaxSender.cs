/*
 * A fax sender identified by a personal or company name and a fax number. CompleteName is computed
 * from company, last name and first name rather than stored, and both Equals and IsValid rely on
 * it. Equals treats two FaxSender objects with the same display name and fax number as equal.
 */
using System;
using System.Xml.Serialization;


namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    /// <summary>
    /// Summary description for FaxSender.
    /// </summary>
    [Serializable]
	public class FaxSender : Sender
	{
        #region NotImplementd

        public override bool Equals(IEntity entity)
        {
            // Both CompleteName and the fax number are compared ordinally and case-sensitively;
            // any entity that is not a FaxSender is unequal.
            if ((entity is FaxSender) && ((FaxSender)entity).CompleteName.Equals(CompleteName) && ((FaxSender)entity).FaxNumber == _faxnumber)
            {
                // Is exactly the object
                return true;
            }
            return false;
        }

        #endregion

		#region Public Properties

        public string CompleteName
        {
            get
            {
                // Worked values: company 'C', last name 'L' and first name 'F' give '(C) L F';
                // without a company, 'L F'; without a last name, '(C) F' or just 'F'; all empty
                // gives an empty string.
                if (string.IsNullOrEmpty(_company))
                {
                    if (string.IsNullOrEmpty(_lstName))
                        return _firstName;
                    else
                        return _lstName + " " + _firstName;
                }
                else
                {
                    if (string.IsNullOrEmpty(_lstName))
                        return "(" + _company + ") " + _firstName;
                    else
                        return "(" + _company + ") " + _lstName + " " + _firstName;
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
		public string FaxNumber
		{
			get { return _faxnumber; }
			set { _faxnumber = value; }
		}
        public override MessageType SenderMessageType
        {
            get { return MessageType.FAX; }
        }
		#endregion

		#region Local Vars
		private string _firstName = string.Empty;
		private string _lstName = string.Empty;
        private string _company = string.Empty;
		private string _faxnumber = string.Empty;		
		#endregion
    

		#region Constructors
        public FaxSender()
		{
		}
		#endregion
         #region Implemented Methods

        public override Validation IsValid()
        {
            Validation validation = new Validation(true);
            // The sender is invalid only when both the display name and the fax number are empty;
            // either one alone is enough, and no error entry is added.
            if (string.IsNullOrEmpty(this.CompleteName) && string.IsNullOrEmpty(this._faxnumber))
                validation.Validated = false;
       

            return validation;
        }


        #endregion
	}
}
