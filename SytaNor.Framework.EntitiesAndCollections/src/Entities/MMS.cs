/*
 * Represents an MMS: subject, text, image and audio attachments, recipients, sender, and the code
 * and cost recorded once it is sent. Except in view-only mode, construction reads the default
 * phone prefix from the application settings and creates a temporary directory named after
 * LocalCode, which it records in JobPath. IsValid both checks the message and changes it: it
 * rewrites every recipient's mobile number into international form with ValidatePhoneNumber, and
 * it fills in LocalCode and JobPath when they are missing. The generic Attachments property and
 * ToSearchString throw on every call.
 */
using System;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using System.Configuration;
using System.Xml.Serialization;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    /// <summary>
    /// MMS
    /// </summary>
    [Serializable]
    public class MMS:Message
    {
        #region Public Vars
        private string _subject=string.Empty;
        private string _message=string.Empty;
        private string _mmsCode=string.Empty;
        /// <summary>
        /// This prefix is added to numbers that start with neither '+' nor '00'. It stays empty for
        /// view-only instances, whose numbers then get no prefix at all.
        /// </summary>
        private string _defaultPhonePrefix=string.Empty;

        private MMSSender _sender;
        private RecipientCollection _recipients;
        /// <summary>
        /// It defaults to 0, and IsValid treats only NaN as a missing cost.
        /// </summary>
        private double _mmsCost;
        private FileAttachmentCollection _imageFiles;
        private FileAttachmentCollection _audioFiles;
        #endregion

        #region Public Properties
        /// <summary>
        /// Message.
        /// 1600 chars max
        /// </summary>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// MMS Code.
        /// </summary>
        public string MmsCode
        {
            get { return _mmsCode; }
            set { _mmsCode = value; }
        }
        /// <summary>
        /// MMS Cost.
        /// </summary>
        public double MmsCost
        {
            get { return _mmsCost; }
            set { _mmsCost = value; }
        }
        /// <summary>
        /// Subject.
        /// 40 chars
        /// </summary>
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }
        /// <summary>
        /// Recipients.
        /// </summary>
        public RecipientCollection Recipients
        {
            get { return _recipients; }
            set { _recipients=value;}
        }
        public FileAttachmentCollection ImageAttachments
        {
            get { return _imageFiles; }
            set { _imageFiles = value; }
        }
        public FileAttachmentCollection AudioAttachments
        {
            get { return _audioFiles; }
            set { _audioFiles = value; }
        }
        public FileAttachmentCollection Attachments
        {
            get
            {
                // Both accessors always throw, so callers must use ImageAttachments or
                // AudioAttachments.
                throw new System.ArgumentException("Generic Attachments not supported use Image or Audio Attachments");
            }
            set
            {
                throw new System.ArgumentException("Generic Attachments not supported use Image or Audio Attachments");
            }
        }
        public override MessageType Type
        {
            get { return MessageType.MMS; }
        }
        
        public MMSSender Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// Create a new MMS, generete the LocalCode.
        /// </summary>
        public MMS(): this(Guid.NewGuid().ToString())
        { }

        /// <summary>
        /// Constructor only for view pourpouse. No temporary directory created.
        /// </summary>
        public MMS(bool ViewOnly)
        {
            // A view-only instance gets the same empty collections and status but only a generated
            // LocalCode. There is no settings lookup and no temporary directory, and JobPath is
            // not set here.
            _viewOnly = ViewOnly;
            _recipients = new RecipientCollection();
            _imageFiles = new FileAttachmentCollection();
            _audioFiles = new FileAttachmentCollection();
            NotificationEmails = new System.Collections.Generic.List<string>();
            _sender = new MMSSender();
            Status = SpeditionStatus.NotElaborated;
            if (!ViewOnly)
                this.InizializeMms(Guid.NewGuid().ToString());
            else
                this.LocalCode = Guid.NewGuid().ToString();  
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="localCode">Local code used to create alias directory</param>
        public MMS(string localCode)
        {
            // All setup is delegated to InizializeMms, so the given code names the temporary
            // directory; MMS() passes a new GUID string.
            InizializeMms(localCode);
        }

        private void InizializeMms(string LocalCode)
        {
            try
            {
                // AppSettings returns null for a missing key rather than throwing, so the '+39'
                // fallback applies only when reading the configuration fails. A null prefix then
                // adds nothing to numbers.
                _defaultPhonePrefix = ConfigurationManager.AppSettings["DefaultPhonePrefix"];
            }
            catch (Exception)
            {
                _defaultPhonePrefix = "+39";
            }
            _recipients = new RecipientCollection();
            _imageFiles = new FileAttachmentCollection();
            _audioFiles = new FileAttachmentCollection();
            NotificationEmails = new System.Collections.Generic.List<string>();
            _sender = new MMSSender();
            Status = SpeditionStatus.NotElaborated;
            this.LocalCode = LocalCode;
            string tmpDir = string.Empty;
            tmpDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), this.LocalCode);
            // CreateDirectory does nothing if the directory already exists, so reusing a LocalCode
            // reuses its directory and any files in it.
            System.IO.Directory.CreateDirectory(tmpDir);
            if (System.IO.Directory.Exists(tmpDir))
            {
                // JobPath is assigned only after the directory is confirmed to exist.
                JobPath = tmpDir;
            }
        }
        #endregion

        #region IEntity Members
        /// <summary>
        /// This always throws; an MMS produces no search string.
        /// </summary>
        public override string ToSearchString()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public override Validation IsValid()
        {
            Validation validation = new Validation(true);
            // Each failed check adds its own Error instance with its own ErrorType.
            Error err = new Error(this.GetType());

            // A message already in Ready status is rejected as a bad status.
            if (this.Status == SpeditionStatus.Ready)
            {
                validation.Validated = false;
                err = new Error(this.GetType());
                err.ErrorType = ErrorTypes.Mms_BadSpeditionStatus;
                validation.ErrorCollection.Add(err);
            }
            // A null recipient list and an empty one produce the same Mms_NoRecipients error.
            if (_recipients == null)
            {
                validation.Validated = false;
                err = new Error(this.GetType());
                err.ErrorType = ErrorTypes.Mms_NoRecipients;
                validation.ErrorCollection.Add(err);
            }
            else if (_recipients.Count == 0)
            {
                validation.Validated = false;
                err = new Error(this.GetType());
                err.ErrorType = ErrorTypes.Mms_NoRecipients;
                validation.ErrorCollection.Add(err);
            }
            else
            {
                foreach (Recipient r in _recipients)
                {
                    // Each recipient without a mobile number adds its own error, so three such
                    // recipients yield three Mms_OneOrMoreEmptyRecipients entries.
                    if (string.IsNullOrEmpty(r.PhoneMobile))
                    {
                        validation.Validated = false;
                        err = new Error(this.GetType());
                        err.ErrorType = ErrorTypes.Mms_OneOrMoreEmptyRecipients;
                        validation.ErrorCollection.Add(err);
                    }
                }
            }
            if (_recipients != null)
            {
                foreach (Recipient r in _recipients)
                {
                    // Normalization runs even when earlier checks have failed, and it writes back
                    // into the Recipient objects, so calling IsValid changes the numbers that
                    // callers see.
                    r.PhoneMobile = ValidatePhoneNumber(r.PhoneMobile);
                }
            }

            // Sent, WaitingNotify, Notified and Queued all require an MMS code; the cost is
            // checked for all of these except Queued.
            if (Status == SpeditionStatus.Sent || Status == SpeditionStatus.WaitingNotify || Status == SpeditionStatus.Notified || Status == SpeditionStatus.Queued)
            {
                if (Status != SpeditionStatus.Queued)
                {
                    if (double.IsNaN(_mmsCost))
                    {
                        validation.Validated = false;
                        err = new Error(this.GetType());
                        err.ErrorType = ErrorTypes.Mms_NoMmsCostAfterSent;
                        validation.ErrorCollection.Add(err);
                    }
                }
                if (string.IsNullOrEmpty(_mmsCode))
                {
                    validation.Validated = false;
                    err = new Error(this.GetType());
                    err.ErrorType = ErrorTypes.Mms_NoMmsCodeAfterSent;
                    validation.ErrorCollection.Add(err);
                }
            }
            // At most one image and one audio file are allowed: one of each passes, while two
            // images fail with a single Mms_TooManyAttachments error.
            if (_imageFiles.Count > 1 || _audioFiles.Count > 1)
            {
                validation.Validated = false;
                err = new Error(this.GetType());
                err.ErrorType = ErrorTypes.Mms_TooManyAttachments;
                validation.ErrorCollection.Add(err);
            }
            // Validation can change the object: it may assign a new LocalCode and create a
            // directory, which it stores in JobPath.
            if (string.IsNullOrEmpty(this.LocalCode))
            {
                this.LocalCode = Guid.NewGuid().ToString();
            }
            // When JobPath is empty, the directory is created here with the same rule as
            // InizializeMms. If the directory is missing afterwards, this is reported as
            // Mms_AttachmentDirectoryDoesNotExists.
            if (string.IsNullOrEmpty(this.JobPath))
            {
                string tmpDir = string.Empty;
                tmpDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), this.LocalCode);
                System.IO.Directory.CreateDirectory(tmpDir);
                if (!System.IO.Directory.Exists(tmpDir))
                {
                    validation.Validated = false;
                    err = new Error(this.GetType());
                    err.ErrorType = ErrorTypes.Mms_AttachmentDirectoryDoesNotExists;
                    validation.ErrorCollection.Add(err);
                }
                else
                {
                    JobPath = tmpDir;
                }
            }

            return validation;
        }

        private string ValidatePhoneNumber(string phoneNumber)
        {
            // Null or empty numbers are returned unchanged, since IsValid reports those
            // separately.
            if (string.IsNullOrEmpty(phoneNumber))
                return phoneNumber;
            phoneNumber = phoneNumber.Trim();
            // The emptiness test catches whitespace-only input, which Trim has turned into an
            // empty string; that string is returned without a prefix.
            if (!phoneNumber.StartsWith("+") && !string.IsNullOrEmpty(phoneNumber))
            {
                if (phoneNumber.StartsWith("00"))
                {
                    // '00' is the international dialing prefix: ' 0039 333-123 45 ' is trimmed,
                    // becomes '+39 333-123 45' here, and ends as '+3933312345' after the
                    // separators are stripped.
                    phoneNumber = "+" + phoneNumber.Substring(2);
                }
                else
                {
                    // Numbers in neither form get the configured default, so '333 1234567' with
                    // '+39' becomes '+393331234567'. Because this is decided before stripping,
                    // '(0039)' does not count as starting with '00'; it gets the default prefix
                    // and ends as '+390039'.
                    phoneNumber = _defaultPhonePrefix + phoneNumber;
                }
            }
            // The separators are removed after the prefix is decided; leading whitespace is
            // trimmed before that.
            phoneNumber = phoneNumber.Replace(" ", "");
            phoneNumber = phoneNumber.Replace(".", "");
            phoneNumber = phoneNumber.Replace(",", "");
            phoneNumber = phoneNumber.Replace("-", "");
            phoneNumber = phoneNumber.Replace("/", "");
            phoneNumber = phoneNumber.Replace("\\", "");
            phoneNumber = phoneNumber.Replace("_", "");
            phoneNumber = phoneNumber.Replace("(", "");
            phoneNumber = phoneNumber.Replace(")", "");
            // Both cases of x are removed, so '12x34' becomes '1234'.
            phoneNumber = phoneNumber.Replace("x", "");
            phoneNumber = phoneNumber.Replace("X", "");
            return phoneNumber;
        }
        #endregion
    }
}
