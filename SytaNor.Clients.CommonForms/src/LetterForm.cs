/*
 * Builds a postal letter from the form's three tabs and hands it to SytaNorManager to be queued,
 * updated in the queue or sent, doing that work on a BackgroundWorker. Load sets texts and images,
 * then either creates an empty Letter with the account's sender and the setting defaults or copies
 * a given Letter into the controls. The Send and Enqueue buttons disable the controls, store the
 * chosen job in _currentTask and start the worker. DoWork runs the matching method, each of which
 * first calls PrepareLetter to copy the controls into _letter on the UI thread and validate it.
 * Progress reaches the status-strip bar at 50 and 100, and the completed handler closes the form
 * on success or re-enables the controls otherwise.
 */
using System;
using System.Windows.Forms;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using SytaNor.Clients.CommonForms.Utility;

namespace SytaNor.Clients.CommonForms
{
    /// <summary>
    /// Composes a postal letter as FaxForm composes a fax: recipients with a postal address, the
    /// documents to print, a first-page text, the sender and the print options, then queues or
    /// sends it through SytaNorManager.
    /// </summary>
    public partial class LetterForm : Form
    {

        #region Private Fields
        /// <summary>
        /// Supplies every visible text and message, and is passed into both custom controls in the
        /// constructors.
        /// </summary>
        private LocalizationManager _localizationmanager;
        /// <summary>
        /// Stays Unsent unless a caller sets Status. The second constructor keeps this initial
        /// value, so an opened letter counts as queued or sent only when Status is set before Load.
        /// SendMessage reads Sent and IsQueuedLetter reads Enqueued.
        /// </summary>
        private MessageStatus _status = MessageStatus.Unsent;
        /// <summary>
        /// Null until Load for a new letter. From then on, FillData fills this instance and the
        /// worker methods hand it to the manager.
        /// </summary>
        private Letter _letter = null;
        /// <summary>
        /// Created in Load, so the worker methods that call it need the form to have loaded first.
        /// </summary>
        private SytaNorManager _manager = null;
        private UserAccount _userAccount;
        /// <summary>
        /// Written by the button handlers just before RunWorkerAsync and read by DoWork. It keeps
        /// its default, Waiting, until a button is pressed.
        /// </summary>
        private LetterBackgroundWorkerTasks _currentTask;
        /// <summary>
        /// The stamp types offered, in the order of the Posta_Type1..3 texts in cbStampType.
        /// </summary>
        private static readonly LetterType[] _stampTypes = { LetterType.Prioritaria, LetterType.Raccomandata, LetterType.RaccomandataAR };
        /// <summary>
        /// The same stamp types as the settings name them (settings/defaults/delivery/stamptype).
        /// </summary>
        private static readonly string[] _stampTypeSettings = { "Prioritaria", "Raccomandata", "RaccomandataAR" };
        #endregion

        #region Public Fields
        /// <summary>
        /// Set by the caller before the form loads to change how an opened letter is treated.
        /// </summary>
        public MessageStatus Status { get => _status; set => _status = value; }
        #endregion

        /// <summary>
        /// True for a letter already in the queue: the main window opens both a queued letter and
        /// a new letter for chosen contacts as Queued, and only the first has a LetterCode.
        /// </summary>
        private bool IsQueuedLetter
        {
            // Reads _letter, so it is valid only once a constructor or Load has given _letter a
            // value.
            get { return _status == MessageStatus.Enqueued && !string.IsNullOrEmpty(_letter.LetterCode); }
        }

        #region Constructor
        /// <summary>
        /// Both custom controls take the localization manager, so they are built before
        /// InitializeComponent, as in FaxForm.
        /// </summary>
        public LetterForm(UserAccount UserAccount, LocalizationManager Manager)
        {
            _localizationmanager = Manager;
            sRecipients1 = new global::SytaNor.Clients.Outlook.ExtendedControls.SRecipients(_localizationmanager);
            fileAttachmentsList1 = new global::SytaNor.Clients.ExtendedControls.FileAttachmentsList(_localizationmanager);
            // _letter stays null here, so Load builds a new letter with the account's defaults.
            _status = MessageStatus.Unsent;
            _userAccount = UserAccount;
            InitializeComponent();
        }

