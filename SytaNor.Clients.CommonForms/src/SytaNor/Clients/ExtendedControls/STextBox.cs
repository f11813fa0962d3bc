using System;
using System.ComponentModel;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using SytaNor.Framework.Utility;

namespace SytaNor.Clients.ExtendedControls
{
    /// <summary>
    /// Text box that checks its own text when it loses focus. A text that does not fit
    /// ValidationType cancels the Validating event, so the focus stays in the box, and the reason
    /// is shown beside it from the txtBox_ValidatingMessage* strings.
    /// </summary>
    public class STextBox : TextBox
    {
        /// <summary>
        /// Kinds of text the box accepts.
        /// </summary>
        public enum ValidationTypes
        {
            None,
            RequiredNotEmptyNotWS,
            Phone,
            Mobile,
            Fax,
            Zip,
            Cap,
            Provincia
        }

        #region Private Fields
        private LocalizationManager _localizationManager;
        private ErrorProvider _errorProvider = new ErrorProvider();
        private bool _required;
        private ValidationTypes _validationType = ValidationTypes.None;
        #endregion

        #region Constructors
        public STextBox()
            : this(new LocalizationManager())
        {
        }

        public STextBox(LocalizationManager Manager)
        {
            _localizationManager = Manager;
            _errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// A required box refuses an empty or blank text; an optional one accepts it whatever the
        /// type.
        /// </summary>
        public bool Required
        {
            get { return _required; }
            set { _required = value; }
        }

        public ValidationTypes ValidationType
        {
            get { return _validationType; }
            set { _validationType = value; }
        }
        #endregion

        #region Validation
        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            string message = GetValidationMessage();
            _errorProvider.SetError(this, message);
            if (message.Length > 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Returns the text of the first rule the box breaks, or an empty string when its text is
        /// accepted. A phone number that is only "+" or the default prefix counts as empty.
        /// </summary>
        private string GetValidationMessage()
        {
            string text = Text.Trim();
            bool isPhone = _validationType == ValidationTypes.Phone || _validationType == ValidationTypes.Mobile || _validationType == ValidationTypes.Fax;
            if (isPhone && (text == "+" || text == ConfigurationManager.AppSettings["DefaultPhonePrefix"]))
            {
                text = string.Empty;
            }
            if (text.Length == 0)
            {
                return _required ? GetString("txtBox_ValidatingMessage4") : string.Empty;
            }
            switch (_validationType)
            {
                case ValidationTypes.Phone:
                case ValidationTypes.Mobile:
                case ValidationTypes.Fax:
                    // The same rule the contacts import applies: a "+" and at least seven digits.
                    if (!Regex.IsMatch(text, @"^[+][0-9]\d{5}\d+$"))
                        return GetString("txtBox_ValidatingMessage1");
                    break;
                case ValidationTypes.Cap:
                    if (!Regex.IsMatch(text, @"^\d{5}$"))
                        return GetString("txtBox_ValidatingMessage3");
                    break;
                case ValidationTypes.Zip:
                    if (!Regex.IsMatch(text, @"^[A-Za-z0-9][A-Za-z0-9 \-]{1,9}$"))
                        return GetString("txtBox_ValidatingMessage3");
                    break;
                case ValidationTypes.Provincia:
                    if (!Regex.IsMatch(text, @"^[A-Za-z]{2}$"))
                        return GetString("txtBox_ValidatingMessage4");
                    break;
            }
            return string.Empty;
        }

        private string GetString(string key)
        {
            return _localizationManager.GetString(key);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _errorProvider.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
