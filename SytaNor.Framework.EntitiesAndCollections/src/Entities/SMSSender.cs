using System;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    /// <summary>
    /// Sms sender class
    /// </summary>
    [Serializable]
    public class SMSSender : Sender
    {
        #region public var

        /// <summary>
        /// Mittente di tipo telefono/short code/email che identifica il mittente del messaggio, in formato E164, non più di 15 cifre 
        /// ed è obbligatorio utilizzarlo quando si invia un messaggio a un dispositivo 3GPP.
        /// </summary>
        public string From
        {
            get { return _from; }
            set
            {
                // Both patterns are unanchored, so any text that contains one word character is
                // accepted. Null or empty clears the sender.
                System.Text.RegularExpressions.Regex EMail = new System.Text.RegularExpressions.Regex(@"\w{1,11}");
                System.Text.RegularExpressions.Regex Phone = new System.Text.RegularExpressions.Regex(@"\+[0-9]{1,16}");
                if (string.IsNullOrEmpty(value) || EMail.Match(value).Success || Phone.Match(value).Success)
                {
                    _from = value;
                }
                else
                {
                    throw new ArgumentException("From property not in correct format.");
                }
            }
        }
        public override MessageType SenderMessageType
        {
            get { return MessageType.SMS; }
        }
        #endregion
        #region Local var
        //contains the sender of this sms
        private string _from = string.Empty;

        #endregion
        #region Constructor

        public SMSSender():base()
        {
        }
        #endregion
        #region IEntity Members
        public override bool Equals(IEntity entity)
        {
            // Only From is compared, so senders with the same From are equal even when other
            // fields differ.
            if ((entity is SMSSender) && ((SMSSender)entity).From == _from)
            {
                // Is exactly the object
                return true;
            }
            return false;
        }
        #endregion
        #region Implemented Methods

        // Implemented Methods
        #region ISender Members
        /// <summary>
        /// Valid a SMSUser.
        /// </summary>
        /// <returns>true if ok, otherwise false </returns>
        public override Validation IsValid()
        {
            Validation validation = new Validation(true);
            // An empty From is the only failure, with error Sms_ParamFromEmpty.
            if (string.IsNullOrEmpty(this._from))
            {
                validation.Validated = false;
                Error err = new Error();
                err.ErrorType = ErrorTypes.Sms_ParamFromEmpty;
                validation.ErrorCollection.Add(err);
            }
            return validation;
        }
        #endregion
        #endregion
    }


}