        /// <summary>
        /// Opens an existing letter; a caller editing a queued letter sets Status to Enqueued
        /// (Queued) before the form loads.
        /// </summary>
        public LetterForm(UserAccount UserAccount, Letter item, LocalizationManager Manager)
        {
            _localizationmanager = Manager;
            sRecipients1 = new global::SytaNor.Clients.Outlook.ExtendedControls.SRecipients(_localizationmanager);
            fileAttachmentsList1 = new global::SytaNor.Clients.ExtendedControls.FileAttachmentsList(_localizationmanager);
            // A non-null item makes Load take the FillDefaultData path instead of building a new
            // letter.
            _letter = item;
            _userAccount = UserAccount;
            InitializeComponent();
        }
        #endregion

        #region Private Methods

        #region Form Events

        private void LetterForm_Load(object sender, EventArgs e)
        {
            // Texts come first, then images, then data. The stamp list must be filled before any
            // SelectedIndex is set below.
            btnSend.Text = _localizationmanager.GetString("SMS_Form_btnSend");
            btnEnqueue.Text = _localizationmanager.GetString("SMS_Form_bntEnqueue");
            btnCancel.Text = _localizationmanager.GetString("btnCancel_Text");
            btnDeliveryDate.Text = _localizationmanager.GetString("SMS_Form_btnDeliveryDate");
            btnDeliveryTime.Text = _localizationmanager.GetString("SMS_Form_btnDeliveryTime");
            fileAttachmentsList1.InsertButtonText = _localizationmanager.GetString("FAX_Form_btnAttachment");
            lblFirstPageText.Text = _localizationmanager.GetString("Letter_Form_tbFirstPAgeText");
            tabLetter.Text = _localizationmanager.GetString("LetterButton_Text");
            tabSender.Text = _localizationmanager.GetString("Letter_From_tabMittente");
            tabOptions.Text = _localizationmanager.GetString("Letter_From_tabOpzioni");
            lblFirstName.Text = _localizationmanager.GetString("btnFirstnamsytaNors_Text");
            lblLastName.Text = _localizationmanager.GetString("btnLastnamsytaNors_Text");
            lblCompany.Text = _localizationmanager.GetString("btnEnterprissytaNors_Text");
            lblAddress.Text = _localizationmanager.GetString("button4_Text");
            lblZip.Text = _localizationmanager.GetString("button5_Text");
            lblCity.Text = _localizationmanager.GetString("button6_Text");
            lblState.Text = _localizationmanager.GetString("button7_Text");
            lblCountry.Text = _localizationmanager.GetString("button8_Text");
            lblStampType.Text = _localizationmanager.GetString("lblPostaStampType");
            cbColorPrint.Text = _localizationmanager.GetString("cbPostaColorPrint");
            cbFrontAndBackPrint.Text = _localizationmanager.GetString("cbPostaFrontAndBackPrint");
            // Items are added in the order of _stampTypes and _stampTypeSettings, so an index in
            // this list is an index into both arrays. The list is cleared first so that a second
            // Load does not duplicate the entries.
            cbStampType.Items.Clear();
            cbStampType.Items.Add(_localizationmanager.GetString("Posta_Type1"));
            cbStampType.Items.Add(_localizationmanager.GetString("Posta_Type2"));
            cbStampType.Items.Add(_localizationmanager.GetString("Posta_Type3"));
            this.Text = _localizationmanager.GetString("Letter_From_Title");
            // Hidden until a job starts. btnSend_Click and btnEnqueue_Click show it, and
            // RunWorkerCompleted hides it again.
            toolStripLetterProgressBar.Visible = false;
            btnSend.Image = SettingsManager.GetImage("posta.bmp");
            btnCancel.Image = SettingsManager.GetImage("delete.png");
            btnEnqueue.Image = SettingsManager.GetImage("table_save.png");
            btnDeliveryDate.Image = SettingsManager.GetImage("calendar_view_week.png");
            btnDeliveryTime.Image = SettingsManager.GetImage("clock.png");
            fileAttachmentsList1.InsertButtonImage = SettingsManager.GetImage("folder.png");
            fileAttachmentsList1.ToolStripDeleteImage = SettingsManager.GetImage("bin.png");
            this.Icon = SettingsManager.GetIcon(SettingsManager.GetConfiguration("Icon"));
            sRecipients1.RecipientMessageType = MessageType.Letter;
            sRecipients1.ShowImages();
            _manager = new SytaNorManager();
            // A new letter takes the account's sender and the default print options of the
            // settings; an existing one is copied into the controls instead.
            if (_letter == null)
            {
                _letter = new Letter();
                _letter.Recipients = new RecipientCollection();
                FillSender(_userAccount.LetterSenderAccount);
                // Array.IndexOf gives -1 for a missing or unknown setting, and Math.Max turns that
                // into 0, the first stamp type. A setting that matches the second name gives index
                // 1.
                cbStampType.SelectedIndex = Math.Max(0, Array.IndexOf(_stampTypeSettings, SettingsManager.GetSetting("settings/defaults/delivery/stamptype")));
                // The setting stores the inverse: "0" means not front-only, so the front-and-back
                // box is checked. Any other value, including a missing one, leaves it unchecked.
                cbFrontAndBackPrint.Checked = SettingsManager.GetSetting("settings/defaults/delivery/onlyfrontprint") == "0";
                // Only the exact value "1" turns colour printing on.
                cbColorPrint.Checked = SettingsManager.GetSetting("settings/defaults/delivery/colourprint") == "1";
            }
            else
            {
                FillDefaultData();
            }
        }

