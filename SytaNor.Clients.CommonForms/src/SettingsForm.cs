/*
 * Loads the stored settings into the form's controls and, on Save, writes them back under the same
 * paths that Load read them from. Load fills both combo boxes with their items before reading any
 * values. It maps stored strings to combo indexes through IndexOf, and maps the language to radio
 * buttons by the first two letters of its code. The contacts folder id is kept in a field, because
 * the text box shows only the folder's name; the folder dialog replaces both. Save reads the old
 * language before overwriting it, so the confirmation message can add a language notice only when
 * that setting changed.
 */
using System;
using System.Windows.Forms;

using SytaNor.Clients.CommonForms.Utility;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;

namespace SytaNor.Clients.CommonForms
{
    /// <summary>
    /// The user's settings: account, SMS sender and type, fax header, letter sender and print
    /// defaults, contacts folder, language and automatic update. Save writes them to the settings
    /// file and reloads the account from it.
    /// </summary>
    public partial class SettingsForm : Form
    {
        private LocalizationManager _localizationManager;
        private UserAccount _userAccount;
        /// <summary>
        /// Holds the folder id that the text box cannot show. Load fills it from the settings,
        /// btnPickFolder replaces it, and btnSave writes it back next to the displayed name.
        /// </summary>
        private string _contactsFolderID = string.Empty;

        /// <summary>
        /// Setting values in the order of the entries of cbSmsType, cbStampType and the language
        /// radio buttons.
        /// </summary>
        private static readonly string[] _smsTypes = { "SMS Normal", "SMS Fast", "SMS Notification" };
        /// <summary>
        /// Stored stamp-type values; the index of each one matches the order of the localized items
        /// added to cbStampType in Load.
        /// </summary>
        private static readonly string[] _stampTypes = { "Prioritaria", "Raccomandata", "RaccomandataAR" };
        /// <summary>
        /// Only the first two letters of each code are compared, and the order must match the
        /// rbItalian, rbEnglish, rbFrench, rbSpanish arrays built in Load and btnSave_Click.
        /// </summary>
        private static readonly string[] _languages = { "it-IT", "en-GB", "fr-FR", "es-ES" };

        public SettingsForm(UserAccount UserAccount, LocalizationManager Manager)
        {
            _userAccount = UserAccount;
            _localizationManager = Manager;
            // The fields are set before the designer code runs, but they are first used in Load,
            // where all text is localized at run time.
            InitializeComponent();
        }

