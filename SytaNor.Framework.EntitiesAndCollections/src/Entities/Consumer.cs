/*
 * Represents a consumer user and checks that its account and address data are complete. It extends
 * User. It reports the UserType Nobody and accepts only the "consumer" role. Its identity is built
 * from the inherited Username whenever it is read. IsValid runs a fixed series of checks for
 * required fields, then checks that the username has an e-mail shape. It gathers every failure
 * into one Validation result instead of stopping at the first.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Security.Principal;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    /// <summary>
    /// The consumer class
    /// </summary>
    [Serializable]
 	public class Consumer : User
	{
		#region Constructors
		public Consumer()
		{
		}
		#endregion 


		#region User Members

		public override UserType Type
		{
			// A consumer reports the same UserType as Nobody.
			get {return UserType.Nobody; }
		}
		/// <summary>
		/// Return true if the role is "consumer"
		/// </summary>
		/// <param name="role"></param>
		/// <returns></returns>
		public override bool IsInRole(string role)
		{
			// The role name is matched without regard to case, so "Consumer" and "CONSUMER" both
			// match. Null never matches.
			if (role !=null && role.ToLower(CultureInfo.CurrentCulture).Equals("consumer"))
				return true;
			else
				return false;
		}

        /// <summary>
        /// XML serialization skips this computed property, so it is neither written out nor read
        /// back.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override IIdentity Identity
        {
            // A new identity is built on every read from the current Username, so it follows later
            // changes to Username. A null Username makes this getter throw.
            get { return new System.Security.Principal.GenericIdentity(base.Username); }
        }

        #endregion

        #region IEntity Members

        /// <summary>
        /// The checks run in a fixed order and none of them returns early, so ErrorCollection lists
        /// every failure in that order. For example, an empty Username gives two errors:
        /// User_EmptyUsername and then User_UsernameNotValid.
        /// </summary>
        public override Validation IsValid()
        {
            // Validated starts true and is only ever set to false, so it stays true only when
            // every check passes.
            Validation validation = new Validation(true);
            // Each failed check adds its own Error instance with its own ErrorType.
            Error err = new Error(this.GetType());
            if (String.IsNullOrEmpty(Username))
            {
                validation.Validated = false;
                err.ErrorType = ErrorTypes.User_EmptyUsername;
                validation.ErrorCollection.Add(err);
            }
            if (String.IsNullOrEmpty(Password))
            {
                validation.Validated = false;
                err = new Error(this.GetType());
                err.ErrorType = ErrorTypes.User_EmptyPassword;
                validation.ErrorCollection.Add(err);
            }
            if (String.IsNullOrEmpty(FirstName))
            {
                validation.Validated = false;
                err = new Error(this.GetType());
                err.ErrorType = ErrorTypes.User_EmptyFirstName;
                validation.ErrorCollection.Add(err);
            }
            if (String.IsNullOrEmpty(LastName))
            {
                validation.Validated = false;
                err = new Error(this.GetType());
                err.ErrorType = ErrorTypes.User_EmptyLastName;
                validation.ErrorCollection.Add(err);
            }
            if (String.IsNullOrEmpty(Address))
            {
                validation.Validated = false;
                err = new Error(this.GetType());
                err.ErrorType = ErrorTypes.User_EmptyAddress;
                validation.ErrorCollection.Add(err);
            }
            if (String.IsNullOrEmpty(City))
            {
                validation.Validated = false;
                err = new Error(this.GetType());
                err.ErrorType = ErrorTypes.User_EmptyCity;
                validation.ErrorCollection.Add(err);
            }
            if (String.IsNullOrEmpty(State))
            {
                validation.Validated = false;
                err = new Error(this.GetType());
                err.ErrorType = ErrorTypes.User_EmptyState;
                validation.ErrorCollection.Add(err);
            }
            if (String.IsNullOrEmpty(Zip))
            {
                validation.Validated = false;
                err = new Error(this.GetType());
                err.ErrorType = ErrorTypes.User_EmptyZip;
                validation.ErrorCollection.Add(err);
            }
            if (String.IsNullOrEmpty(Country))
            {
                validation.Validated = false;
                err = new Error(this.GetType());
                err.ErrorType = ErrorTypes.User_EmptyCountry;
                validation.ErrorCollection.Add(err);
            }
            // The username must look like an e-mail address, with a final part of 2 to 4
            // characters. A null Username is matched as empty and fails.
            Regex reg = new Regex(@"^[\w-\.]+@([\w-]+\.)+[\w-]{2,4}$");
            Match match = reg.Match(Username ?? String.Empty);
            if (match.Success == false)
            {
                validation.Validated = false;
                err = new Error(this.GetType());
                err.ErrorType = ErrorTypes.User_UsernameNotValid;
                validation.ErrorCollection.Add(err);
            }
            // The caller gets the collected result; nothing here throws for invalid data.
            return validation;
        }
        #endregion
    }
}
