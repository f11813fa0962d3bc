/*
 * Fills the form's single dgvQueuedMessages grid with one kind of message at a time (MMS, SMS,
 * voice, fax or letter), and opens the forms that create new messages. Each ShowList overload
 * builds a new DataTable from its collection, binds it to the grid, hides the code columns and
 * sets localized headers. Result and JobFinished columns appear only for sent messages. Unless the
 * shared SytaNorManagerStatus.EnterpriseStatus is Local, it is reset to Undefined and a status-bar
 * progress bar counts rows as they are built. After a modal new-message form closes with OK, its
 * handler sets that status to Undefined and calls UpgradeTable.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

using SytaNor.Framework.Utility;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Clients.CommonForms;


namespace WinApplication {
    public partial class Enterprise : Form {

        /// <summary>
        /// Replaces the grid's content with one row per MMS in the collection. Picture columns hold
        /// either an attachment icon or an empty icon, so every row has an image. The columns in
        /// the DataTable and the grid settings below must stay in step, because the grid columns
        /// are looked up by the same names after binding.
        /// </summary>
        private void ShowList(MMSCollection MMSCollection, MessageStatus Status) {
            Cursor.Current = Cursors.WaitCursor;
            // Any status other than Local is forced to Undefined here. The later "!= Local" checks
            // in this method therefore give the same answer as this first one: the progress bar is
            // used exactly when the status was not Local on entry.
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Undefined;
            }
            // Clears the old columns before binding a new table, so columns left from another
            // message type's layout cannot stay in the grid.
            dgvQueuedMessages.Columns.Clear();
            DataTable _dtMMS = new DataTable();
            _dtMMS.Columns.Add("messageType", typeof(string));
            _dtMMS.Columns.Add("mmsCode", typeof(string));
            _dtMMS.Columns.Add("audioAttachments", typeof(Image));
            _dtMMS.Columns.Add("imageAttachments", typeof(Image));
            _dtMMS.Columns.Add("subject", typeof(string));
            _dtMMS.Columns.Add("recipient", typeof(string));
            _dtMMS.Columns.Add("message", typeof(string));
            // The two sent-only columns are added, filled and given headers under the same Status
            // == Sent test. If one of these three places were changed alone, the code would index
            // a column that does not exist: the DataRow indexer throws, and the grid column lookup
            // returns null.
            if (Status == MessageStatus.Sent) {
                _dtMMS.Columns.Add("risultato", typeof(string));
                _dtMMS.Columns.Add("inviato", typeof(string));
            }
            // The bar counts rows, not bytes. With 3 items, Maximum is 3 and Value goes 0, 1, 2,
            // 3, ending full. With an empty collection, Maximum is 0 and the loop never runs.
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                toolStripSpeditionProgressBar.Visible = true;
                toolStripSpeditionProgressBar.Maximum = MMSCollection.Count;
                toolStripSpeditionProgressBar.Value = 0;
            }
            foreach (MMS _item in MMSCollection) {
                DataRow _dr = _dtMMS.NewRow();
                // The hidden type and code columns stay in the bound table, so each row's data
                // still carries which collection it came from and which message it is.
                _dr["messageType"] = MessageType.MMS.ToString();
                _dr["mmsCode"] = _item.MmsCode;
                // Audio and image attachments each get their own icon column. A non-empty list
                // shows attach.png and an empty list shows empty.png.
                if (_item.AudioAttachments.Count > 0) {
                    _dr["audioAttachments"] = SettingsManager.GetImage("attach.png");
                }
                else {
                    _dr["audioAttachments"] = SettingsManager.GetImage("empty.png");
                }
                if (_item.ImageAttachments.Count > 0) {
                    _dr["imageAttachments"] = SettingsManager.GetImage("attach.png");
                }
                else {
                    _dr["imageAttachments"] = SettingsManager.GetImage("empty.png");
                }
                _dr["subject"] = _item.Subject;
                // Recipients are formatted with the item's own Type, so the same recipient list
                // can read differently for different items.
                _dr["recipient"] = _item.Recipients.ToString(_item.Type);
                // The text passes through RemoveSpecialChar before display. The item's own Message
                // is not changed.
                _dr["message"] = RemoveSpecialChar(_item.Message);
                // Both sent-only values are stored as strings through ToString, so they display
                // and sort as text.
                if (Status == MessageStatus.Sent) {
                    _dr["inviato"] = _item.JobFinished.ToString();
                    _dr["risultato"] = _item.SpeditionResult.ToString();
                }
                _dtMMS.Rows.Add(_dr);
                // Advances the bar only under the same status test that set Maximum, so Value
                // never passes Maximum.
                if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                    toolStripSpeditionProgressBar.Value += 1;
                }
            }
            // Binding generates the grid columns from the DataTable. Every lookup by name below
            // depends on this step having run first.
            dgvQueuedMessages.DataSource = _dtMMS;
            // Hidden rather than removed, so the values stay reachable through each row's bound
            // data.
            dgvQueuedMessages.Columns["messageType"].Visible = false;
            dgvQueuedMessages.Columns["mmsCode"].Visible = false;
            dgvQueuedMessages.Columns["audioAttachments"].HeaderText = _localizationManager.GetString("messageGridAudio");
            // Fixed pixel widths keep the icon columns narrow. Text columns keep the grid's
            // default sizing.
            dgvQueuedMessages.Columns["audioAttachments"].Width = 40;
            dgvQueuedMessages.Columns["imageAttachments"].HeaderText = _localizationManager.GetString("messageGridImages");
            dgvQueuedMessages.Columns["imageAttachments"].Width = 50;
            dgvQueuedMessages.Columns["subject"].HeaderText = _localizationManager.GetString("messageGridSubject");
            dgvQueuedMessages.Columns["recipient"].HeaderText = _localizationManager.GetString("messageGridRecipient");
            dgvQueuedMessages.Columns["message"].HeaderText = _localizationManager.GetString("messageGridMessage");
            if (Status == MessageStatus.Sent) {
                dgvQueuedMessages.Columns["risultato"].HeaderText = _localizationManager.GetString("messageGridrisultato");
                dgvQueuedMessages.Columns["inviato"].HeaderText = _localizationManager.GetString("messageGridinviato");
            }
            // Shows the grid, then gives it the selection and keyboard focus so the user can move
            // through the rows with the keyboard at once.
            dgvQueuedMessages.Visible = true;
            dgvQueuedMessages.Refresh();
            dgvQueuedMessages.Select();
            dgvQueuedMessages.Focus();
            // Hides the bar and resets it to zero, so the next list starts from an empty bar.
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                toolStripSpeditionProgressBar.Visible = false;
                toolStripSpeditionProgressBar.Value = 0;
            }
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Same steps as the MMS overload, with SMS columns: sender, recipient, message and
        /// quality, and no attachment icons.
        /// </summary>
        private void ShowList(SmsCollection _smsCollection, MessageStatus Status) {
            Cursor.Current = Cursors.WaitCursor;
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Undefined;
            }
            dgvQueuedMessages.Columns.Clear();
            DataTable _dtSMS = new DataTable();
            _dtSMS.Columns.Add("messageType", typeof(string));
            _dtSMS.Columns.Add("smsCode", typeof(string));
            _dtSMS.Columns.Add("sender", typeof(string));
            _dtSMS.Columns.Add("recipient", typeof(string));
            _dtSMS.Columns.Add("message", typeof(string));
            _dtSMS.Columns.Add("smsType", typeof(string));
            if (Status == MessageStatus.Sent) {
                _dtSMS.Columns.Add("risultato", typeof(string));
                _dtSMS.Columns.Add("inviato", typeof(string));
            }
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                toolStripSpeditionProgressBar.Visible = true;
                toolStripSpeditionProgressBar.Maximum = _smsCollection.Count;
                toolStripSpeditionProgressBar.Value = 0;
            }
            foreach (Sms _item in _smsCollection) {
                DataRow _dr = _dtSMS.NewRow();
                _dr["messageType"] = MessageType.SMS.ToString();
                _dr["smsCode"] = _item.SMSCode;
                // Shows only the sender's From value, not the whole sender object.
                _dr["sender"] = _item.Sender.From;
                _dr["recipient"] = _item.Recipients.ToString(_item.Type);
                _dr["message"] = RemoveSpecialChar(_item.Message);
                // The SMS Quality is shown under the message-type header, as text from ToString.
                _dr["smsType"] = _item.Quality.ToString();
                if (Status == MessageStatus.Sent) {
                    _dr["inviato"] = _item.JobFinished.ToString();
                    _dr["risultato"] = _item.SpeditionResult.ToString();
                }
                _dtSMS.Rows.Add(_dr);
                if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                    toolStripSpeditionProgressBar.Value += 1;
                }
            }
            dgvQueuedMessages.DataSource = _dtSMS;
            dgvQueuedMessages.Columns["messageType"].Visible = false;
            dgvQueuedMessages.Columns["smsCode"].Visible = false;
            dgvQueuedMessages.Columns["sender"].HeaderText = _localizationManager.GetString("messageGridSender");
            dgvQueuedMessages.Columns["recipient"].HeaderText = _localizationManager.GetString("messageGridRecipient");
            dgvQueuedMessages.Columns["message"].HeaderText = _localizationManager.GetString("messageGridMessage");
            dgvQueuedMessages.Columns["smsType"].HeaderText = _localizationManager.GetString("messageGridMessageType");
            if (Status == MessageStatus.Sent) {
                dgvQueuedMessages.Columns["risultato"].HeaderText = _localizationManager.GetString("messageGridrisultato");
                dgvQueuedMessages.Columns["inviato"].HeaderText = _localizationManager.GetString("messageGridinviato");
            }
            dgvQueuedMessages.Visible = true;
            dgvQueuedMessages.Refresh();
            dgvQueuedMessages.Select();
            dgvQueuedMessages.Focus();
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                toolStripSpeditionProgressBar.Visible = false;
                toolStripSpeditionProgressBar.Value = 0;
            }
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Same steps as the MMS overload for voice messages. There is one attachments icon column,
        /// and the text shown is the TextToSpeechMessage.
        /// </summary>
        private void ShowList(VoiceCollection _phoneCollection, MessageStatus Status) {
            Cursor.Current = Cursors.WaitCursor;
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Undefined;
            }
            dgvQueuedMessages.Columns.Clear();
            DataTable _dtPhone = new DataTable();
            _dtPhone.Columns.Add("messageType", typeof(string));
            _dtPhone.Columns.Add("phoneCode", typeof(string));
            _dtPhone.Columns.Add("attachments", typeof(Image));
            _dtPhone.Columns.Add("recipient", typeof(string));
            _dtPhone.Columns.Add("message", typeof(string));
            if (Status == MessageStatus.Sent) {
                _dtPhone.Columns.Add("risultato", typeof(string));
                _dtPhone.Columns.Add("inviato", typeof(string));
            }
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                toolStripSpeditionProgressBar.Visible = true;
                toolStripSpeditionProgressBar.Maximum = _phoneCollection.Count;
                toolStripSpeditionProgressBar.Value = 0;
            }
            foreach (Voice _item in _phoneCollection) {
                DataRow _dr = _dtPhone.NewRow();
                // Voice rows are tagged TEXT_TO_SPEECH in the hidden type column.
                _dr["messageType"] = MessageType.TEXT_TO_SPEECH.ToString();
                _dr["phoneCode"] = _item.VoiceCode;
                if (_item.Attachments.Count > 0) {
                    _dr["attachments"] = SettingsManager.GetImage("attach.png");
                }
                else {
                    _dr["attachments"] = SettingsManager.GetImage("empty.png");
                }
                _dr["recipient"] = _item.Recipients.ToString(_item.Type);
                // Shows the text-to-speech content, passed through RemoveSpecialChar, instead of a
                // plain Message field.
                _dr["message"] = RemoveSpecialChar(_item.TextToSpeechMessage);
                if (Status == MessageStatus.Sent) {
                    _dr["risultato"] = _item.SpeditionResult.ToString();
                    _dr["inviato"] = _item.JobFinished.ToString();
                }
                _dtPhone.Rows.Add(_dr);
                if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                    toolStripSpeditionProgressBar.Value += 1;
                }
            }
            dgvQueuedMessages.DataSource = _dtPhone;
            dgvQueuedMessages.Columns["messageType"].Visible = false;
            dgvQueuedMessages.Columns["phoneCode"].Visible = false;
            // A single space as header leaves the 20-pixel icon column visually untitled while
            // still giving it a header cell.
            dgvQueuedMessages.Columns["attachments"].HeaderText = " ";
            dgvQueuedMessages.Columns["attachments"].Width = 20;
            dgvQueuedMessages.Columns["recipient"].HeaderText = _localizationManager.GetString("messageGridRecipient");
            dgvQueuedMessages.Columns["message"].HeaderText = _localizationManager.GetString("messageGridMessage");
            if (Status == MessageStatus.Sent) {
                dgvQueuedMessages.Columns["risultato"].HeaderText = _localizationManager.GetString("messageGridrisultato");
                dgvQueuedMessages.Columns["inviato"].HeaderText = _localizationManager.GetString("messageGridinviato");
            }
            dgvQueuedMessages.Visible = true;
            dgvQueuedMessages.Refresh();
            dgvQueuedMessages.Select();
            dgvQueuedMessages.Focus();
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                toolStripSpeditionProgressBar.Visible = false;
                toolStripSpeditionProgressBar.Value = 0;
            }
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Same steps as the other overloads for faxes. The table has only an attachments icon and
        /// recipients, with no message text column.
        /// </summary>
        private void ShowList(FaxCollection _faxCollection, MessageStatus Status) {
            Cursor.Current = Cursors.WaitCursor;
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Undefined;
            }
            dgvQueuedMessages.Columns.Clear();
            DataTable _dtFax = new DataTable();
            _dtFax.Columns.Add("messageType", typeof(string));
            _dtFax.Columns.Add("faxCode", typeof(string));
            _dtFax.Columns.Add("attachments", typeof(Image));
            _dtFax.Columns.Add("recipient", typeof(string));
            if (Status == MessageStatus.Sent) {
                _dtFax.Columns.Add("risultato", typeof(string));
                _dtFax.Columns.Add("inviato", typeof(string));
            }
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                toolStripSpeditionProgressBar.Visible = true;
                toolStripSpeditionProgressBar.Maximum = _faxCollection.Count;
                toolStripSpeditionProgressBar.Value = 0;
            }
            foreach (Fax _item in _faxCollection) {
                DataRow _dr = _dtFax.NewRow();
                _dr["messageType"] = MessageType.FAX.ToString();
                _dr["faxCode"] = _item.FaxCode;
                if (_item.Attachments.Count > 0) {
                    _dr["attachments"] = SettingsManager.GetImage("attach.png");
                }
                else {
                    _dr["attachments"] = SettingsManager.GetImage("empty.png");
                }
                // As elsewhere, the recipient text depends on the fax's own Type.
                _dr["recipient"] = _item.Recipients.ToString(_item.Type);
                if (Status == MessageStatus.Sent) {
                    _dr["risultato"] = _item.SpeditionResult.ToString();
                    _dr["inviato"] = _item.JobFinished.ToString();
                }
                _dtFax.Rows.Add(_dr);
                if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                    toolStripSpeditionProgressBar.Value += 1;
                }
            }
            dgvQueuedMessages.DataSource = _dtFax;
            dgvQueuedMessages.Columns["messageType"].Visible = false;
            // Hides the fax code, which stays in the bound row data for later use.
            dgvQueuedMessages.Columns["faxCode"].Visible = false;
            dgvQueuedMessages.Columns["attachments"].HeaderText = " ";
            dgvQueuedMessages.Columns["attachments"].Width = 20;
            dgvQueuedMessages.Columns["recipient"].HeaderText = _localizationManager.GetString("messageGridRecipient");
            if (Status == MessageStatus.Sent) {
                dgvQueuedMessages.Columns["risultato"].HeaderText = _localizationManager.GetString("messageGridrisultato");
                dgvQueuedMessages.Columns["inviato"].HeaderText = _localizationManager.GetString("messageGridinviato");
            }
            dgvQueuedMessages.Visible = true;
            dgvQueuedMessages.Refresh();
            dgvQueuedMessages.Select();
            dgvQueuedMessages.Focus();
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                toolStripSpeditionProgressBar.Visible = false;
                toolStripSpeditionProgressBar.Value = 0;
            }
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Same steps as the other overloads for letters. Three icon columns show attachments,
        /// colour printing and front-only printing; text columns show the sender's CompleteName,
        /// recipients and StampType.
        /// </summary>
        private void ShowList(LetterCollection _letterCollection, MessageStatus Status) {
            Cursor.Current = Cursors.WaitCursor;
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Undefined;
            }
            dgvQueuedMessages.Columns.Clear();
            DataTable _dtLetter = new DataTable();
            _dtLetter.Columns.Add("messageType", typeof(string));
            _dtLetter.Columns.Add("letterCode", typeof(string));
            _dtLetter.Columns.Add("attachments", typeof(Image));
            _dtLetter.Columns.Add("colorPrint", typeof(Image));
            _dtLetter.Columns.Add("onlyFrontPrint", typeof(Image));
            _dtLetter.Columns.Add("sender", typeof(string));
            _dtLetter.Columns.Add("recipient", typeof(string));
            _dtLetter.Columns.Add("stampType", typeof(string));
            if (Status == MessageStatus.Sent) {
                _dtLetter.Columns.Add("risultato", typeof(string));
                _dtLetter.Columns.Add("inviato", typeof(string));
            }
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                toolStripSpeditionProgressBar.Visible = true;
                toolStripSpeditionProgressBar.Maximum = _letterCollection.Count;
                toolStripSpeditionProgressBar.Value = 0;
            }
            foreach (Letter _item in _letterCollection) {
                DataRow _dr = _dtLetter.NewRow();
                _dr["messageType"] = MessageType.POSTAL.ToString();
                _dr["letterCode"] = _item.LetterCode;
                // Only this overload checks Attachments for null. A null list and an empty list
                // both show empty.png.
                if (_item.Attachments != null) {
                    if (_item.Attachments.Count > 0) {
                        _dr["attachments"] = SettingsManager.GetImage("attach.png");
                    }
                    else {
                        _dr["attachments"] = SettingsManager.GetImage("empty.png");
                    }
                }
                else {
                    _dr["attachments"] = SettingsManager.GetImage("empty.png");
                }
                // ColorPrint picks between two icons, colorPrintTrue.png and colorPrintFalse.png,
                // instead of showing a boolean text.
                if (_item.ColorPrint) {
                    _dr["colorPrint"] = SettingsManager.GetImage("colorPrintTrue.png");
                }
                else {
                    _dr["colorPrint"] = SettingsManager.GetImage("colorPrintFalse.png");
                }
                // OnlyFrontPrint true shows page_white.png. False shows page_white_go.png.
                if (_item.OnlyFrontPrint) {
                    _dr["onlyFrontPrint"] = SettingsManager.GetImage("page_white.png");
                }
                else {
                    _dr["onlyFrontPrint"] = SettingsManager.GetImage("page_white_go.png");
                }
                _dr["sender"] = _item.Sender.CompleteName;
                _dr["stampType"] = _item.StampType.ToString();
                _dr["recipient"] = _item.Recipients.ToString(_item.Type);
                if (Status == MessageStatus.Sent) {
                    _dr["risultato"] = _item.SpeditionResult.ToString();
                    _dr["inviato"] = _item.JobFinished.ToString();
                }
                // Here the bar advances before the row is added, the reverse of the other
                // overloads. The count still matches, one step per letter.
                if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                    toolStripSpeditionProgressBar.Value += 1;
                }
                _dtLetter.Rows.Add(_dr);
            }
            dgvQueuedMessages.DataSource = _dtLetter;
            dgvQueuedMessages.Columns["messageType"].Visible = false;
            dgvQueuedMessages.Columns["letterCode"].Visible = false;
            // All three letter icon columns get a blank header and a 20-pixel width.
            dgvQueuedMessages.Columns["attachments"].HeaderText = " ";
            dgvQueuedMessages.Columns["attachments"].Width = 20;
            dgvQueuedMessages.Columns["colorPrint"].HeaderText = " ";
            dgvQueuedMessages.Columns["colorPrint"].Width = 20;
            dgvQueuedMessages.Columns["onlyFrontPrint"].HeaderText = " ";
            dgvQueuedMessages.Columns["onlyFrontPrint"].Width = 20;
            dgvQueuedMessages.Columns["sender"].HeaderText = _localizationManager.GetString("messageGridSender");
            dgvQueuedMessages.Columns["recipient"].HeaderText = _localizationManager.GetString("messageGridRecipient");
            dgvQueuedMessages.Columns["stampType"].HeaderText = _localizationManager.GetString("messageGridStampType");
            if (Status == MessageStatus.Sent) {
                dgvQueuedMessages.Columns["risultato"].HeaderText = _localizationManager.GetString("messageGridrisultato");
                dgvQueuedMessages.Columns["inviato"].HeaderText = _localizationManager.GetString("messageGridinviato");
            }
            dgvQueuedMessages.Visible = true;
            dgvQueuedMessages.Refresh();
            dgvQueuedMessages.Select();
            dgvQueuedMessages.Focus();
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Local) {
                toolStripSpeditionProgressBar.Visible = false;
                toolStripSpeditionProgressBar.Value = 0;
            }
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Loads the HTML details into webBrowser1 and hides the control when there is nothing to
        /// show. The check reads MessageInfo itself, since DocumentText loads asynchronously, and
        /// also compares it against BROWSER_EMPTY_STRING, which is treated as an empty page just
        /// like an empty string.
        /// </summary>
        private void ShowMessageInfo(string MessageInfo) {
            Cursor.Current = Cursors.WaitCursor;
            webBrowser1.DocumentText = MessageInfo;
            if (String.IsNullOrEmpty(MessageInfo) || MessageInfo == BROWSER_EMPTY_STRING) {
                webBrowser1.Visible = false;
            }
            else {
                webBrowser1.Visible = true;
            }
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Opens the VoIP window. Unregistered accounts get the registration form instead.
        /// </summary>
        private void OnNewVoipButtonClick(object sender, EventArgs e) {
            // The registration form opens modeless with Show, so this click opens nothing else.
            // The user has to click again to reach the VoIP window.
            if (_userAccount.Empty) {
                RegistrationForm _registration = new RegistrationForm(_userAccount, _localizationManager);
                _registration.Show();
            }
            else {
                // Only this handler checks the Internet connection before opening its form. When
                // there is no connection, it shows a localized error box instead.
                if (Internet.Connected()) {

                    // The instance comes from VoipForm.GetInstance rather than a constructor. It
                    // is shown modeless and is not disposed here, and no grid refresh follows.
                    VoipForm _voip = VoipForm.GetInstance(_userAccount, _localizationManager);
                    _voip.Show();
                }
                else {
                    MessageBox.Show(_localizationManager.GetString("ShowVoip_Button_Error"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Opens the phone-message form as a modal dialog. The using block disposes the form once
        /// the dialog returns.
        /// </summary>
        private void OnNewPhoneButtonClick(object sender, EventArgs e) {
            if (_userAccount.Empty) {
                RegistrationForm _registration = new RegistrationForm(_userAccount, _localizationManager);
                _registration.Show();
            }
            else {
                // ShowDialog blocks until the form closes. Only an OK result leads to the status
                // reset and UpgradeTable.
                using (PhoneForm _phone = new PhoneForm(_userAccount, _localizationManager)) {
                    if (_phone.ShowDialog() == DialogResult.OK) {
                        // The status is set to Undefined before UpgradeTable runs, so that call
                        // and any later ShowList see a non-Local status.
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Undefined;
                        UpgradeTable();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the phone handler, using SmsForm. Registration comes first for empty
        /// accounts, then a modal form, then a status reset and UpgradeTable on OK.
        /// </summary>
        private void OnNewSmsButtonClick(object sender, EventArgs e) {
            if (_userAccount.Empty) {
                RegistrationForm _registration = new RegistrationForm(_userAccount, _localizationManager);
                _registration.Show();
            }
            else {
                using (SmsForm _sms = new SmsForm(_userAccount, _localizationManager)) {
                    if (_sms.ShowDialog() == DialogResult.OK) {
                        // Cancelling or closing the dialog without OK leaves the status and the
                        // grid untouched.
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Undefined;
                        UpgradeTable();
                    }
                }
            }
        }

        /// <summary>
        /// Same modal flow for faxes. The form is disposed by the using block whatever the dialog
        /// result.
        /// </summary>
        private void OnNewFaxButtonClick(object sender, EventArgs e) {
            if (_userAccount.Empty) {
                RegistrationForm _registration = new RegistrationForm(_userAccount, _localizationManager);
                _registration.Show();
            }
            else {
                using (FaxForm _fax = new FaxForm(_userAccount, _localizationManager)) {
                    if (_fax.ShowDialog() == DialogResult.OK) {
                        // Undefined is set before UpgradeTable, matching the other new-message
                        // handlers.
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Undefined;
                        UpgradeTable();
                    }
                }
            }
        }

        /// <summary>
        /// Same modal flow for postal letters, using LetterForm.
        /// </summary>
        private void OnNewPostalButtonClick(object sender, EventArgs e) {
            if (_userAccount.Empty) {
                RegistrationForm _registration = new RegistrationForm(_userAccount, _localizationManager);
                _registration.Show();
            }
            else {
                using (LetterForm _letter = new LetterForm(_userAccount, _localizationManager)) {
                    if (_letter.ShowDialog() == DialogResult.OK) {
                        // Only an OK result resets the shared status and calls UpgradeTable.
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Undefined;
                        UpgradeTable();
                    }
                }
            }
        }

    }
}
