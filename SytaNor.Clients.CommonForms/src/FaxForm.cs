/*
 * Lets a user compose a fax, either new or loaded from an existing item, and hand it to
 * SytaNorManager to be sent, queued, or update a queued copy. FaxForm_Load localizes the UI and
 * creates or loads the Fax; FillDefaultData copies an existing fax into the controls, and FillData
 * copies the controls back. Each button disables the controls, stores the chosen task in
 * _currentTask and starts FaxBackgroundWorker. DoWork runs the matching method, and
 * RunWorkerCompleted either closes the form on success or re-enables the controls. Status must be
 * set before the form loads so the labels and images match the message state.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using SytaNor.Clients.CommonForms.Utility;

namespace SytaNor.Clients.CommonForms
{
    public partial class FaxForm : Form
    {

        #region Private Fields
        private LocalizationManager _localizationmanager;
        /// <summary>
        /// Callers can change this through Status. FillDefaultData, FillData, SendMessage,
        /// btnEnqueue_Click and SetControls all branch on it, so it should be set before Show.
        /// </summary>
        private MessageStatus _status = MessageStatus.Unsent;
        /// <summary>
        /// Stays null when the first constructor is used; FaxForm_Load then creates an empty Fax. A
        /// non-null value makes Load call FillDefaultData instead.
        /// </summary>
        private Fax _fax = null;
        private SytaNorManager _manager = null;
        private UserAccount _userAccount;
        /// <summary>
        /// Set by the button handlers just before RunWorkerAsync and read by DoWork to pick the
        /// operation. Its default, Waiting, makes DoWork do nothing.
        /// </summary>
        private FaxBackgroundWorkerTasks _currentTask;
        #endregion

        #region Public Fields
        public MessageStatus Status { get => _status; set => _status = value; }
        #endregion

        #region Constructor
        public FaxForm(UserAccount UserAccount, LocalizationManager Manager)
        {
            _localizationmanager = Manager;
            // These two controls take the localization manager in their constructors, so they are
            // built here rather than in InitializeComponent. The designer code only sets their
            // properties, so they must exist before InitializeComponent runs.
            sRecipients1 = new global::SytaNor.Clients.Outlook.ExtendedControls.SRecipients(_localizationmanager);
            fileAttachmentsList1 = new global::SytaNor.Clients.ExtendedControls.FileAttachmentsList(_localizationmanager);
            // The designer code only sets properties on these controls, so they must exist before
            // it runs. Dispose frees them by hand because they are not in the components
            // container.
            _status = MessageStatus.Unsent;
            _userAccount = UserAccount;
            InitializeComponent();
        }
        #endregion

        #region Constructor
        public FaxForm(UserAccount UserAccount, Fax item, LocalizationManager Manager)
        {
            _localizationmanager = Manager;
            sRecipients1 = new global::SytaNor.Clients.Outlook.ExtendedControls.SRecipients(_localizationmanager);
            fileAttachmentsList1 = new global::SytaNor.Clients.ExtendedControls.FileAttachmentsList(_localizationmanager);
            _fax = item;
            _userAccount = UserAccount;
            InitializeComponent();
        }
        #endregion

        #region Private Methods

        #region Form Events

        /// <summary>
        /// Texts come from the localization manager, and images and the icon come from
        /// SettingsManager. Some keys are shared with the SMS form.
        /// </summary>
        private void FaxForm_Load(object sender, EventArgs e)
        {
            btnSend.Text = _localizationmanager.GetString("SMS_Form_btnSend");
            btnEnqueue.Text = _localizationmanager.GetString("SMS_Form_bntEnqueue");
            btnCancel.Text = _localizationmanager.GetString("btnCancel_Text");
            btnDeliveryDate.Text = _localizationmanager.GetString("SMS_Form_btnDeliveryDate");
            btnDeliveryTime.Text = _localizationmanager.GetString("SMS_Form_btnDeliveryTime");
            fileAttachmentsList1.InsertButtonText = _localizationmanager.GetString("FAX_Form_btnAttachment");
            this.Text = _localizationmanager.GetString("FAX_Form_Title");
            // The progress bar stays hidden until a button starts the background worker.
            toolStripFaxProgressBar.Visible = false;
            btnSend.Image = SettingsManager.GetImage("fax.bmp");
            btnCancel.Image = SettingsManager.GetImage("delete.png");
            btnEnqueue.Image = SettingsManager.GetImage("table_save.png");
            btnDeliveryDate.Image = SettingsManager.GetImage("calendar_view_week.png");
            btnDeliveryTime.Image = SettingsManager.GetImage("clock.png");
            fileAttachmentsList1.InsertButtonImage = SettingsManager.GetImage("folder.png");
            fileAttachmentsList1.ToolStripDeleteImage = SettingsManager.GetImage("bin.png");
            this.Icon = SettingsManager.GetIcon("fax_ico.ico");
            sRecipients1.RecipientMessageType = MessageType.Fax;
            sRecipients1.ShowImages();
            _manager = new SytaNorManager();
            // A new fax gets an empty recipient collection. A fax passed to the constructor has
            // its delivery time, recipients and attachments copied into the controls.
            if (_fax == null)
            {
                _fax = new Fax();
                _fax.Recipients = new RecipientCollection();
            }
            else
            {
                FillDefaultData();
            }
            // The sender is taken from the user account in both cases, replacing any sender the
            // existing fax carried.
            _fax.Sender = _userAccount.FaxSenderAccount;
        }

        /// <summary>
        /// Called only from FaxForm_Load. DeliveryTime is read through .Value, so an existing fax
        /// must have a delivery time or this throws.
        /// </summary>
        private void FillDefaultData()
        {
            if (_status == MessageStatus.Enqueued)
            {
                // For a queued message, the enqueue button becomes a modify action, and
                // btnEnqueue_Click then runs the Update task.
                btnEnqueue.Text = _localizationmanager.GetString("ModificaToolStrip_Text");
                btnEnqueue.Image = SettingsManager.GetImage("page_white_edit.png");
            }
            else
            {
                btnEnqueue.Text = _localizationmanager.GetString("SMS_Form_bntEnqueue");
            }
            // The same stored moment feeds both pickers: the date picker shows its date and the
            // time picker, which uses Time format, shows its time of day.
            datepicker.Value = _fax.DeliveryTime.Value;
            timepicker.Value = _fax.DeliveryTime.Value;
            // Recipients and attachments are appended to the controls' own collections, not
            // assigned, so anything already in those controls is kept.
            sRecipients1.Recipients.AddRange(_fax.Recipients);
            fileAttachmentsList1.FileAttachmentCollection.AddRange(_fax.Attachments);
        }

        /// <summary>
        /// Copies the editor contents back into _fax. It reads controls, so the worker methods run
        /// it through Invoke on the UI thread.
        /// </summary>
        private void FillData()
        {
            // Takes only the date from datepicker and only the time of day from timepicker. A
            // chosen day plus 14:30 on the time picker gives that day at 14:30.
            _fax.DeliveryTime = datepicker.Value.Date.Add(timepicker.Value.TimeOfDay);
            // The fax now holds the controls' own collection objects, not copies of them.
            _fax.Recipients = sRecipients1.Recipients;
            _fax.Attachments = fileAttachmentsList1.FileAttachmentCollection;
            // A fax that is being sent again has its sender refreshed from the user account.
            if (_status == MessageStatus.Sent)
            {
                _fax.Sender = _userAccount.FaxSenderAccount;
            }
        }

        /// <summary>
        /// Runs on the worker thread for the Enqueue task, and its return value becomes e.Result.
        /// It needs at least one recipient and one attachment, then runs the fax's own validation
        /// before queuing.
        /// </summary>
        private bool EnqueueMessage()
        {
            bool _result = false;
            // An empty recipient list is checked before an empty attachment list. When both are
            // empty, only the recipient message is shown.
            if(sRecipients1.Recipients.Count==0)
                MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_SendMessage_Message1"), _localizationmanager.GetString("RegisterNewAccount_ErrorMessageTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            else if(fileAttachmentsList1.FileAttachmentCollection.Count==0)
                MessageBoxHelper.Show(this, _localizationmanager.GetString("FAX_Form_SendMessage_Message1"), _localizationmanager.GetString("RegisterNewAccount_ErrorMessageTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                // DoWork runs on a thread-pool thread, so FillData is marshalled to the UI thread
                // to read the pickers and lists. Invoke blocks until it finishes, so validation
                // sees the updated fax.
                this.Invoke(new MethodInvoker(FillData));
                Validation _validation = _fax.IsValid();
                if (_validation.Validated)
                {
                    // The progress values 50 and 100 reach FaxBackgroundWorker_ProgressChanged,
                    // which writes them straight into the progress bar. This works because
                    // WorkerReportsProgress is enabled.
                    FaxBackgroundWorker.ReportProgress(50);
                    // Every enqueue gives the fax a new GUID code, while UpdateMessage leaves the
                    // existing code alone.
                    _fax.FaxCode = Guid.NewGuid().ToString();
                    Result _res = _manager.SendToQueue(_fax);
                    FaxBackgroundWorker.ReportProgress(100);
                    Cursor.Current = Cursors.Arrow;
                    // Only an OK result counts as success. Any other outcome shows the manager's
                    // Description and returns false, so the form stays open.
                    if (_res.JobDone == Result.SpeditionResultType.OK)
                    {
                        MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_EnqueusytaNor_Message1"), _localizationmanager.GetString("SendMessageTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        _result = true;
                    }
                    else
                    {
                        MessageBoxHelper.Show(this, _res.Description, _localizationmanager.GetString("SendMessageTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    Cursor.Current = Cursors.Arrow;
                    string _msg = string.Empty;
                    // Each validation error type is turned into a localized message, one per line,
                    // and they are shown together in a single box.
                    foreach (Error _error in _validation.ErrorCollection)
                    {
                        _msg += SettingsManager.GetErrorMessage(_error.ErrorType.ToString(), _localizationmanager) + "\n";
                    }
                    MessageBoxHelper.Show(this, _msg, _localizationmanager.GetString("RegisterNewAccount_ErrorMessageTitle"),
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
            return _result;
        }

        /// <summary>
        /// Mirrors EnqueueMessage for a message that is already queued. It runs the same checks and
        /// Invoke, but calls UpdateQueuedMessage and keeps the current FaxCode.
        /// </summary>
        private bool UpdateMessage()
        {
            bool _result = false;
            if (sRecipients1.Recipients.Count == 0)
                MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_SendMessage_Message1"), _localizationmanager.GetString("RegisterNewAccount_ErrorMessageTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            else if (fileAttachmentsList1.FileAttachmentCollection.Count == 0)
                MessageBoxHelper.Show(this, _localizationmanager.GetString("FAX_Form_SendMessage_Message1"), _localizationmanager.GetString("RegisterNewAccount_ErrorMessageTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                this.Invoke(new MethodInvoker(FillData));
                Validation _validation = _fax.IsValid();
                if (_validation.Validated)
                {
                    FaxBackgroundWorker.ReportProgress(50);
                    Result _res = _manager.UpdateQueuedMessage(_fax);
                    FaxBackgroundWorker.ReportProgress(100);
                    Cursor.Current = Cursors.Arrow;
                    if (_res.JobDone == Result.SpeditionResultType.OK)
                    {
                        MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_UpdatsytaNor_Message1"), _localizationmanager.GetString("SendMessageTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        _result = true;
                    }
                    else
                    {
                        MessageBoxHelper.Show(this, _res.Description, _localizationmanager.GetString("SendMessageTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    string _msg = string.Empty;
                    foreach (Error _error in _validation.ErrorCollection)
                    {
                        _msg += SettingsManager.GetErrorMessage(_error.ErrorType.ToString(), _localizationmanager) + "\n";
                    }
                    Cursor.Current = Cursors.Arrow;
                    MessageBoxHelper.Show(this, _msg, _localizationmanager.GetString("RegisterNewAccount_ErrorMessageTitle"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }

            }
            return _result;
        }

        /// <summary>
        /// Runs on the worker thread for the Send task. After the same recipient, attachment and
        /// validation checks, it sends directly when a connection is detected and falls back to the
        /// queue otherwise.
        /// </summary>
        private bool SendMessage()
        {
            bool _result = false;
            if (sRecipients1.Recipients.Count == 0)
                MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_SendMessage_Message1"), _localizationmanager.GetString("RegisterNewAccount_ErrorMessageTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            else if (fileAttachmentsList1.FileAttachmentCollection.Count == 0)
                MessageBoxHelper.Show(this, _localizationmanager.GetString("FAX_Form_SendMessage_Message1"), _localizationmanager.GetString("RegisterNewAccount_ErrorMessageTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                this.Invoke(new MethodInvoker(FillData));
                // A fax marked Sent gets a fresh code before validation, so sending it again is
                // not submitted under the old code.
                if (_status == MessageStatus.Sent)
                {
                    _fax.FaxCode = Guid.NewGuid().ToString();
                }
                Validation _validation = _fax.IsValid();
                if (_validation.Validated)
                {
                    Result _res = null;
                    string _msg = string.Empty;
                    // The success text depends on the branch taken: Message3 after a direct send,
                    // Message4 after queuing. Both share the same OK check below.
                    if (Internet.Connected())
                    {
                        FaxBackgroundWorker.ReportProgress(50);
                        _res = _manager.Send(_fax, _userAccount);
                        _msg = _localizationmanager.GetString("SMS_Form_SendMessage_Message3");
                    }
                    else
                    {
                        FaxBackgroundWorker.ReportProgress(50);
                        _res = _manager.SendToQueue(_fax);
                        _msg = _localizationmanager.GetString("SMS_Form_SendMessage_Message4");
                    }
                    FaxBackgroundWorker.ReportProgress(100);
                    Cursor.Current = Cursors.Arrow;
                    if (_res.JobDone == Result.SpeditionResultType.OK)
                    {
                        MessageBoxHelper.Show(this, _msg, _localizationmanager.GetString("SendMessageTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        _result = true;
                    }
                    else
                    {
                        MessageBoxHelper.Show(this, _res.Description, _localizationmanager.GetString("SendMessageTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    string _msg = string.Empty;
                    foreach (Error _error in _validation.ErrorCollection)
                    {
                        _msg += SettingsManager.GetErrorMessage(_error.ErrorType.ToString(), _localizationmanager) + "\n";
                    }
                    Cursor.Current = Cursors.Arrow;
                    MessageBoxHelper.Show(this, _msg, _localizationmanager.GetString("RegisterNewAccount_ErrorMessageTitle"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }

            }
            return _result;
        }


        /// <summary>
        /// Enter acts as Send and Escape as Cancel, but only while no background task is running.
        /// The key is still passed to the base class afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            //Captures keys
            if (msg.Msg== 0x0100 || msg.Msg == 0x0104)
                switch (keyData)
                {
                    //Checks if the return key has been pressed
                    case Keys.Return:
                        // RunWorkerAsync throws when the worker is already busy, so the shortcut
                        // is ignored during a task.
                        if (!FaxBackgroundWorker.IsBusy)
                            btnSend_Click(btnSend, new EventArgs());
                        break;
                    //Check if the Escape key has been pressed
                    case Keys.Escape:
                        if (!FaxBackgroundWorker.IsBusy)
                            btnCancel_Click(this, new EventArgs());
                        break;
                }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Buttons
        /// <summary>
        /// While a task runs, a warning is shown and the form stays open. Otherwise the user must
        /// confirm, with No as the default button.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (FaxBackgroundWorker.IsBusy)
            {
                MessageBox.Show(_localizationmanager.GetString("SytaNorManager_SendingInProgress_Status"), _localizationmanager.GetString("label1_Text"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show(_localizationmanager.GetString("FAX_Form_btnCancel_Click_Message1"), _localizationmanager.GetString("label1_Text"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Setting DialogResult before Close lets the caller tell a cancelled form from a
                // successful one, which sets OK.
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // The controls are disabled before the worker starts, so the buttons cannot start a
            // second task while one is running.
            SetControls(false);
            slCounter.Text = _localizationmanager.GetString("FAX_Form_slCounter_Text1");
            toolStripFaxProgressBar.Visible = true;
            _currentTask = FaxBackgroundWorkerTasks.Send;
            FaxBackgroundWorker.RunWorkerAsync();
        }

        private void btnEnqueue_Click(object sender, EventArgs e)
        {
            SetControls(false);
            toolStripFaxProgressBar.Visible = true;
            // The same button updates a queued message or queues a new one, depending on the
            // Status the caller gave the form.
            if (_status == MessageStatus.Enqueued)
            {
                slCounter.Text = _localizationmanager.GetString("FAX_Form_slCounter_Text2");
                _currentTask = FaxBackgroundWorkerTasks.Update;
                FaxBackgroundWorker.RunWorkerAsync();
            }
            else
            {
                slCounter.Text = _localizationmanager.GetString("FAX_Form_slCounter_Text3");
                _currentTask = FaxBackgroundWorkerTasks.Enqueue;
                FaxBackgroundWorker.RunWorkerAsync();
            }
        }
        #endregion

        #region BackgroundWorker
        /// <summary>
        /// Tells DoWork which operation the button asked for. Waiting is the zero default and maps
        /// to no work.
        /// </summary>
        enum FaxBackgroundWorkerTasks
        { 
        Waiting=0,
        Enqueue=1,
        Update=2,
        Send=3
        }

        /// <summary>
        /// The bool returned by the chosen method is stored in e.Result and read back in
        /// RunWorkerCompleted.
        /// </summary>
        private void FaxBackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            switch (_currentTask)
            {
                case FaxBackgroundWorkerTasks.Enqueue:
                    e.Result = EnqueueMessage();
                    break;
                case FaxBackgroundWorkerTasks.Update:
                    e.Result = UpdateMessage();
                    break;
                case FaxBackgroundWorkerTasks.Send:
                    e.Result = SendMessage();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread, so the progress bar can be updated directly.
        /// </summary>
        private void FaxBackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            toolStripFaxProgressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs on the UI thread. Success needs both no exception and a true result from the work
        /// method.
        /// </summary>
        private void FaxBackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            slCounter.Text = string.Empty;
            toolStripFaxProgressBar.Visible = false;
            // The Error check comes first because reading e.Result throws when DoWork failed. In
            // that case the controls are simply re-enabled.
            if (e.Error == null && (bool)e.Result)
            {
                // On success the form hides and disposes itself instead of calling Close. The
                // manager's enterprise status then goes back to IDLE.
                DialogResult = DialogResult.OK;
                this.Hide();
                this.Dispose();
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.IDLE;
            }
            else
            {
                SetControls(true);
            }
        }

        #endregion

        /// <summary>
        /// Closing is refused while the worker runs, whether the request comes from the title bar
        /// or elsewhere, and the enterprise status is set to FAXING during that time.
        /// </summary>
        private void FaxForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (FaxBackgroundWorker.IsBusy)
            {
                MessageBox.Show(_localizationmanager.GetString("SytaNorManager_SendingInProgress_Status"), _localizationmanager.GetString("label1_Text"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.FAXING;
                e.Cancel = true;
            }
        }
        #endregion

        #region Other Controls' Events

        /// <summary>
        /// Disabling also clears the button and attachment-list images. Enabling loads them again,
        /// with the enqueue image chosen by Status to match FillDefaultData.
        /// </summary>
        private void SetControls(bool Enabled)
        {
            // The cursor is the wait cursor only while this method runs and returns to the arrow
            // at the end.
            Cursor.Current = Cursors.WaitCursor;
            if (!Enabled)
            {
                btnCancel.Image = null;
                btnCancel.Enabled = false;
                btnSend.Image = null;
                btnSend.Enabled = false;
                btnEnqueue.Image = null;
                btnEnqueue.Enabled = false;
                datepicker.Enabled = false;
                timepicker.Enabled = false;
                fileAttachmentsList1.InsertButtonImage = null;
                fileAttachmentsList1.ToolStripDeleteImage = null;
                fileAttachmentsList1.Enabled = false;
            }
            else
            {
                btnSend.Enabled = true;
                btnSend.Image = SettingsManager.GetImage("fax.bmp");
                btnEnqueue.Enabled = true;
                if (_status == MessageStatus.Enqueued)
                {
                    btnEnqueue.Image = SettingsManager.GetImage("page_white_edit.png");
                }
                else
                {
                    btnEnqueue.Image = SettingsManager.GetImage("table_save.png");
                }
                btnCancel.Enabled = true;
                btnCancel.Image = SettingsManager.GetImage("delete.png");
                datepicker.Enabled = true;
                timepicker.Enabled = true;
                fileAttachmentsList1.InsertButtonImage = SettingsManager.GetImage("folder.png");
                fileAttachmentsList1.ToolStripDeleteImage = SettingsManager.GetImage("bin.png");
                fileAttachmentsList1.Enabled = true;
            }
            // The recipients control handles its own enabling through the same flag.
            sRecipients1.SetControls(Enabled);
            Cursor.Current = Cursors.Arrow;
        }
        #endregion

        #region Disposable management

        /// <summary>
        /// The two custom controls are disposed by hand here because they were created in the
        /// constructor and are not tracked by components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