        /// <summary>
        /// Loads an existing letter into the controls. DeliveryTime must hold a value here.
        /// </summary>
        private void FillDefaultData()
        {
            if (IsQueuedLetter)
            {
                // For a queued letter, the Enqueue button becomes an edit button, and
                // btnEnqueue_Click then runs Update rather than Enqueue.
                btnEnqueue.Text = _localizationmanager.GetString("ModificaToolStrip_Text");
                btnEnqueue.Image = SettingsManager.GetImage("page_white_edit.png");
            }
            // Both pickers get the full value. datepicker shows its date part and timepicker,
            // formatted as Time, shows its time part; FillData joins them again.
            datepicker.Value = _letter.DeliveryTime.Value;
            timepicker.Value = _letter.DeliveryTime.Value;
            // AddRange appends to the controls' collections rather than replacing them.
            sRecipients1.Recipients.AddRange(_letter.Recipients);
            fileAttachmentsList1.FileAttachmentCollection.AddRange(_letter.Attachments);
            tbFirstPageText.Text = _letter.FirstPageText;
            // An empty sender address is taken as no sender of its own, so the account's letter
            // sender is shown instead. _letter.Sender itself must not be null.
            FillSender(string.IsNullOrEmpty(_letter.Sender.Address) ? _userAccount.LetterSenderAccount : _letter.Sender);
            // A stamp type not in _stampTypes gives -1 and so the first entry, as in Load.
            cbStampType.SelectedIndex = Math.Max(0, Array.IndexOf(_stampTypes, _letter.StampType));
            // The letter stores front-only, so the checkbox shows its inverse.
            cbFrontAndBackPrint.Checked = !_letter.OnlyFrontPrint;
            cbColorPrint.Checked = _letter.ColorPrint;
        }

        /// <summary>
        /// Copies the eight sender fields into the Sender tab. FillData builds a new LetterSender
        /// from the same boxes.
        /// </summary>
        private void FillSender(LetterSender Sender)
        {
            tbFirstName.Text = Sender.FirstName;
            tbLastName.Text = Sender.LastName;
            tbCompany.Text = Sender.Company;
            tbAddress.Text = Sender.Address;
            tbZip.Text = Sender.Zip;
            tbCity.Text = Sender.City;
            tbState.Text = Sender.State;
            tbCountry.Text = Sender.Country;
        }