        private void SettingsForm_Load(object sender, EventArgs e)
        {
            Text = _localizationManager.GetString("SettingsForm_Title");
            Icon = SettingsManager.GetIcon("options_ico.ico");
            btnSave.Text = _localizationManager.GetString("SettingsForm_btnSave");
            btnSave.Image = SettingsManager.GetImage("table_save.png");
            btnDiscard.Text = _localizationManager.GetString("SettingsForm_btnDiscard");
            btnDiscard.Image = SettingsManager.GetImage("delete.png");
            tabAccount.Text = _localizationManager.GetString("Settings_Form_Account");
            tabMessages.Text = _localizationManager.GetString("SettingsForm_tabPage2");
            tabLetter.Text = _localizationManager.GetString("SettingsForm_Letter");
            tabContacts.Text = _localizationManager.GetString("Contacts_Settings_Form");
            tabLanguage.Text = _localizationManager.GetString("Sttings_Form_Tab_Localization_Title");
            lblUsername.Text = _localizationManager.GetString("lblUsername_Settings_Form");
            lblPassword.Text = _localizationManager.GetString("lblPassword_Settings_Form");
            cbAutoUpdate.Text = _localizationManager.GetString("AutoUpdateCheckBox");
            lblSmsFrom.Text = _localizationManager.GetString("lblSmsMittente");
            lblSmsType.Text = _localizationManager.GetString("lblSmsType");
            lblFaxFirstName.Text = _localizationManager.GetString("btnFirstnamsytaNors_Text");
            lblFaxLastName.Text = _localizationManager.GetString("lblFaxCognome");
            lblFaxCompany.Text = _localizationManager.GetString("lblFaxCompany");
            lblFaxNumber.Text = _localizationManager.GetString("lblFaxNunber");
            lblFirstName.Text = _localizationManager.GetString("btnFirstnamsytaNors_Text");
            lblLastName.Text = _localizationManager.GetString("btnLastnamsytaNors_Text");
            lblCompany.Text = _localizationManager.GetString("btnEnterprissytaNors_Text");
            lblAddress.Text = _localizationManager.GetString("button4_Text");
            lblHouseNumber.Text = _localizationManager.GetString("lblPostaHouseNumber_Text");
            lblZip.Text = _localizationManager.GetString("button5_Text");
            lblCity.Text = _localizationManager.GetString("lblPostaCity");
            lblProv.Text = _localizationManager.GetString("button7_Text");
            lblState.Text = _localizationManager.GetString("button8_Text");
            lblStampType.Text = _localizationManager.GetString("lblPostaStampType");
            cbFrontAndBackPrint.Text = _localizationManager.GetString("cbPostaFrontAndBackPrint");
            cbColorPrint.Text = _localizationManager.GetString("cbPostaColorPrint");
            lblContactsFolder.Text = _localizationManager.GetString("lbl_Default_rubrica_Text");
            btnPickFolder.Text = _localizationManager.GetString("btnPickFolder_Settings_Form");
            lblLanguage.Text = _localizationManager.GetString("Sttings_Form_Tab_Localization_label18");
            rbItalian.Text = _localizationManager.GetString("Sttings_Form_Tab_Localization_radioItalian");
            rbEnglish.Text = _localizationManager.GetString("Sttings_Form_Tab_Localization_radioengland");
            rbFrench.Text = _localizationManager.GetString("Sttings_Form_Tab_Localization_radioFrench");
            rbSpanish.Text = _localizationManager.GetString("Sttings_Form_Tab_Localization_radioSpanish");
            cbSmsType.Items.AddRange(new object[] { _localizationManager.GetString("SMS_Form_rbQualityNormal"),
                _localizationManager.GetString("SMS_Form_rbQualityFast"), _localizationManager.GetString("SMS_Form_rbQualityNotification") });
            cbStampType.Items.AddRange(new object[] { _localizationManager.GetString("Posta_Type1"),
                _localizationManager.GetString("Posta_Type2"), _localizationManager.GetString("Posta_Type3") });

            tbUsername.Text = SettingsManager.GetSetting("settings/sytanor/username");
            tbPassword.Text = SettingsManager.GetSetting("settings/sytanor/password");
            // Only the exact string "1" checks the box; a missing value or any other value leaves
            // it unchecked.
            cbAutoUpdate.Checked = SettingsManager.GetSetting("settings/sytanor/autoupdate") == "1";
            tbSmsFrom.Text = SettingsManager.GetSetting("settings/sms/smsfrom");
            // An unrecognised stored value selects the first item, because IndexOf falls back to
            // 0.
            cbSmsType.SelectedIndex = IndexOf(_smsTypes, SettingsManager.GetSetting("settings/sms/smstype"));
            tbFaxFirstName.Text = SettingsManager.GetSetting("settings/fax/firstname");
            tbFaxLastName.Text = SettingsManager.GetSetting("settings/fax/lastname");
            tbFaxCompany.Text = SettingsManager.GetSetting("settings/fax/enterprise");
            tbFaxNumber.Text = SettingsManager.GetSetting("settings/fax/faxnumber");
            tbFirstName.Text = SettingsManager.GetSetting("settings/delivery/firstname");
            tbLastName.Text = SettingsManager.GetSetting("settings/delivery/lastname");
            tbCompany.Text = SettingsManager.GetSetting("settings/delivery/enterprise");
            tbAddress.Text = SettingsManager.GetSetting("settings/delivery/address");
            tbHouseNumber.Text = SettingsManager.GetSetting("settings/delivery/houseNumber");
            tbZip.Text = SettingsManager.GetSetting("settings/delivery/cap");
            tbCity.Text = SettingsManager.GetSetting("settings/delivery/city");
            tbProv.Text = SettingsManager.GetSetting("settings/delivery/prov");
            tbState.Text = SettingsManager.GetSetting("settings/delivery/state");
            cbStampType.SelectedIndex = IndexOf(_stampTypes, SettingsManager.GetSetting("settings/defaults/delivery/stamptype"));
            // The check box means front-and-back, so it is the inverse of the stored
            // onlyfrontprint flag: "0" checks it, and "1" or any other value leaves it unchecked.
            cbFrontAndBackPrint.Checked = SettingsManager.GetSetting("settings/defaults/delivery/onlyfrontprint") == "0";
            cbColorPrint.Checked = SettingsManager.GetSetting("settings/defaults/delivery/colourprint") == "1";
            _contactsFolderID = SettingsManager.GetSetting("settings/contactsfolder/id");
            tbContactsFolder.Text = SettingsManager.GetSetting("settings/contactsfolder/name");
            RadioButton[] languages = { rbItalian, rbEnglish, rbFrench, rbSpanish };
            string language = SettingsManager.GetSetting("settings/sytanor/language");
            for (int i = 0; i < _languages.Length; i++)
            {
                // Each button is set to true or false independently, so a language such as "de-DE"
                // leaves none checked. For example, "en-US" starts with "en", taken from "en-GB",
                // so rbEnglish is checked.
                languages[i].Checked = language.StartsWith(_languages[i].Substring(0, 2), StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// The position of Value in Values, case aside; the first entry when it isn't there.
        /// </summary>
        private static int IndexOf(string[] Values, string Value)
        {
            for (int i = 0; i < Values.Length; i++)
            {
                // The static string.Equals returns false for a null Value, so a missing setting
                // also reaches the fallback. For example, "sms fast" matches index 1.
                if (string.Equals(Values[i], Value, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            // Falling back to 0 means that a later Save overwrites an unknown stored value with
            // the first entry. For example, "SMS Premium" loads as index 0 and is saved back as
            // "SMS Normal".
            return 0;
        }

        /// <summary>
        /// The root "Contacts" folder is named after the configured default name, as in the
        /// folder tree of the main window.
        /// </summary>
        private void btnPickFolder_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after it closes, whichever button was pressed.
            using (ChooseContactsFolder chooseContactsFolder = new ChooseContactsFolder(_localizationManager))
            {
                if (chooseContactsFolder.ShowDialog() == DialogResult.OK)
                {
                    // The id and the displayed name change only when the dialog returns OK; on
                    // cancel, the previous choice stays.
                    _contactsFolderID = chooseContactsFolder.ContactsFolderID;
                    tbContactsFolder.Text = _contactsFolderID == "Contacts" ? SettingsManager.GetConfiguration("DefaultContactsFolderName") :
                        new TreeViewHelper().GetSingleNode(_contactsFolderID).DisplayName;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string oldLanguage = SettingsManager.GetSetting("settings/sytanor/language");
            RadioButton[] languages = { rbItalian, rbEnglish, rbFrench, rbSpanish };
            string language = oldLanguage;
            // The radio button of the language in use (en-US is "English") keeps the setting as it is.
            for (int i = 0; i < _languages.Length; i++)
            {
                // The language changes only when the checked button's prefix differs from the
                // stored one. For example, with old "en-US", checking rbFrench gives "fr-FR",
                // while rbEnglish keeps "en-US". With no button checked, the old value stays.
                if (languages[i].Checked && !oldLanguage.StartsWith(_languages[i].Substring(0, 2), StringComparison.OrdinalIgnoreCase))
                    language = _languages[i];
            }

            SettingsManager.SetSetting("settings/sytanor/username", tbUsername.Text);
            SettingsManager.SetSetting("settings/sytanor/password", tbPassword.Text);
            SettingsManager.SetSetting("settings/sytanor/autoupdate", cbAutoUpdate.Checked ? "1" : "0");
            SettingsManager.SetSetting("settings/sytanor/language", language);
            SettingsManager.SetSetting("settings/sms/smsfrom", tbSmsFrom.Text);
            // SelectedIndex is -1 when nothing is selected; Math.Max maps that to the first entry,
            // so the array index never goes out of range. For example, -1 becomes 0 and writes
            // "SMS Normal", while 2 writes "SMS Notification".
            SettingsManager.SetSetting("settings/sms/smstype", _smsTypes[Math.Max(0, cbSmsType.SelectedIndex)]);
            SettingsManager.SetSetting("settings/fax/firstname", tbFaxFirstName.Text);
            SettingsManager.SetSetting("settings/fax/lastname", tbFaxLastName.Text);
            SettingsManager.SetSetting("settings/fax/enterprise", tbFaxCompany.Text);
            SettingsManager.SetSetting("settings/fax/faxnumber", tbFaxNumber.Text);
            SettingsManager.SetSetting("settings/delivery/firstname", tbFirstName.Text);
            SettingsManager.SetSetting("settings/delivery/lastname", tbLastName.Text);
            SettingsManager.SetSetting("settings/delivery/enterprise", tbCompany.Text);
            SettingsManager.SetSetting("settings/delivery/address", tbAddress.Text);
            SettingsManager.SetSetting("settings/delivery/houseNumber", tbHouseNumber.Text);
            SettingsManager.SetSetting("settings/delivery/cap", tbZip.Text);
            SettingsManager.SetSetting("settings/delivery/city", tbCity.Text);
            SettingsManager.SetSetting("settings/delivery/prov", tbProv.Text);
            SettingsManager.SetSetting("settings/delivery/state", tbState.Text);
            SettingsManager.SetSetting("settings/defaults/delivery/stamptype", _stampTypes[Math.Max(0, cbStampType.SelectedIndex)]);
            SettingsManager.SetSetting("settings/defaults/delivery/onlyfrontprint", cbFrontAndBackPrint.Checked ? "0" : "1");
            SettingsManager.SetSetting("settings/defaults/delivery/colourprint", cbColorPrint.Checked ? "1" : "0");
            // The id comes from the field rather than a control, so an unchanged folder writes
            // back what Load read.
            SettingsManager.SetSetting("settings/contactsfolder/id", _contactsFolderID);
            SettingsManager.SetSetting("settings/contactsfolder/name", tbContactsFolder.Text);
            // This call comes after every write, so the account is rebuilt from the values just
            // saved, including the username and password.
            AccountManager.ReloadAccount(_userAccount);

            string message = _localizationManager.GetString("Settings_Form_bntSave_Message1");
            // This compares the resolved code and not the radio buttons, so re-saving the same
            // language adds no notice.
            if (language != oldLanguage)
            {
                message += "\n" + _localizationManager.GetString("Settings_Form_bntSave_Message_language");
            }
            MessageBox.Show(message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnDiscard_Click(object sender, EventArgs e)
        {
            // Discarding writes nothing; any edits in the controls are dropped, and the settings
            // stay as Load found them.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
