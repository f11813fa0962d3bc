/*
 * Handles the main window's toolbar actions, editing of selected messages, a guard on closing the
 * window, and bulk sending of queued messages. The toolbar handlers first check
 * `_userAccount.Empty` and open a `RegistrationForm` instead of doing their work. Modal editors
 * that return OK set the shared `SytaNorManagerStatus.EnterpriseStatus` to Idle and call
 * `UpgradeTable` to refresh the grid. The send methods set that status to Sending, read queued
 * items through a new `SytaNorManager`, report percentages through
 * `SpeditionWorker.ReportProgress`, and return whether sending went ahead. `Form1_FormClosing`
 * reads `SpeditionWorker.IsBusy` and the shared status to stop the window from closing
 * mid-operation.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Forms;
using SytaNor.Framework.Utility;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.Utility.IO;
using SytaNor.Clients.CommonForms;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using CryptoInterop;
using System.Configuration;

namespace WinApplication
{
    public partial class Enterprise : Form
    {

        #region Fields (11)

        /// <summary>
        /// Caption for the warning shown on closing and for every message box the send methods
        /// show; it starts empty.
        /// </summary>
        private string _appTitle = string.Empty;
        private string _currentDeleteFolder = string.Empty;
        private string _oldContactsFolderName = string.Empty;
        /// <summary>
        /// Six integers, the same count as the names in `_messageNames` below.
        /// </summary>
        private int[] _messagePositions = new int[] { 1, 0, 2, 3, 5, 4 };
        /// <summary>
        /// Configuration key names; "VoipVisible" is the same key that `OnNewCreditButtonClick`
        /// reads through `SettingsManager.GetConfiguration` to decide whether to query VoIP credit.
        /// </summary>
        private string[] _messageNames = new string[] { "SmsVisible", "VoipVisible", "PhoneVisible", "FaxVisible", "MmsVisible", "LetterVisible" };
        /// <summary>
        /// Column-name holders for the recipient grid, one per message kind, each starting empty.
        /// </summary>
        private string _recipientGrid_Col_SMS = string.Empty;
        private string _recipientGrid_Col_Voip = string.Empty;
        private string _recipientGrid_Col_Phone = string.Empty;
        private string _recipientGrid_Col_FAX = string.Empty;
        private string _recipientGrid_Col_MMS = string.Empty;
        private string _recipientGrid_Col_Lettera = string.Empty;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Keeps the account and localization manager in the form's fields; the handlers below read
        /// them for credentials, the empty-account check and localized strings.
        /// </summary>
        public Enterprise(UserAccount UserAccount, LocalizationManager LocalizationManager)
        {
            _localizationManager = LocalizationManager;
            _userAccount = UserAccount;
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods (12)

        // Private Methods (12) 
        private void OnNewMmsButtonClick(object sender, EventArgs e)
        {
            // An empty account has no credentials to act with, so registration is offered and
            // nothing else happens; the registration form is shown modeless.
            if (_userAccount.Empty)
            {
                RegistrationForm RForm = new RegistrationForm(_userAccount, _localizationManager);
                RForm.Show();
                return;
            }
            // The form is shown modally and disposed by the using block once the dialog closes.
            using (MmsForm mmsForm = new MmsForm(_userAccount, _localizationManager))
            {
                if (mmsForm.ShowDialog() == DialogResult.OK)
                {
                    // Only an OK result counts as a change, so only then is the status reset and
                    // the table reloaded; Cancel leaves both as they were.
                    SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Idle;
                    UpgradeTable();
                }
            }
        }
        private void OnNewRechargeButtonClick(object sender, EventArgs e)
        {
            if (_userAccount.Empty)
            {
                RegistrationForm RForm = new RegistrationForm(_userAccount, _localizationManager);
                RForm.Show();
                return;
            }
            // The wait cursor covers the registration check; every exit path below resets it to
            // Arrow before showing a message or returning.
            Cursor.Current = Cursors.WaitCursor;
            SytaNorManager manager = new SytaNorManager();
            // The account is validated on the server side before building the recharge link, so
            // stored credentials that no longer validate never reach the URL.
            Validation validation = manager.CheckRegistration(_userAccount.Username, _userAccount.Password);
            if (!validation.Validated)
            {
                string errorMessage = string.Empty;
                // Each validation error is turned into a localized line and joined with "\n", so
                // several errors show together in one message box.
                foreach (Error error in validation.ErrorCollection)
                {
                    errorMessage = errorMessage + SettingsManager.GetErrorMessage(error.ErrorType.ToString(), _localizationManager) + "\n";
                }
                Cursor.Current = Cursors.Arrow;
                MessageBox.Show(errorMessage, _localizationManager.GetString("IsCheckAccountValid_ErrorMEssageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }

            // The credentials are encrypted, URL-encoded and appended to the configured recharge
            // address, then opened with the shell's default handler.
            CryptoHelper crypto = new CryptoHelper();
            // Username and password are joined with the literal "[;]" separator into one string
            // before encryption.
            string credentials = _userAccount.Username + "[;]" + _userAccount.Password;
            credentials = crypto.EncryptText("ENCRYPTION_KEY_PLACEHOLDER", credentials);
            // Escapes characters in the encrypted text that have a meaning inside a URL, so the
            // value survives being appended as-is to the configured address.
            credentials = Url.UrlEncode(credentials);
            Cursor.Current = Cursors.Arrow;
            // `Process.Start` with a URL string hands it to the system's default handler for that
            // address; the "RechargeUrl" setting is expected to end where the encoded credentials
            // begin.
            Process.Start(ConfigurationManager.AppSettings["RechargeUrl"] + credentials);
        }
        private void OnNewCreditButtonClick(object sender, EventArgs e)
        {
            if (_userAccount.Empty)
            {
                RegistrationForm RForm = new RegistrationForm(_userAccount, _localizationManager);
                RForm.Show();
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            SytaNorManager manager = new SytaNorManager();
            string creditMessage = string.Empty;
            string response = string.Empty;
            // The service credit is always queried; the VoIP credit is added only when the
            // VoipVisible setting is on.
            response = manager.CheckCredit(_userAccount.Username, _userAccount.Password);
            // The exact response "KO - 280" is tested first and ends the method with the login
            // error. Without this check it would fall into the generic "ko" branch below and show
            // only the credit-error text.
            if (response == "KO - 280")
            {
                Cursor.Current = Cursors.Arrow;
                MessageBox.Show(_localizationManager.GetString("Login_Error"), _localizationManager.GetString("Credit_MessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            // The first two characters decide the outcome, compared in lower case, so "OK" and
            // "ok" are treated alike. A response that starts with neither adds nothing to the
            // message.
            if (response.Substring(0, 2).ToLower() == "ok")
            {
                // Everything from the fifth character on is taken as the amount and followed by "
                // euro".
                creditMessage = _localizationManager.GetString("Credit_Message_Services") + response.Substring(4) + " euro";
            }
            else if (response.Substring(0, 2).ToLower() == "ko")
            {
                creditMessage = _localizationManager.GetString("Credit_Message_Error");
            }
            // `string.Compare` with ignoreCase true against `bool.TrueString` accepts "True",
            // "true" or "TRUE" from configuration; any other value skips the VoIP query.
            if (string.Compare(SettingsManager.GetConfiguration("VoipVisible"), bool.TrueString, true) == 0)
            {
                // Reuses `response`; the service-credit text already built is kept in
                // `creditMessage` and the VoIP part is appended to it.
                response = manager.CheckVoipCredit(_userAccount.Username, _userAccount.Password);
                // A login error here returns before the combined message is shown, so the service
                // credit gathered above is not displayed either.
                if (response == "KO - 280")
                {
                    Cursor.Current = Cursors.Arrow;
                    MessageBox.Show(_localizationManager.GetString("Login_Error"), _localizationManager.GetString("Credit_MessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (response.Substring(0, 2).ToLower() == "ok")
                {
                    creditMessage = creditMessage + _localizationManager.GetString("Credit_Message_Voip") + response.Substring(4) + " euro";
                }
                else if (response.Substring(0, 2).ToLower() == "ko")
                {
                    creditMessage += _localizationManager.GetString("Credit_Message_Error_Voip");
                }
            }
            // One information box shows both credits together; when VoIP is off it holds only the
            // service line.
            Cursor.Current = Cursors.Arrow;
            MessageBox.Show(creditMessage, _localizationManager.GetString("Credit_MessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }
        private void OnNewSettingsButtonClick(object sender, EventArgs e)
        {
            if (_userAccount.Empty)
            {
                RegistrationForm RForm = new RegistrationForm(_userAccount, _localizationManager);
                RForm.Show();
                return;
            }
            // The settings form is opened modeless and is not disposed here, unlike the modal
            // editors in this file.
            SettingsForm settingsForm = new SettingsForm(_userAccount, _localizationManager);
            settingsForm.Show();
        }
        private void btnEditMessage_Click(object sender, EventArgs e)
        {
            // Maps the selected folder node's name to a status and type pair; a node whose name is
            // not listed, such as a parent folder, makes the button do nothing.
            switch (tvFolders.SelectedNode.Name)
            {
                case "MessagesQueuedMms":
                    EditMessage(MessageStatus.Queued, MessageType.MMS);
                    break;
                case "MessagesQueuedSms":
                    EditMessage(MessageStatus.Queued, MessageType.SMS);
                    break;
                case "MessagesQueuedFax":
                    EditMessage(MessageStatus.Queued, MessageType.FAX);
                    break;
                case "MessagesQueuedPhone":
                    EditMessage(MessageStatus.Queued, MessageType.PHONE);
                    break;
                case "MessagesQueuedLetter":
                    EditMessage(MessageStatus.Queued, MessageType.LETTER);
                    break;
                case "MessagesSentMms":
                    EditMessage(MessageStatus.Sent, MessageType.MMS);
                    break;
                case "MessagesSentSms":
                    EditMessage(MessageStatus.Sent, MessageType.SMS);
                    break;
                case "MessagesSentFax":
                    EditMessage(MessageStatus.Sent, MessageType.FAX);
                    break;
                case "MessagesSentPhone":
                    EditMessage(MessageStatus.Sent, MessageType.PHONE);
                    break;
                case "MessagesSentLetter":
                    EditMessage(MessageStatus.Sent, MessageType.LETTER);
                    break;
            }


        }
        /// <summary>
        /// Opens one modal editor per selected grid row, in turn, choosing the editor by `Type` and
        /// loading the message by the key in column 1. The key is passed to the Sent or Queued
        /// lookup according to `Status`. After each OK the status is reset and the table reloaded,
        /// so a later row still opens from the same `SelectedRows` snapshot. The loaded message and
        /// `Status` are both handed to the form.
        /// </summary>
        private void EditMessage(MessageStatus Status, MessageType Type)
        {
            SytaNorManager manager = new SytaNorManager();
            // With several rows selected, the user sees one editor after another; cancelling one
            // does not stop the next from opening.
            foreach (DataGridViewRow row in dgvQueuedMessages.SelectedRows)
            {
                switch (Type)
                {
                    case MessageType.PHONE:
                        Voice voice = null;
                        if (Status == MessageStatus.Sent)
                        {
                            // Column 1 of the row holds the key that the manager's Get methods use
                            // to find the stored message.
                            voice = manager.GetSentVoice(dgvQueuedMessages.Rows[row.Index].Cells[1].Value.ToString());
                        }
                        else
                        {
                            voice = manager.GetQueuedVoice(dgvQueuedMessages.Rows[row.Index].Cells[1].Value.ToString());
                        }
                        using (PhoneForm phoneForm = new PhoneForm(_userAccount, voice, _localizationManager))
                        {
                            // Tells the editor whether it was opened on a sent or a queued
                            // message, since the same form class serves both folders.
                            phoneForm.Status = Status;
                            if (phoneForm.ShowDialog() == DialogResult.OK)
                            {
                                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Idle;
                                UpgradeTable();
                            }
                        }
                        break;
                    case MessageType.LETTER:
                        Letter letter = new Letter();
                        if (Status == MessageStatus.Sent)
                        {
                            letter = manager.GetSentLetter(dgvQueuedMessages.Rows[row.Index].Cells[1].Value.ToString());
                        }
                        else
                        {
                            letter = manager.GetQueuedLetter(dgvQueuedMessages.Rows[row.Index].Cells[1].Value.ToString());
                        }
                        using (LetterForm letterForm = new LetterForm(_userAccount, letter, _localizationManager))
                        {

                            letterForm.Status = Status;
                            if (letterForm.ShowDialog() == DialogResult.OK)
                            {
                                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Idle;
                                UpgradeTable();
                            }
                        }
                        break;
                    case MessageType.FAX:
                        Fax fax = null;
                        if (Status == MessageStatus.Sent)
                        {
                            fax = manager.GetSentFAX(dgvQueuedMessages.Rows[row.Index].Cells[1].Value.ToString());
                        }
                        else
                        {
                            fax = manager.GetQueuedFAX(dgvQueuedMessages.Rows[row.Index].Cells[1].Value.ToString());
                        }
                        using (FaxForm faxForm = new FaxForm(_userAccount, fax, _localizationManager))
                        {
                            faxForm.Status = Status;
                            if (faxForm.ShowDialog() == DialogResult.OK)
                            {
                                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Idle;
                                UpgradeTable();
                            }
                        }
                        break;
                    case MessageType.SMS:
                        Sms sms = null;
                        if (Status == MessageStatus.Sent)
                        {
                            sms = manager.GetSentSMS(dgvQueuedMessages.Rows[row.Index].Cells[1].Value.ToString());
                        }
                        else
                        {
                            sms = manager.GetQueuedSMS(dgvQueuedMessages.Rows[row.Index].Cells[1].Value.ToString());
                        }
                        using (SmsForm smsForm = new SmsForm(_userAccount, sms, _localizationManager))
                        {
                            smsForm.Status = Status;
                            if (smsForm.ShowDialog() == DialogResult.OK)
                            {
                                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Idle;
                                UpgradeTable();
                            }
                        }
                        break;
                    case MessageType.MMS:
                        MMS mms = null;
                        if (Status == MessageStatus.Sent)
                        {
                            mms = manager.GetSentMMS(dgvQueuedMessages.Rows[row.Index].Cells[1].Value.ToString());
                        }
                        else
                        {
                            mms = manager.GetQueuedMMS(dgvQueuedMessages.Rows[row.Index].Cells[1].Value.ToString());
                        }
                        using (MmsForm mmsForm = new MmsForm(_userAccount, mms, _localizationManager))
                        {
                            mmsForm.Status = Status;
                            if (mmsForm.ShowDialog() == DialogResult.OK)
                            {
                                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Idle;
                                UpgradeTable();
                            }
                        }
                        break;
                }
            }
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            // All initial layout and data loading is delegated to `SetUpForm` when the window
            // first loads.
            SetUpForm();
        }
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the background worker runs, closing is refused. The warning text is picked
            // from the shared status: Sending gives the sending-in-progress string and Upgrading
            // gives the upgrade string.
            if (SpeditionWorker.IsBusy)
            {
                string Message = string.Empty;
                if (SytaNorManagerStatus.EnterpriseStatus == SytaNorManagerStatus.CurrentStatus.Sending)
                {
                    Message = _localizationManager.GetString("SytaNorManager_SendingInProgress_Status");
                }
                else if (SytaNorManagerStatus.EnterpriseStatus == SytaNorManagerStatus.CurrentStatus.Upgrading)
                {
                    Message = _localizationManager.GetString("SytaNorManager_UpgradeInProgress_Status");
                }
                MessageBox.Show(Message, _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Setting `Cancel` keeps the form open, so the worker is never left running behind
                // a closed window.
                e.Cancel = true;
            }

        }
        private void condividiRubricaToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Sends every queued message of all kinds in a fixed order: MMS, SMS, FAX, LETTER, then
        /// VOIP. A failed item shows its own error box and sets `HasErrors`, but the loop goes on
        /// to the remaining items. Afterwards one summary box reports success or errors. The method
        /// returns true whenever the user confirmed the send, even if some items failed. It returns
        /// false if the user declined or the queue count was zero.
        /// </summary>
        private bool SendAllMessages()
        {
            bool HasErrors = false;
            Result sendResult = new Result();

            Cursor.Current = Cursors.WaitCursor;
            SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Sending;

            bool Transmitted = false;
            int TotalNumber = 0;
            int CurrentIndex = 0;
            SytaNorManager manager = new SytaNorManager();

            // A failure while counting is treated as an empty queue, which leads to the "nothing
            // to send" message below instead of an exception.
            try
            {
                TotalNumber = manager.CountAllQueuedMessages();
            }
            catch (Exception)
            {
                TotalNumber = 0;
            }

            // The total is also used as the divisor below, so this check keeps the progress step
            // calculation from dividing by zero.
            if (TotalNumber > 0)
            {
                // Answering No skips all sending and leaves `Transmitted` false; the cursor is
                // still reset at the end.
                if (MessageBox.Show(_localizationManager.GetString("SendAllMessages_Message1"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Progress step per item: the quotient of 100 by the total plus the remainder.
                    // For 4 items that is 25 + 0 = 25, so the reports are 25, 50, 75 and 100.
                    int Divisore = 100 / TotalNumber + (100 % TotalNumber);

                    #region Send MMS

                    // Each kind is read with its own Get call; `CurrentIndex` is shared across all
                    // five loops, so progress keeps rising from one kind to the next instead of
                    // restarting.
                    MMSCollection QueuedMMS = new MMSCollection();
                    QueuedMMS = manager.GetQueuedMMS();
                    if (QueuedMMS.Count > 0)
                    {
                        foreach (MMS queuedMms in QueuedMMS)
                        {
                            // Progress is reported before each send, so the first item already
                            // reports one full step.
                            SpeditionWorker.ReportProgress(Divisore * CurrentIndex + Divisore);
                            sendResult = manager.Send(queuedMms, _userAccount);
                            // Any result other than Done counts as an error for this item.
                            if (sendResult.JobDone != Result.SpeditionResultType.Done)
                            {
                                HasErrors = true;
                                MessageBox.Show(sendResult.Description, _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                            // The index advances whether or not the send succeeded, so a failed
                            // item still moves progress forward.
                            CurrentIndex++;
                        }
                    }

                    #endregion Send MMS

                    #region Send SMS

                    SmsCollection QueuedSMS = new SmsCollection();
                    QueuedSMS = manager.GetQueuedSMS();
                    if (QueuedSMS.Count > 0)
                    {
                        sendResult = new Result();
                        foreach (Sms queuedSms in QueuedSMS)
                        {
                            SpeditionWorker.ReportProgress(Divisore * CurrentIndex + Divisore);
                            sendResult = manager.Send(queuedSms, _userAccount);
                            if (sendResult.JobDone != Result.SpeditionResultType.Done)
                            {
                                HasErrors = true;
                                MessageBox.Show(sendResult.Description, _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                            CurrentIndex++;
                        }
                    }

                    #endregion Send SMS

                    #region Send FAX

                    FaxCollection QueuedFAX = new FaxCollection();
                    QueuedFAX = manager.GetQueuedFAX();
                    if (QueuedFAX.Count > 0)
                    {
                        sendResult = new Result();
                        foreach (Fax queuedFax in QueuedFAX)
                        {
                            SpeditionWorker.ReportProgress(Divisore * CurrentIndex + Divisore);
                            sendResult = manager.Send(queuedFax, _userAccount);
                            if (sendResult.JobDone != Result.SpeditionResultType.Done)
                            {
                                HasErrors = true;
                                MessageBox.Show(sendResult.Description, _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                            CurrentIndex++;
                        }
                    }

                    #endregion Send FAX

                    #region Send LETTER

                    LetterCollection QueuedLetter = new LetterCollection();
                    QueuedLetter = manager.GetQueuedLetter();
                    if (QueuedLetter.Count > 0)
                    {
                        sendResult = new Result();
                        foreach (Letter queuedLetter in QueuedLetter)
                        {
                            SpeditionWorker.ReportProgress(Divisore * CurrentIndex + Divisore);
                            sendResult = manager.Send(queuedLetter, _userAccount);
                            if (sendResult.JobDone != Result.SpeditionResultType.Done)
                            {
                                HasErrors = true;
                                MessageBox.Show(sendResult.Description, _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                            CurrentIndex++;
                        }
                    }

                    #endregion Send LETTER

                    #region Send VOIP

                    VoiceCollection QueuedVoice = new VoiceCollection();
                    QueuedVoice = manager.GetQueuedVoice();
                    if (QueuedVoice.Count > 0)
                    {
                        sendResult = new Result();
                        foreach (Voice queuedVoip in QueuedVoice)
                        {
                            SpeditionWorker.ReportProgress(Divisore * CurrentIndex + Divisore);
                            sendResult = manager.Send(queuedVoip, _userAccount);
                            if (sendResult.JobDone != Result.SpeditionResultType.Done)
                            {
                                HasErrors = true;
                                MessageBox.Show(sendResult.Description, _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                            CurrentIndex++;
                        }
                    }

                    #endregion Send VOIP

                    // One summary box follows the per-item errors: Message2 when every item was
                    // Done, Message5 when at least one was not.
                    if (!HasErrors)
                    {
                        MessageBox.Show(_localizationManager.GetString("SendAllMessages_Message2"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        MessageBox.Show(_localizationManager.GetString("SendAllMessages_Message5"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    // Marks that the bulk send ran after confirmation; it stays true even when
                    // `HasErrors` is set.
                    Transmitted = true;
                }
            }
            else
            {
                // Reached when the count was zero or counting threw.
                MessageBox.Show(_localizationManager.GetString("SendAllMessages_Message3"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            Cursor.Current = Cursors.Arrow;
            return Transmitted;
        }
        /// <summary>
        /// Sends only the queued letters, after a confirmation that is asked only when at least one
        /// letter is queued. It stops at the first NotDone result and shows that result's
        /// description. It returns true only when the loop finished with no error text. An empty
        /// queue, a No answer, or a failure all return false.
        /// </summary>
        private bool SendAllLetter()
        {
            Cursor.Current = Cursors.WaitCursor;
            SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Sending;

            bool IsAllLetterSent = false;
            SytaNorManager manager = new SytaNorManager();

            #region Read queued letters		
            LetterCollection QueuedLetters = new LetterCollection();
            QueuedLetters = manager.GetQueuedLetter();
            #endregion

            // The `&&` short-circuits, so an empty queue skips the prompt entirely; the
            // `Collection<Letter>` cast is used to read `Count`.
            if (((Collection<Letter>)QueuedLetters).Count > 0 && MessageBox.Show(_localizationManager.GetString("SendAllLetter_Message1"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                #region Send all letters
                string errorMessage = string.Empty;
                Result rsl = null;
                int i = 0;
                // Same step formula as in `SendAllMessages`. For example, 2 letters give 50 + 0 =
                // 50, and progress goes 50, then 100.
                int Divisore = 100 / ((Collection<Letter>)QueuedLetters).Count + (100 % ((Collection<Letter>)QueuedLetters).Count);
                foreach (Letter letter in QueuedLetters)
                {
                    rsl = manager.Send(letter, _userAccount);
                    // Unlike `SendAllMessages`, progress is reported after each send, so it
                    // reflects completed items.
                    SpeditionWorker.ReportProgress(Divisore * i + Divisore);
                    i++;
                    // Only NotDone stops the loop; a result with any other value lets the next
                    // letter be sent.
                    if (rsl.JobDone == Result.SpeditionResultType.NotDone)
                    {
                        errorMessage = rsl.Description;
                        break;
                    }
                }
                // Success is judged by the captured description text rather than by a separate
                // flag; `errorMessage` is filled only on a NotDone result.
                if (string.IsNullOrEmpty(errorMessage))
                {
                    MessageBox.Show(_localizationManager.GetString("SendAllLetter_Message2"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    IsAllLetterSent = true;
                    // A final 100 is reported after the success box, so the progress ends full
                    // whatever the per-item steps added up to.
                    SpeditionWorker.ReportProgress(100);
                }
                else
                {
                    // The box shows the description of the result that stopped the loop, and the
                    // method returns false directly with the cursor reset.
                    MessageBox.Show(rsl.Description, _localizationManager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    Cursor.Current = Cursors.Arrow;
                    return false;
                }
                #endregion
            }

            Cursor.Current = Cursors.Arrow;
            return IsAllLetterSent;
        }
        /// <summary>
        /// Mirrors `SendAllLetter` for queued voice messages: it asks once, sends in order, reports
        /// progress after each send, stops at the first NotDone, and returns true only when none
        /// failed.
        /// </summary>
        private bool SendAllPhone()
        {
            Cursor.Current = Cursors.WaitCursor;
            SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Sending;

            bool IsAllPhoneSent = false;
            SytaNorManager manager = new SytaNorManager();

            #region Read queued voices		          
            VoiceCollection QueuedVoices = new VoiceCollection();
            QueuedVoices = manager.GetQueuedVoice();
            #endregion

            if (((Collection<Voice>)QueuedVoices).Count > 0 && MessageBox.Show(_localizationManager.GetString("SendAllPhone_Message1"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                #region Send all phones
                string errorMessage = string.Empty;
                Result rsl = null;
                int i = 0;
                // Step per voice message, computed as 100 divided by the count plus the remainder;
                // for example, 5 messages give 20 + 0 = 20.
                int Divisore = 100 / ((Collection<Voice>)QueuedVoices).Count + (100 % ((Collection<Voice>)QueuedVoices).Count);
                foreach (Voice voice in QueuedVoices)
                {
                    rsl = manager.Send(voice, _userAccount);
                    SpeditionWorker.ReportProgress(Divisore * i + Divisore);
                    i++;
                    // As with letters, only NotDone ends the loop; the description of that result
                    // becomes the error text.
                    if (rsl.JobDone == Result.SpeditionResultType.NotDone)
                    {
                        errorMessage = rsl.Description;
                        break;
                    }
                }

                // An empty error text means the loop ran to the end; the success box is shown and
                // a final 100 is reported.
                if (string.IsNullOrEmpty(errorMessage))
                {
                    MessageBox.Show(_localizationManager.GetString("SendAllPhone_Message2"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    IsAllPhoneSent = true;
                    SpeditionWorker.ReportProgress(100);
                }
                else
                {
                    MessageBox.Show(rsl.Description, _localizationManager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    Cursor.Current = Cursors.Arrow;
                    return false;
                }
                #endregion
            }
            Cursor.Current = Cursors.Arrow;
            return IsAllPhoneSent;
        }
        #endregion Methods
    }
}