        /// <summary>
        /// Copies the control state back into _letter before validation.
        /// </summary>
        private void FillData()
        {
            // The date comes from datepicker and the time of day from timepicker: a date picker on
            // any day at noon and a time picker at 9:30 give that day at 9:30.
            _letter.DeliveryTime = datepicker.Value.Date.Add(timepicker.Value.TimeOfDay);
            // Recipients and attachments are taken from the controls in place of what the letter
            // held.
            _letter.Recipients = sRecipients1.Recipients;
            _letter.Attachments = fileAttachmentsList1.FileAttachmentCollection;
            _letter.FirstPageText = tbFirstPageText.Text;
            // A fresh sender is built on each call rather than editing _letter.Sender.
            LetterSender sender = new LetterSender();
            sender.FirstName = tbFirstName.Text;
            sender.LastName = tbLastName.Text;
            sender.Company = tbCompany.Text;
            sender.Address = tbAddress.Text;
            sender.Zip = tbZip.Text;
            sender.City = tbCity.Text;
            sender.State = tbState.Text;
            sender.Country = tbCountry.Text;
            _letter.Sender = sender;
            // Math.Max turns a SelectedIndex of -1, with nothing chosen, into the first stamp
            // type.
            _letter.StampType = _stampTypes[Math.Max(0, cbStampType.SelectedIndex)];
            // Stored inverted, matching how FillDefaultData reads it.
            _letter.OnlyFrontPrint = !cbFrontAndBackPrint.Checked;
            _letter.ColorPrint = cbColorPrint.Checked;
        }

        /// <summary>
        /// Shows the texts of the validation errors, one a line.
        /// </summary>
        private void ShowValidationErrors(Validation Validation)
        {
            // Each error's type name is looked up as a localized message. With two errors the text
            // has two lines, each ending in a newline.
            string _msg = string.Empty;
            foreach (Error _error in Validation.ErrorCollection)
            {
                _msg += SettingsManager.GetErrorMessage(_error.ErrorType.ToString(), _localizationmanager) + "\n";
            }
            // PrepareLetter set the wait cursor, so it is restored before the message appears.
            Cursor.Current = Cursors.Arrow;
            MessageBoxHelper.Show(this, _msg, _localizationmanager.GetString("RegisterNewAccount_ErrorMessageTitle"),
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Shows the outcome of a queue or send call and returns true when it went through.
        /// </summary>
        private bool ShowResult(Result Res, string Message)
        {
            Cursor.Current = Cursors.Arrow;
            // Only SpeditionResultType.OK counts as success. Any other value shows Res.Description
            // as an error and returns false, which keeps the form open.
            if (Res.JobDone == Result.SpeditionResultType.OK)
            {
                MessageBoxHelper.Show(this, Message, _localizationmanager.GetString("SendMessageTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return true;
            }
            MessageBoxHelper.Show(this, Res.Description, _localizationmanager.GetString("SendMessageTitle"),
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            return false;
        }

        /// <summary>
        /// Checks the recipients, then fills and validates the letter. Returns false, after
        /// telling the user why, when the letter can't go on.
        /// </summary>
        private bool PrepareLetter()
        {
            // An empty recipient list stops here, before FillData and validation run.
            if (sRecipients1.Recipients.Count == 0)
            {
                MessageBoxHelper.Show(this, _localizationmanager.GetString("Letter_Form_SendMessage1"), _localizationmanager.GetString("RegisterNewAccount_ErrorMessageTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }
            Cursor.Current = Cursors.WaitCursor;
            // FillData reads the controls while this method runs inside DoWork, so Invoke runs it
            // on the UI thread and waits for it to finish before validating.
            this.Invoke(new MethodInvoker(FillData));
            // Validation must follow the Invoke so that it sees the values just copied.
            Validation _validation = _letter.IsValid();
            if (!_validation.Validated)
            {
                ShowValidationErrors(_validation);
            }
            return _validation.Validated;
        }

        /// <summary>
        /// Puts a new letter in the queue under a fresh code. Runs inside DoWork.
        /// </summary>
        private bool EnqueueMessage()
        {
            // The letter gets a new GUID code only after it has passed validation.
            if (!PrepareLetter())
                return false;
            // 50 is reported before the manager call and 100 after it; ProgressChanged shows both
            // in the bar.
            LetterBackgroundWorker.ReportProgress(50);
            // Each enqueue makes a new code, so the queue gets a separate entry.
            _letter.LetterCode = Guid.NewGuid().ToString();
            Result _res = _manager.SendToQueue(_letter);
            LetterBackgroundWorker.ReportProgress(100);
            return ShowResult(_res, _localizationmanager.GetString("Letter_Form_SendMessage5"));
        }

        /// <summary>
        /// Saves changes to a queued letter, keeping its LetterCode.
        /// </summary>
        private bool UpdateMessage()
        {
            if (!PrepareLetter())
                return false;
            LetterBackgroundWorker.ReportProgress(50);
            // No new code is made here, so the letter reaches the manager with the code it was
            // opened with.
            Result _res = _manager.UpdateQueuedMessage(_letter);
            LetterBackgroundWorker.ReportProgress(100);
            return ShowResult(_res, _localizationmanager.GetString("SMS_Form_UpdatsytaNor_Message1"));
        }

        /// <summary>
        /// Sends straight away when a connection is found and queues the letter otherwise; a
        /// letter already sent goes out again as a new one.
        /// </summary>
        private bool SendMessage()
        {
            // A letter opened with Status Sent gets a new code before validation, so sending it
            // again does not reuse the old code.
            if (_status == MessageStatus.Sent)
            {
                _letter.LetterCode = Guid.NewGuid().ToString();
            }
            if (!PrepareLetter())
                return false;
            LetterBackgroundWorker.ReportProgress(50);
            Result _res;
            string _msg;
            // Internet.Connected picks the path. With a connection the manager sends the letter
            // with the account; without one the letter goes to the queue and the user sees the
            // queue message.
            if (Internet.Connected())
            {
                _res = _manager.Send(_letter, _userAccount);
                _msg = _localizationmanager.GetString("Letter_Form_SendMessage3");
            }
            else
            {
                _res = _manager.SendToQueue(_letter);
                _msg = _localizationmanager.GetString("SMS_Form_SendMessage_Message4");
            }
            LetterBackgroundWorker.ReportProgress(100);
            return ShowResult(_res, _msg);
        }

        /// <summary>
        /// Return sends and Escape cancels, on key-down only, while no job runs; Return in the
        /// first-page text stays a new line.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            // 0x0100 and 0x0104 are the Windows WM_KEYDOWN and WM_SYSKEYDOWN messages, so key-up
            // messages trigger nothing.
            if (msg.Msg == 0x0100 || msg.Msg == 0x0104)
                switch (keyData)
                {
                    case Keys.Return:
                        // The IsBusy check keeps a second RunWorkerAsync from starting while a job
                        // runs, which BackgroundWorker rejects with an exception.
                        if (!tbFirstPageText.Focused && !LetterBackgroundWorker.IsBusy)
                            btnSend_Click(btnSend, new EventArgs());
                        break;
                    case Keys.Escape:
                        if (!LetterBackgroundWorker.IsBusy)
                            btnCancel_Click(this, new EventArgs());
                        break;
                }
            // The key is passed on in every case, so Return still reaches the focused control.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Buttons
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing mid-job is refused. LetterForm_FormClosing makes the same check for the
            // window's own close box.
            if (LetterBackgroundWorker.IsBusy)
            {
                MessageBox.Show(_localizationmanager.GetString("SytaNorManager_SendingInProgress_Status"), _localizationmanager.GetString("label1_Text"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // No is the default button, so a stray Enter keeps the letter.
            if (MessageBox.Show(_localizationmanager.GetString("Letter_Form_Message1"), _localizationmanager.GetString("label1_Text"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Controls are disabled before the worker starts, so the letter can't change while
            // FillData copies it. RunWorkerCompleted enables them again on failure.
            SetControls(false);
            slCounter.Text = _localizationmanager.GetString("Letter_Form_slCounter_Text1");
            toolStripLetterProgressBar.Visible = true;
            // The task must be set before RunWorkerAsync because DoWork reads it on the worker
            // thread.
            _currentTask = LetterBackgroundWorkerTasks.Send;
            LetterBackgroundWorker.RunWorkerAsync();
        }

        private void btnEnqueue_Click(object sender, EventArgs e)
        {
            SetControls(false);
            toolStripLetterProgressBar.Visible = true;
            // A queued letter with a code is updated in place. Anything else, including a new
            // letter opened as Queued for chosen contacts, is enqueued under a new code.
            if (IsQueuedLetter)
            {
                slCounter.Text = _localizationmanager.GetString("Letter_Form_slCounter_Text2");
                _currentTask = LetterBackgroundWorkerTasks.Update;
            }
            else
            {
                slCounter.Text = _localizationmanager.GetString("Letter_Form_slCounter_Text3");
                _currentTask = LetterBackgroundWorkerTasks.Enqueue;
            }
            LetterBackgroundWorker.RunWorkerAsync();
        }
        #endregion

        #region BackgroundWorker
        /// <summary>
        /// Waiting is the default of _currentTask and makes DoWork report failure.
        /// </summary>
        enum LetterBackgroundWorkerTasks
        {
            Waiting = 0,
            Enqueue = 1,
            Update = 2,
            Send = 3
        }

        private void LetterBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The bool each method returns becomes e.Result, and RunWorkerCompleted uses it to
            // decide whether the form closes.
            switch (_currentTask)
            {
                case LetterBackgroundWorkerTasks.Enqueue:
                    e.Result = EnqueueMessage();
                    break;
                case LetterBackgroundWorkerTasks.Update:
                    e.Result = UpdateMessage();
                    break;
                case LetterBackgroundWorkerTasks.Send:
                    e.Result = SendMessage();
                    break;
                default:
                    // Waiting, or any other value, yields false, so the controls come back on.
                    e.Result = false;
                    break;
            }
        }

        private void LetterBackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Raised on the UI thread by ReportProgress, with 50 or 100 from the task methods.
            toolStripLetterProgressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// On success the form closes with OK; on failure the controls are enabled again so the
        /// user can correct the letter.
        /// </summary>
        private void LetterBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            slCounter.Text = string.Empty;
            toolStripLetterProgressBar.Visible = false;
            // The short-circuit matters: when DoWork threw, e.Error is set and reading e.Result
            // would itself throw, so the form just re-enables the controls.
            if (e.Error == null && (bool)e.Result)
            {
                DialogResult = DialogResult.OK;
                this.Hide();
                this.Dispose();
                // The manager status is reset to IDLE only on the success path.
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.IDLE;
            }
            else
            {
                SetControls(true);
            }
        }
        #endregion

        private void LetterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close path, including Close() and the title-bar button. e.Cancel keeps
            // the form open until the worker finishes.
            if (LetterBackgroundWorker.IsBusy)
            {
                MessageBox.Show(_localizationmanager.GetString("SytaNorManager_SendingInProgress_Status"), _localizationmanager.GetString("label1_Text"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }
        #endregion

        #region Other Controls' Events
        /// <summary>
        /// One switch for all input: false while a job runs, true again after a failure.
        /// sRecipients1 gets its own SetControls call in addition to the tab control.
        /// </summary>
        private void SetControls(bool Enabled)
        {
            btnSend.Enabled = Enabled;
            btnEnqueue.Enabled = Enabled;
            btnCancel.Enabled = Enabled;
            tabControl1.Enabled = Enabled;
            sRecipients1.SetControls(Enabled);
        }
        #endregion

        #region Disposable management
        /// <summary>
        /// The two custom controls are built in the constructors, so they are disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The custom controls are disposed only on the disposing path, together with the
            // designer's components.
            if (disposing && (components != null))
            {
                components.Dispose();
                sRecipients1.Dispose();
                fileAttachmentsList1.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
