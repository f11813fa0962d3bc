/*
 * Collects an SMS (sender, quality, delivery date and time, recipients and text) and then sends
 * it, puts it in the queue, or updates a message already in the queue. On load the controls get
 * localized captions and images, and the form either builds a fresh Sms from the user account and
 * settings or copies a passed-in Sms into the controls through FillDefaultData. The toolbar
 * buttons disable the controls, store the chosen operation in _currentTask and start
 * SMSbackgroundWorker. DoWork then runs SendMessage, EnqueueMessage or UpdateMessage, and each of
 * these fills _sms from the controls on the UI thread, validates it, recodes the text and calls
 * SytaNorManager. RunWorkerCompleted closes the form with OK on a true result and otherwise
 * re-enables the controls. _sms is shared by the text, quality and worker handlers, so
 * _currentTask must be set before the worker starts.
 */
using SytaNor.Clients.ExtendedControls;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using SytaNor.Framework.Utility.Messaging.SMS;
using System;
using System.Windows.Forms;
using System.Configuration;
using SytaNor.Clients.CommonForms.Utility;

namespace SytaNor.Clients.CommonForms
{
    #region class SmsForm
    /// <summary>
    /// Finestra di gestione invio messaggio sms.
    /// </summary>
    public class SmsForm : Form
    {
        #region class enum SMSbackgroundWorkerTasks
        /// <summary>
        /// Selects which operation SMSbackgroundWorker_DoWork runs. Only Enqueue, Update and Send
        /// have a case there.
        /// </summary>
        private enum SMSbackgroundWorkerTasks
        {
            /// <summary>
            /// Non fà niente.
            /// </summary>
            Waiting = 0,
            /// <summary>
            /// Invia un messaggio al cliente Enqueue.
            /// </summary>
            Enqueue = 1,
            /// <summary>
            /// Aggiorna un messaggio in coda al cliente Enqueue.
            /// </summary>
            Update = 2,
            /// <summary>
            /// Invia messaggio al gateway
            /// </summary>
            Send = 3
        }
        #endregion

        #region accessor

        #region attribute _status

        /// <summary>
        /// Imposta o ottiene la Status del messaggio.
        /// </summary>
        private MessageStatus _status = MessageStatus.Ready;

        #endregion

        #region property Status

        /// <summary>
        /// Ottiene - Imposta la Status del messaggio.
        /// </summary>
        public MessageStatus Status
        {
            get { return this._status; }
            // Setting Enqueued before the form is shown changes three things: FillDefaultData
            // gives the queue button the edit caption and image, SetControls restores the edit
            // image, and bntEnqueue_Click runs the Update task instead of Enqueue.
            set { this._status = value; }
        }

        #endregion

        #endregion

        #region attribute

        #region attribute _localizationManager

        /// <summary>
        /// Dichiarazione variabile manager di localizzazione.
        /// </summary>
        private LocalizationManager _localizationManager;

        #endregion

        #region attribute _sms

        /// <summary>
        /// Dichiarazione variabile messaggio.
        /// </summary>
        private Sms _sms;

        #endregion

        #region attribute _userAccount

        /// <summary>
        /// Attributo di classe utenze.
        /// </summary>
        private UserAccount _userAccount;

        #endregion

        #region attribute _manager
        
        /// <summary>
        /// Attributo di classe SytaNorManager.
        /// </summary>
        private SytaNorManager _manager;

        #endregion

        #region attribute _recodeText

        /// <summary>
        /// Attributo di classe RecodeText.
        /// </summary>
        private RecodeText _recodeText;
        #endregion

        #region attribute _currentTask

        /// <summary>
        /// Task del background corrente.
        /// </summary>
        private SMSbackgroundWorkerTasks _currentTask;

        #endregion

        #endregion

        #region constructor
        /// <summary>
        /// Contrutture.
        /// </summary>
        public SmsForm(): this(null, null)
        {            
        }

        /// <summary>
        /// Contrutture.
        /// </summary>
        public SmsForm(UserAccount UserAccount, LocalizationManager Manager)
        {
            // This overload leaves _sms null, so SmsForm_Load builds a new message from the user
            // account and the settings.
            _localizationManager = Manager;
            this._status = MessageStatus.Ready;
            this._recodeText = new RecodeText();
            this._userAccount = UserAccount;
            InitializeComponent();
        }

        /// <summary>
        /// Contrutture.
        /// </summary>
        public SmsForm(UserAccount UserAccount, Sms sms, LocalizationManager Manager)
        {
            // This overload keeps the given Sms, so SmsForm_Load calls FillDefaultData to show it.
            // _status keeps its field initializer, Ready, unless the caller sets Status before the
            // form loads.
            _localizationManager = Manager;
            this._recodeText = new RecodeText();
            this._userAccount = UserAccount;
            this._sms = sms;
            InitializeComponent();
        }
        #endregion

        #region method SmsForm_Load
        /// <summary>
        /// FormLoad.
        /// </summary>
        private void SmsForm_Load(object sender, EventArgs e)
        {
            //Imposto lingua comandi
            this.btnSend.Text = _localizationManager.GetString("SMS_Form_btnSend");
            this.bntEnqueue.Text = _localizationManager.GetString("SMS_Form_bntEnqueue");
            this.btnCancel.Text = _localizationManager.GetString("btnCancel_Text");

            this.btnFrom.Text = _localizationManager.GetString("lblSmsMittente");
            this.btnQuality.Text = _localizationManager.GetString("SMS_Form_btnQuality");
            this.btnDeliveryDate.Text = _localizationManager.GetString("SMS_Form_btnDeliveryDate");
            this.btnDeliveryTime.Text = _localizationManager.GetString("SMS_Form_btnDeliveryTime");
            this.btnMessage.Text = _localizationManager.GetString("SMS_Form_btnMessage");

            this.rbQualityNormal.Text = _localizationManager.GetString("SMS_Form_rbQualityNormal");
            this.rbQualityFast.Text = _localizationManager.GetString("SMS_Form_rbQualityFast");
            this.rbQualityNotification.Text = _localizationManager.GetString("SMS_Form_rbQualityNotification");
            this.Text = _localizationManager.GetString("SMS_Form_Title");
            // The progress bar stays hidden until a worker task starts. The two toolbar click
            // handlers show it and RunWorkerCompleted hides it again.
            this.toolStripSMSProgressBar.Visible = false;

            // SetControls clears these same images when disabling and reloads them by file name
            // when enabling, so a file name changed here must also be changed there.
            this.btnSend.Image = SettingsManager.GetImage("sms.png");
            this.btnFrom.Image = SettingsManager.GetImage("user_suit.png");
            this.btnQuality.Image = SettingsManager.GetImage("phone_sound.png");
            this.btnDeliveryDate.Image = SettingsManager.GetImage("calendar_view_week.png");
            this.btnDeliveryTime.Image = SettingsManager.GetImage("clock.png");
            this.btnMessage.Image = SettingsManager.GetImage("page_white_edit.png");
            this.rbQualityNormal.Image = SettingsManager.GetImage("flag_blue.png");
            this.rbQualityFast.Image = SettingsManager.GetImage("flag_green.png");
            this.rbQualityNotification.Image = SettingsManager.GetImage("flag_red.png");
            this.bntEnqueue.Image = SettingsManager.GetImage("table_save.png");
            this.btnCancel.Image = SettingsManager.GetImage("delete.png");
            this.Icon = SettingsManager.GetIcon("sms_ico.ico");

            // The recipients control is told it handles SMS recipients before it draws its images.
            sRecipients.RecipientMessageType = MessageType.SMS;
            sRecipients.ShowImages();
            
            //Istanzio la classe
            this._manager = new SytaNorManager();
            
            //Inserisco il sender di default
            if (this._sms == null)
            {
                // A new message starts with the account's SMS sender, an empty recipient list and
                // notification quality. The codec comes from the settings: "7bit" selects GSM
                // 03.38 and any other value selects UCS-2.
                _sms = new Sms();
                _sms.Sender = _userAccount.SMSSenderAccount;
                _sms.Recipients = new RecipientCollection();
                _sms.Quality = SMSType.SmsNotification;
                //SMS Codec
                _sms.Codec = SettingsManager.GetSetting("settings/sms/mode") == "7bit" ? SMSCodec.Gsm0338 : SMSCodec.Ucs2;

                // The configured default quality is applied only when the account's sender
                // validates. Otherwise no radio button is checked here and Quality stays
                // SmsNotification.
                if (_userAccount.SMSSenderAccount.IsValid().Validated)
                {
                    this.tbFrom.Text = _userAccount.SMSSenderAccount.From;
                    // The setting is upper-cased, so the match ignores case. An unrecognised value
                    // falls back to fast quality. Checking a radio button raises its
                    // CheckedChanged handler, which writes the matching quality into _sms.
                    switch (SettingsManager.GetSetting("settings/sms/smstype").ToUpper())
                    {
                        case "SMS NORMAL":
                            this.rbQualityNormal.Checked = true;
                            break;
                        case "SMS FAST":
                            this.rbQualityFast.Checked = true;
                            break;
                        case "SMS NOTIFICATION":
                            this.rbQualityNotification.Checked = true;
                            break;
                        default:
                            this.rbQualityFast.Checked = true;
                            break;
                    }
                }
            }
            // Modifico i dati caricati
            else
            {
                // An Sms passed to the constructor is copied into the controls instead of building
                // defaults.
                this.FillDefaultData();
            }

            // This runs in both branches. If the account's sender is empty or holds only the
            // default phone prefix, the sender box is overwritten with the DefaultSmsFrom
            // application setting, even when FillDefaultData has just filled it from a loaded
            // message.
            if (string.IsNullOrEmpty(_userAccount.SMSSenderAccount.From) || _userAccount.SMSSenderAccount.From == _userAccount.DefaultPhonePrefix)
            {
                this.tbFrom.Text = ConfigurationManager.AppSettings.Get("DefaultSmsFrom");
            }
        }
        #endregion

        #region method FillDefaultData
        /// <summary>
        /// Fill Default Data.
        /// </summary>
        private void FillDefaultData()
        {
            // A message already in the queue turns the queue button into an edit button. In the
            // else branch only the caption is reset, and the image set in SmsForm_Load stays.
            if (this._status == MessageStatus.Enqueued)
            {
                this.bntEnqueue.Text = _localizationManager.GetString("ModificaToolStrip_Text");
                this.bntEnqueue.Image = SettingsManager.GetImage("page_white_edit.png");
            }
            else
            {
                this.bntEnqueue.Text = _localizationManager.GetString("SMS_Form_bntEnqueue");
            }
            // An empty sender on the loaded message falls back to the account's SMS sender number.
            this.tbFrom.Text = string.IsNullOrEmpty(_sms.Sender.From) ? _userAccount.SMSSenderAccount.From : _sms.Sender.From;
            // Both pickers receive the full delivery value. datePicker shows its date part and
            // timePicker, which uses Time format, shows its time part. FillData later joins these
            // two parts back into one value.
            this.datePicker.Value = (DateTime)this._sms.DeliveryTime;
            this.timePicker.Value = (DateTime)this._sms.DeliveryTime;
            this.tbMessage.Text = _sms.Message;
            // The loaded recipients are added to whatever the recipients control already holds;
            // the existing entries are not cleared.
            this.sRecipients.Recipients.AddRange(_sms.Recipients);

            // The codec is taken again from the current setting, replacing whatever codec the
            // loaded message carried.
            _sms.Codec = SettingsManager.GetSetting("settings/sms/mode") == "7bit" ? SMSCodec.Gsm0338 : SMSCodec.Ucs2;

            // The stored quality selects a radio button, and its CheckedChanged handler writes the
            // quality back. Any value outside the three known ones ends up as SmsFast through the
            // default case.
            switch (this._sms.Quality)
            {
                case SMSType.SmsNormal:
                    this.rbQualityNormal.Checked = true;
                    break;
                case SMSType.SmsFast:
                    this.rbQualityFast.Checked = true;
                    break;
                case SMSType.SmsNotification:
                    this.rbQualityNotification.Checked = true;
                    break;
                default:
                    this.rbQualityFast.Checked = true;
                    break;
            }
        }
        #endregion
        #region method tbMessage_TextChanged
        /// <summary>
        /// Cambiato dati nella tbMessage.
        /// </summary>
        private void tbMessage_TextChanged(object sender, EventArgs e)
        {
            // Each edit of the text box goes through UpdateCounter, which also keeps _sms.Message
            // in step with the box.
            this.UpdateCounter(tbMessage.Text);
        }
        #endregion

        #region method UpdateCounter
        /// <summary>
        /// Visualizza numero caratteri.
        /// </summary>
        private void UpdateCounter(string smsMessage)
        {
            // A null or empty text is stored as an empty string, so _sms.Message is never null
            // after this step.
            if (!string.IsNullOrEmpty(smsMessage))
            {
                this._sms.Message = smsMessage;
            }
            else
            {
                this._sms.Message = string.Empty;
            }

            // At 160 characters or fewer the label shows how many remain. For example, 150
            // characters gives 10 followed by the localized suffix.
            if (this._sms.Message.Length <= 160)
            {
                this.slCounter.Text = (160 - smsMessage.Length) + _localizationManager.GetString("SMS_Form_UpdateCounter_Message1");
            }
            else
            {
                // Past 160 characters the label shows the message count, which the Sms object
                // computes from its own text and codec.
                this.slCounter.Text = "" + this._sms.NumberOfSms + " Sms.";

                // A multi-part message sent with GSM 03.38 is not kept at normal quality. The form
                // switches to fast quality and warns the user; cbQualityNormal_CheckedChanged
                // applies the same rule when the user picks normal quality.
                if (this._sms.Quality == SMSType.SmsNormal && this._sms.Codec == SMSCodec.Gsm0338)
                {
                    this.rbQualityFast.Checked = true;
                    this._sms.Quality = SMSType.SmsFast;
                    System.Windows.Forms.MessageBox.Show(_localizationManager.GetString("SMS_Form_UpdateCounter_Message3"), 
                        _localizationManager.GetString("label1_Text"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        #endregion

        #region method SetControls
        /// <summary>
        /// Attivo - Disattivo i controls.
        /// </summary>
        private void SetControls(bool Enabled)
        {
            // The wait cursor is shown only while the controls are toggled and is reset to the
            // arrow at the end.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (Enabled == false)
            {
                // Disabled buttons also lose their images. The enable branch below reloads the
                // images from SettingsManager.
                this.btnCancel.Image = null;
                this.btnCancel.Enabled = false;
                this.btnSend.Image = null;
                this.btnSend.Enabled = false;
                this.bntEnqueue.Image = null;
                this.bntEnqueue.Enabled = false;
                this.tbFrom.Enabled = false;
                this.datePicker.Enabled = false;
                this.timePicker.Enabled = false;
                this.tbMessage.Enabled = false;
                this.rbQualityFast.Image = null;
                this.rbQualityFast.Enabled = false;
                this.rbQualityNotification.Image = null;
                this.rbQualityNotification.Enabled = false;
                this.rbQualityNormal.Image = null;
                this.rbQualityNormal.Enabled = false;
            }
            else
            {
                this.btnSend.Enabled = true;
                this.btnSend.Image = SettingsManager.GetImage("sms.png");
                this.bntEnqueue.Enabled = true;
                // The queue button's image depends on _status, matching the caption chosen in
                // FillDefaultData.
                if (this._status == MessageStatus.Enqueued)
                {
                    this.bntEnqueue.Image = SettingsManager.GetImage("page_white_edit.png");
                }
                else
                {
                    this.bntEnqueue.Image = SettingsManager.GetImage("table_save.png");
                }
                this.btnCancel.Enabled = true;
                this.btnCancel.Image = SettingsManager.GetImage("delete.png");
                this.tbFrom.Enabled = true;
                this.datePicker.Enabled = true;
                this.timePicker.Enabled = true;
                this.tbMessage.Enabled = true;
                this.rbQualityNormal.Enabled = true;
                this.rbQualityNormal.Image = SettingsManager.GetImage("flag_blue.png");
                this.rbQualityFast.Enabled = true;
                this.rbQualityFast.Image = SettingsManager.GetImage("flag_green.png");
                this.rbQualityNotification.Enabled = true;
                this.rbQualityNotification.Image = SettingsManager.GetImage("flag_red.png");
            }

            // The recipients control is enabled or disabled together with the form's own controls.
            this.sRecipients.SetControls(Enabled);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
        }
        #endregion

        #region method cbQualityNormal_CheckedChanged
        /// <summary>
        /// Selezionato checkbox normal.
        /// </summary>
        private void cbQualityNormal_CheckedChanged(object sender, EventArgs e)
        {
            // Normal quality is refused for a message longer than 160 characters with GSM 03.38.
            // In that case fast quality is re-checked and the user is warned. For example, 200
            // characters of GSM text followed by a click on normal leaves the message at SmsFast.
            if (this._sms.Message.Length > 160 && this._sms.Codec == SMSCodec.Gsm0338 && this.rbQualityNormal.Checked == true)
            {
                this.rbQualityFast.Checked = true;
                this._sms.Quality = SMSType.SmsFast;
                System.Windows.Forms.MessageBox.Show(_localizationManager.GetString("SMS_Form_UpdateCounter_Message3"), 
                    _localizationManager.GetString("label1_Text"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                this._sms.Quality = SMSType.SmsNormal;
            }
        }
        #endregion

        #region method cbQualityFast_CheckedChanged
        /// <summary>
        /// Selezionato checkbox Quality fast .
        /// </summary>
        private void cbQualityFast_CheckedChanged(object sender, EventArgs e)
        {
            // Sets fast quality without any length or codec check.
            this._sms.Quality = SMSType.SmsFast;
        }
        #endregion 

        #region method cbQualityNotification_CheckedChanged
        /// <summary>
        /// Selezionato checkbox notification.
        /// </summary>
        private void cbQualityNotification_CheckedChanged(object sender, EventArgs e)
        {
            // Sets notification quality without any length or codec check.
            this._sms.Quality = SMSType.SmsNotification;
        }
        #endregion

        #region method FillData
        /// <summary>
        /// Fill Data.
        /// </summary>
        private void FillData()
        {
            //Dati mittente
            this._sms.Sender.From = this.tbFrom.Text;
            // The date part of datePicker and the time of day from timePicker are combined. For
            // example, a date at midnight plus a time of day of 14:30 gives that date at 14:30.
            // The recipients are then taken from the control, and the text is stored as the first
            // element of Recode's result.
            this._sms.DeliveryTime = this.datePicker.Value.Date.Add(this.timePicker.Value.TimeOfDay);

            //Dati destinatari           
            this._sms.Recipients = this.sRecipients.Recipients;
            
            //Dati messaggio.
            this._sms.Message = _recodeText.Recode(this.tbMessage.Text)[0];           
        }
        #endregion

        #region method ProcessCmdKey
        /// <summary>
        /// Gestione tasti nella finestra.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {

            // Only key-down and system key-down messages are inspected. Every other message goes
            // straight to the base handler.
            if (msg.Msg == SytaNor.Framework.Utility.Misc.BrowserKeyDownHook.WM_KEYDOWN || msg.Msg == SytaNor.Framework.Utility.Misc.BrowserKeyDownHook.WM_SYSKEYDOWN)
            {
                switch (keyData)
                {
                    // Enter sends the message unless the multiline text box has focus, where Enter
                    // must insert a line break, or a task is already running.
                    case Keys.Return:
                        if (!this.tbMessage.Focused && !this.SMSbackgroundWorker.IsBusy)
                            this.btnSend_Click(this.btnSend, new EventArgs());
                        break;
                    // Escape goes through the same confirmation as the cancel button, but only
                    // while no task is running.
                    case Keys.Escape:
                        if (!this.SMSbackgroundWorker.IsBusy)
                            this.btnCancel_Click(this, new System.EventArgs());
                        break;
                }
            }

            // The base handler is always called, so handled keys are still processed as usual.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region method btnCancel_Click
        /// <summary>
        /// Cancella i dati della form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancelling is refused while a task runs, because the worker still reads the form's
            // controls.
            if (this.SMSbackgroundWorker.IsBusy)
            {
                MessageBox.Show(_localizationManager.GetString("SytaNorManager_SendingInProgress_Status"), _localizationManager.GetString("label1_Text"), 
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // No is the default button, so pressing Enter on this dialog keeps the form open.
            DialogResult res = MessageBox.Show(_localizationManager.GetString("SMS_Form_btnCancel_Click_Message1"), 
                _localizationManager.GetString("label1_Text"), 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Question, 
                MessageBoxDefaultButton.Button2);
            
            if (res == DialogResult.Yes)
            {
                // Required is switched off before closing so that the required check on the sender
                // box does not stop a form the user chose to cancel. Mono closes the dialog as soon
                // as DialogResult is set, and closing disposes tbFrom.
                tbFrom.Required = false;
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }
        #endregion

        #region metod SmsForm_FormClosing
        /// <summary>
        /// Chiusura finestra
        /// </summary>
        private void SmsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While a task runs, closing is cancelled and the shared manager status is set to
            // Sending.
            if (this.SMSbackgroundWorker.IsBusy)
            {
                System.Windows.Forms.MessageBox.Show(_localizationManager.GetString("SytaNorManager_SendingInProgress_Status"), 
                    _localizationManager.GetString("label1_Text"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Sending;
                e.Cancel = true;
                return;
            }

            // tbFrom is disposed and the field set to null before Close is called again. The null
            // check means any later pass through this handler skips the block.
            if (this.tbFrom != null)
            {
                this.tbFrom.Dispose();
                this.tbFrom = null;
                this.Close();
            }
        }
        #endregion

        #region method btnSend_Click
        /// <summary>
        /// Invia messaggio
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // The controls are disabled first, and ProcessCmdKey checks IsBusy, so the UI cannot
            // start the worker a second time while it runs. _currentTask must be set before
            // RunWorkerAsync because DoWork reads it.
            this.SetControls(false);
            this.slCounter.Text = _localizationManager.GetString("SMS_Form_slCounter_Text1");
            this.toolStripSMSProgressBar.Visible = true;
            this._currentTask = SMSbackgroundWorkerTasks.Send;
            this.SMSbackgroundWorker.RunWorkerAsync();  
        }
        #endregion

        #region method bntEnqueue_Click
        /// <summary>
        /// Accoda invio messaggio
        /// </summary>
        private void bntEnqueue_Click(object sender, EventArgs e)
        {
            this.SetControls(false);
            this.toolStripSMSProgressBar.Visible = true;

            // A message already in the queue is updated rather than queued a second time.
            if (this._status == MessageStatus.Enqueued)
            {
                this.slCounter.Text = _localizationManager.GetString("SMS_Form_slCounter_Text2");
                this._currentTask = SMSbackgroundWorkerTasks.Update;
                this.SMSbackgroundWorker.RunWorkerAsync();  
            }
            else
            {
                this.slCounter.Text = _localizationManager.GetString("SMS_Form_slCounter_Text3");
                this._currentTask = SMSbackgroundWorkerTasks.Enqueue;
                this.SMSbackgroundWorker.RunWorkerAsync();
            }
        }
        #endregion

        #region method SMSbackgroundWorker_DoWork
        /// <summary>
        /// Processed start.
        /// </summary>
        private void SMSbackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the worker thread. The task method's bool becomes e.Result, and an exception
            // thrown by it reaches RunWorkerCompleted as e.Error.
            switch (this._currentTask)
            {
                case SMSbackgroundWorkerTasks.Enqueue:
                    e.Result = this.EnqueueMessage();
                    break;
                case SMSbackgroundWorkerTasks.Update:
                    e.Result = this.UpdateMessage();
                    break;
                case SMSbackgroundWorkerTasks.Send:
                    e.Result = this.SendMessage();
                    break;
            }
        }
        #endregion

        #region method SMSbackgroundWorker_ProgressChanged
        /// <summary>
        /// Cambiato progresso elaborazione.
        /// </summary>
        private void SMSbackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. The task methods report only 50, before the manager call, and
            // 100, after it.
            this.toolStripSMSProgressBar.Value = e.ProgressPercentage;
        }
        #endregion
        
        #region method SMSbackgroundWorker_RunWorkerCompleted
        /// <summary>
        /// Processed end.
        /// </summary>
        private void SMSbackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.slCounter.Text = string.Empty;
            this.toolStripSMSProgressBar.Visible = false;

            // The result is the bool returned by the task method. True closes the form with OK and
            // sets the shared status back to Idle. False, or an error in the task, re-enables the
            // controls so the user can correct the message and retry.
            if (e.Error == null && (bool)e.Result)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                // The form is hidden and disposed directly after DialogResult is set to OK.
                this.Hide();
                this.Dispose();
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Idle;
            }
            else
            {
                if (e.Error != null)
                {
                    // Only an exception thrown by a task gets a message box here. Every false
                    // result has already shown its own message inside SendMessage, EnqueueMessage
                    // or UpdateMessage.
                    MessageBox.Show(e.Error.Message, _localizationManager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                this.SetControls(true);
            }
        }
        #endregion
                
        #region method SendMessage
        /// <summary>
        /// Invia messaggio.
        /// </summary>
        private bool SendMessage()
        {
            // Stays false on every path except a manager result of Done.
            bool result = false;

            //Controllo presenza destinatari.
            if (this.sRecipients.Recipients.Count == 0)
            {
                // Two checks run before any data is copied: there must be at least one recipient,
                // and the sender must be neither empty nor only the default prefix.
                MessageBoxHelper.Show(this, _localizationManager.GetString("SMS_Form_SendMessage_Message1"), 
                    _localizationManager.GetString("RegisterNewAccount_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else if (string.IsNullOrEmpty(this.tbFrom.Text) || this.tbFrom.Text == _userAccount.DefaultPhonePrefix)
            {
                MessageBoxHelper.Show(this, _localizationManager.GetString("SMS_Form_SendMessage_Message2"),
                    _localizationManager.GetString("RegisterNewAccount_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // FillData reads the controls, so Invoke runs it on the UI thread and this worker
                // thread waits until it finishes before validating.
                this.Invoke(new MethodInvoker(this.FillData));
                Validation validation = this._sms.IsValid();

                if (validation.Validated)
                {
                    //Invio dell'SMS mediante SytaNorManager.
                    //Effettuo ricodifica
                    this._sms.Message = _recodeText.Recode(this._sms.Message)[0];

                    Result res = null;
                    string siMsg = string.Empty;
                    
                    // With a connection the message goes to the manager's Send; without one it
                    // goes to the queue. Each path has its own success text.
                    if (Internet.Connected())
                    {
                        this.SMSbackgroundWorker.ReportProgress(50);
                        res = this._manager.Send(this._sms, this._userAccount);

                        siMsg = _localizationManager.GetString("SMS_Form_SendMessage_Message3");
                    }
                    else
                    {
                        this.SMSbackgroundWorker.ReportProgress(50);
                        res = this._manager.SendToQueue(this._sms);

                        siMsg = _localizationManager.GetString("SMS_Form_SendMessage_Message4");
                    }

                    this.SMSbackgroundWorker.ReportProgress(100);
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;

                    // Only Done counts as success. For any other outcome the manager's Description
                    // is shown as the error.
                    if (res.JobDone == Result.SpeditionResultType.Done)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                        MessageBoxHelper.Show(this, siMsg, _localizationManager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        result = true;
                    }
                    else
                    {
                        MessageBoxHelper.Show(this, res.Description, _localizationManager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                    //Errore di validazione.
                    string sErrorDescription = string.Empty;

                    // Each validation error is turned into a localized message from its error type
                    // name. For example, two errors give two lines, each ending in a newline.
                    foreach (Error error in validation.ErrorCollection)
                    {
                        sErrorDescription += SettingsManager.GetErrorMessage(error.ErrorType.ToString(), _localizationManager) + "\n";
                    }
                    MessageBoxHelper.Show(this, sErrorDescription, _localizationManager.GetString("IsSytaNorActivationCode_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            
            return result;
        }
        #endregion

        #region method EnqueueMessage
        /// <summary>
        /// Accodo invio messaggio.
        /// </summary>
        private bool EnqueueMessage()
        {
            bool result = false;

            //Controllo presenza destinatari.
            if (this.sRecipients.Recipients.Count == 0)
            {
                // Unlike SendMessage, queueing checks only that there is a recipient; the sender
                // is checked only through IsValid.
                MessageBoxHelper.Show(this, _localizationManager.GetString("SMS_Form_SendMessage_Message1"), 
                    _localizationManager.GetString("IsSytaNorActivationCode_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                //Riempo la classe messaggio con le informazioni caricate nella form.
                this.Invoke(new MethodInvoker(this.FillData));
                
                //Controllo che tutto sia corretto.
                Validation validation = this._sms.IsValid();
                if (validation.Validated)
                {
                    //Invio dell'SMS mediante SytaNorManager.
                    this.SMSbackgroundWorker.ReportProgress(50);
                    //Effettuo ricodifica
                    this._sms.Message = _recodeText.Recode(this._sms.Message)[0];
                    // Each queued message gets a fresh GUID as its SMSCode.
                    this._sms.SMSCode = Guid.NewGuid().ToString();
                    // Queueing never sends directly, whatever the connection state.
                    Result res = this._manager.SendToQueue(this._sms);
                    this.SMSbackgroundWorker.ReportProgress(100);
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;

                    if (res.JobDone == Result.SpeditionResultType.Done)
                    {
                        MessageBoxHelper.Show(this, _localizationManager.GetString("SMS_Form_EnqueusytaNor_Message1"), 
                            _localizationManager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        result = true;
                    }
                    else
                    {
                        MessageBoxHelper.Show(this, res.Description, _localizationManager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;

                    string sErrorDescription = string.Empty;
                    //Errore di validazione.
                    foreach (Error error in validation.ErrorCollection)
                    {
                        sErrorDescription += SettingsManager.GetErrorMessage(error.ErrorType.ToString(), _localizationManager) + "\n";
                    }
                    MessageBoxHelper.Show(this, sErrorDescription, _localizationManager.GetString("IsSytaNorActivationCode_ErrorMessageTitle"), 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            return result;
        }
        #endregion    
        
        #region method UpdateMessage
        /// <summary>
        /// Aggiorna messaggio.
        /// </summary>
        private bool UpdateMessage()
        {
            bool result = false;

            //Controllo presenza destinatari.
            if (this.sRecipients.Recipients.Count == 0)
            {
                MessageBoxHelper.Show(this, _localizationManager.GetString("SMS_Form_SendMessage_Message1"), 
                    _localizationManager.GetString("IsSytaNorActivationCode_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                //Riempo la classe messaggio con le informazioni caricate nella form.
                this.Invoke(new MethodInvoker(this.FillData));

                // A message whose status is Sent gets a new SMSCode. Otherwise the SMSCode carried
                // by the loaded Sms is kept and passed to UpdateQueuedMessage.
                if (this._status == MessageStatus.Sent)
                    this._sms.SMSCode = System.Guid.NewGuid().ToString();

                //Controllo che tutto sia corretto.
                Validation validation = this._sms.IsValid();
                if (validation.Validated)
                {
                    //Invio dell'SMS mediante SytaNorManager.
                    this.SMSbackgroundWorker.ReportProgress(50);
                    //Effettuo ricodifica
                    this._sms.Message = _recodeText.Recode(this._sms.Message)[0];
                    // The manager's result is read the same way as in the other two tasks.
                    Result res = this._manager.UpdateQueuedMessage(this._sms);
                    this.SMSbackgroundWorker.ReportProgress(100);
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;

                    if (res.JobDone == Result.SpeditionResultType.Done)
                    {
                        MessageBoxHelper.Show(this, _localizationManager.GetString("SMS_Form_UpdatsytaNor_Message1"), 
                            _localizationManager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        result = true;
                    }
                    else
                    {
                        MessageBoxHelper.Show(this, res.Description, _localizationManager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    string sErrorDescription = string.Empty;
                    //Errore di validazione.
                    foreach (Error error in validation.ErrorCollection)
                    {
                        sErrorDescription += SettingsManager.GetErrorMessage(error.ErrorType.ToString(), _localizationManager) + "\n";
                    }
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow; 
                    MessageBoxHelper.Show(this, sErrorDescription, _localizationManager.GetString("IsSytaNorActivationCode_ErrorMessageTitle"), 
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            return result;
        }
        #endregion

        #region method cbxFrom_Leave
        /// <summary>
        /// Controlla prefisso. Metodo
        /// </summary>
        private void tbFrom_Leave(object sender, EventArgs e)
        {
            try
            {
                // The conversion acts as a number check. Text that is empty, not a number or too
                // large for a long throws, the exception is swallowed, and the box is left
                // unchanged.
                Convert.ToInt64(this.tbFrom.Text);

                // A bare "+" or the default prefix alone clears the box, which lets SendMessage's
                // empty-sender check catch it.
                if (this.tbFrom.Text == "+" || this.tbFrom.Text == this._userAccount.DefaultPhonePrefix)
                {
                    this.tbFrom.Text = string.Empty;
                }
                else if (!(this.tbFrom.Text.StartsWith("+")) && !(this.tbFrom.Text.StartsWith(this._userAccount.DefaultPhonePrefix)))
                {
                    // A number that starts with neither "+" nor the default prefix gets the prefix
                    // added in front. For example, 3331234567 becomes the prefix followed by
                    // 3331234567.
                    this.tbFrom.Text = this._userAccount.DefaultPhonePrefix + this.tbFrom.Text;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        
        #region Metodo Dispose
        /// <summary>
        /// Dispose dell'oggetto.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The recipients control is disposed together with the components container, but only
            // when disposing.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
                this.sRecipients.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Codice generato da Progettazione Windows Form

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSend;
        private System.Windows.Forms.TextBox tbMessage;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Shows remaining characters, the message count, or the task in progress. Cleared when a
        /// task completes.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel slCounter;
        private System.Windows.Forms.Button btnFrom;
        private System.Windows.Forms.Button btnQuality;
        private System.Windows.Forms.Button btnDeliveryDate;
        private System.Windows.Forms.Button btnDeliveryTime;
        private System.Windows.Forms.Button btnMessage;
        private System.Windows.Forms.DateTimePicker datePicker;
        private System.Windows.Forms.DateTimePicker timePicker;
        /// <summary>
        /// The three quality buttons look like buttons but act as radio buttons with the form as
        /// their shared parent, so checking one unchecks the others.
        /// </summary>
        private System.Windows.Forms.RadioButton rbQualityNormal;
        private System.Windows.Forms.RadioButton rbQualityFast;
        private System.Windows.Forms.RadioButton rbQualityNotification;
        private System.Diagnostics.Process process1;
        private System.Windows.Forms.ContextMenuStrip cmsContacts;
        private System.Windows.Forms.ToolStripMenuItem rimuoviToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aggiungiUnDestinatarioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aggiungiDestinatariDaRubricaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem svuotaIDestinatariToolStripMenuItem;
        /// <summary>
        /// The recipients it holds are what FillData stores in _sms and what each task counts
        /// before it proceeds.
        /// </summary>
        private SytaNor.Clients.Outlook.ExtendedControls.SRecipients sRecipients;
        /// <summary>
        /// Created with Required set and phone validation. tbFrom_Leave normalises its prefix, and
        /// FormClosing disposes it and sets the field to null.
        /// </summary>
        private SytaNor.Clients.ExtendedControls.STextBox tbFrom;
        private ToolStripButton btnCancel;
        private ToolStripButton bntEnqueue;
        /// <summary>
        /// Reports progress; InitializeComponent wires its DoWork, ProgressChanged and
        /// RunWorkerCompleted handlers.
        /// </summary>
        private System.ComponentModel.BackgroundWorker SMSbackgroundWorker;
        private ToolStripProgressBar toolStripSMSProgressBar;
        /// <summary>
        /// Creates and lays out the controls and wires every event handler in this form: Load,
        /// FormClosing, the button clicks, text and quality changes, the sender box's Leave, and
        /// the worker events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSend = new System.Windows.Forms.ToolStripButton();
            this.bntEnqueue = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.slCounter = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSMSProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.btnFrom = new System.Windows.Forms.Button();
            this.btnQuality = new System.Windows.Forms.Button();
            this.btnDeliveryDate = new System.Windows.Forms.Button();
            this.btnDeliveryTime = new System.Windows.Forms.Button();
            this.btnMessage = new System.Windows.Forms.Button();
            this.datePicker = new System.Windows.Forms.DateTimePicker();
            this.timePicker = new System.Windows.Forms.DateTimePicker();
            this.rbQualityNormal = new System.Windows.Forms.RadioButton();
            this.rbQualityFast = new System.Windows.Forms.RadioButton();
            this.rbQualityNotification = new System.Windows.Forms.RadioButton();
            this.process1 = new System.Diagnostics.Process();
            this.cmsContacts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rimuoviToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aggiungiUnDestinatarioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aggiungiDestinatariDaRubricaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.svuotaIDestinatariToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbFrom = new SytaNor.Clients.ExtendedControls.STextBox();
            this.sRecipients = new SytaNor.Clients.Outlook.ExtendedControls.SRecipients();
            this.SMSbackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.cmsContacts.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSend,
            this.bntEnqueue,
            this.btnCancel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(620, 25);
            this.toolStrip1.TabIndex = 9;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnSend
            // 
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(36, 22);
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // bntEnqueue
            // 
            this.bntEnqueue.Name = "bntEnqueue";
            this.bntEnqueue.Size = new System.Drawing.Size(51, 22);
            this.bntEnqueue.Click += new System.EventHandler(this.bntEnqueue_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(52, 22);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tbMessage
            // 
            this.tbMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMessage.Location = new System.Drawing.Point(12, 257);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbMessage.Size = new System.Drawing.Size(599, 154);
            this.tbMessage.TabIndex = 8;
            this.tbMessage.TextChanged += new System.EventHandler(this.tbMessage_TextChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slCounter,
            this.toolStripSMSProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 419);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(620, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // slCounter
            // 
            this.slCounter.Name = "slCounter";
            this.slCounter.Size = new System.Drawing.Size(19, 17);
            this.slCounter.Text = "    ";
            // 
            // toolStripSMSProgressBar
            // 
            this.toolStripSMSProgressBar.Name = "toolStripSMSProgressBar";
            this.toolStripSMSProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // btnFrom
            // 
            this.btnFrom.CausesValidation = false;
            this.btnFrom.FlatAppearance.BorderSize = 0;
            this.btnFrom.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnFrom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFrom.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFrom.Location = new System.Drawing.Point(8, 145);
            this.btnFrom.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnFrom.Name = "btnFrom";
            this.btnFrom.Size = new System.Drawing.Size(142, 23);
            this.btnFrom.TabIndex = 11;
            this.btnFrom.TabStop = false;
            this.btnFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFrom.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFrom.UseVisualStyleBackColor = true;
            // 
            // btnQuality
            // 
            this.btnQuality.CausesValidation = false;
            this.btnQuality.FlatAppearance.BorderSize = 0;
            this.btnQuality.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnQuality.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuality.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnQuality.Location = new System.Drawing.Point(8, 174);
            this.btnQuality.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnQuality.Name = "btnQuality";
            this.btnQuality.Size = new System.Drawing.Size(142, 23);
            this.btnQuality.TabIndex = 12;
            this.btnQuality.TabStop = false;
            this.btnQuality.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnQuality.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnQuality.UseVisualStyleBackColor = true;
            // 
            // btnDeliveryDate
            // 
            this.btnDeliveryDate.CausesValidation = false;
            this.btnDeliveryDate.FlatAppearance.BorderSize = 0;
            this.btnDeliveryDate.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnDeliveryDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeliveryDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryDate.Location = new System.Drawing.Point(8, 203);
            this.btnDeliveryDate.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnDeliveryDate.Name = "btnDeliveryDate";
            this.btnDeliveryDate.Size = new System.Drawing.Size(142, 23);
            this.btnDeliveryDate.TabIndex = 13;
            this.btnDeliveryDate.TabStop = false;
            this.btnDeliveryDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryDate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeliveryDate.UseVisualStyleBackColor = true;
            // 
            // btnDeliveryTime
            // 
            this.btnDeliveryTime.CausesValidation = false;
            this.btnDeliveryTime.FlatAppearance.BorderSize = 0;
            this.btnDeliveryTime.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnDeliveryTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeliveryTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryTime.Location = new System.Drawing.Point(395, 205);
            this.btnDeliveryTime.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnDeliveryTime.Name = "btnDeliveryTime";
            this.btnDeliveryTime.Size = new System.Drawing.Size(102, 23);
            this.btnDeliveryTime.TabIndex = 7;
            this.btnDeliveryTime.TabStop = false;
            this.btnDeliveryTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryTime.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeliveryTime.UseVisualStyleBackColor = true;
            // 
            // btnMessage
            // 
            this.btnMessage.CausesValidation = false;
            this.btnMessage.FlatAppearance.BorderSize = 0;
            this.btnMessage.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMessage.Location = new System.Drawing.Point(8, 232);
            this.btnMessage.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnMessage.Name = "btnMessage";
            this.btnMessage.Size = new System.Drawing.Size(142, 23);
            this.btnMessage.TabIndex = 15;
            this.btnMessage.TabStop = false;
            this.btnMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMessage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMessage.UseVisualStyleBackColor = true;
            // 
            // datePicker
            // 
            this.datePicker.Location = new System.Drawing.Point(157, 206);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new System.Drawing.Size(225, 20);
            this.datePicker.TabIndex = 6;
            // 
            // timePicker
            // 
            this.timePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePicker.Location = new System.Drawing.Point(508, 206);
            this.timePicker.Name = "timePicker";
            this.timePicker.ShowUpDown = true;
            this.timePicker.Size = new System.Drawing.Size(103, 20);
            this.timePicker.TabIndex = 7;
            // 
            // rbQualityNormal
            // 
            this.rbQualityNormal.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbQualityNormal.AutoSize = true;
            this.rbQualityNormal.FlatAppearance.BorderSize = 0;
            this.rbQualityNormal.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.rbQualityNormal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbQualityNormal.ForeColor = System.Drawing.Color.Blue;
            this.rbQualityNormal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbQualityNormal.Location = new System.Drawing.Point(157, 173);
            this.rbQualityNormal.Name = "rbQualityNormal";
            this.rbQualityNormal.Size = new System.Drawing.Size(79, 23);
            this.rbQualityNormal.TabIndex = 3;
            this.rbQualityNormal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbQualityNormal.UseVisualStyleBackColor = true;
            this.rbQualityNormal.CheckedChanged += new System.EventHandler(this.cbQualityNormal_CheckedChanged);
            // 
            // rbQualityFast
            // 
            this.rbQualityFast.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbQualityFast.AutoSize = true;
            this.rbQualityFast.FlatAppearance.BorderSize = 0;
            this.rbQualityFast.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.rbQualityFast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbQualityFast.ForeColor = System.Drawing.Color.Blue;
            this.rbQualityFast.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbQualityFast.Location = new System.Drawing.Point(293, 174);
            this.rbQualityFast.Name = "rbQualityFast";
            this.rbQualityFast.Size = new System.Drawing.Size(66, 23);
            this.rbQualityFast.TabIndex = 4;
            this.rbQualityFast.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbQualityFast.UseVisualStyleBackColor = true;
            this.rbQualityFast.CheckedChanged += new System.EventHandler(this.cbQualityFast_CheckedChanged);
            // 
            // rbQualityNotification
            // 
            this.rbQualityNotification.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbQualityNotification.AutoSize = true;
            this.rbQualityNotification.FlatAppearance.BorderSize = 0;
            this.rbQualityNotification.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.rbQualityNotification.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbQualityNotification.ForeColor = System.Drawing.Color.Blue;
            this.rbQualityNotification.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rbQualityNotification.Location = new System.Drawing.Point(430, 174);
            this.rbQualityNotification.Name = "rbQualityNotification";
            this.rbQualityNotification.Size = new System.Drawing.Size(99, 23);
            this.rbQualityNotification.TabIndex = 5;
            this.rbQualityNotification.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.rbQualityNotification.UseVisualStyleBackColor = true;
            this.rbQualityNotification.CheckedChanged += new System.EventHandler(this.cbQualityNotification_CheckedChanged);
            // 
            // process1
            // 
            this.process1.StartInfo.Domain = "";
            this.process1.StartInfo.LoadUserProfile = false;
            this.process1.StartInfo.Password = null;
            this.process1.StartInfo.StandardErrorEncoding = null;
            this.process1.StartInfo.StandardOutputEncoding = null;
            this.process1.StartInfo.UserName = "";
            this.process1.SynchronizingObject = this;
            // 
            // cmsContacts
            // 
            this.cmsContacts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rimuoviToolStripMenuItem,
            this.aggiungiUnDestinatarioToolStripMenuItem,
            this.aggiungiDestinatariDaRubricaToolStripMenuItem,
            this.svuotaIDestinatariToolStripMenuItem});
            this.cmsContacts.Name = "cmsContactsSelected";
            this.cmsContacts.Size = new System.Drawing.Size(68, 92);
            // 
            // rimuoviToolStripMenuItem
            // 
            this.rimuoviToolStripMenuItem.Name = "rimuoviToolStripMenuItem";
            this.rimuoviToolStripMenuItem.Size = new System.Drawing.Size(67, 22);
            // 
            // aggiungiUnDestinatarioToolStripMenuItem
            // 
            this.aggiungiUnDestinatarioToolStripMenuItem.Name = "aggiungiUnDestinatarioToolStripMenuItem";
            this.aggiungiUnDestinatarioToolStripMenuItem.Size = new System.Drawing.Size(67, 22);
            // 
            // aggiungiDestinatariDaRubricaToolStripMenuItem
            // 
            this.aggiungiDestinatariDaRubricaToolStripMenuItem.Name = "aggiungiDestinatariDaRubricaToolStripMenuItem";
            this.aggiungiDestinatariDaRubricaToolStripMenuItem.Size = new System.Drawing.Size(67, 22);
            // 
            // svuotaIDestinatariToolStripMenuItem
            // 
            this.svuotaIDestinatariToolStripMenuItem.Name = "svuotaIDestinatariToolStripMenuItem";
            this.svuotaIDestinatariToolStripMenuItem.Size = new System.Drawing.Size(67, 22);
            // 
            // tbFrom
            // 
            this.tbFrom.Location = new System.Drawing.Point(157, 147);
            this.tbFrom.Name = "tbFrom";
            this.tbFrom.Required = true;
            this.tbFrom.Size = new System.Drawing.Size(225, 20);
            this.tbFrom.TabIndex = 21;
            this.tbFrom.ValidationType = SytaNor.Clients.ExtendedControls.STextBox.ValidationTypes.Phone;
            this.tbFrom.Leave += new System.EventHandler(this.tbFrom_Leave);
            // 
            // sRecipients
            // 
            this.sRecipients.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sRecipients.BackColor = System.Drawing.Color.Transparent;
            this.sRecipients.Location = new System.Drawing.Point(12, 37);
            this.sRecipients.Name = "sRecipients";
            this.sRecipients.OutlookApplication = null;
            this.sRecipients.RecipientMessageType = SytaNor.Framework.EntitiesAndCollections.Entities.MessageType.SMS;
            this.sRecipients.Size = new System.Drawing.Size(599, 104);
            this.sRecipients.TabIndex = 20;
            // 
            // SMSbackgroundWorker
            // 
            this.SMSbackgroundWorker.WorkerReportsProgress = true;
            this.SMSbackgroundWorker.WorkerSupportsCancellation = true;
            this.SMSbackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SMSbackgroundWorker_DoWork);
            this.SMSbackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SMSbackgroundWorker_RunWorkerCompleted);
            this.SMSbackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.SMSbackgroundWorker_ProgressChanged);
            // 
            // SmsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 441);
            this.Controls.Add(this.sRecipients);
            this.Controls.Add(this.tbFrom);
            this.Controls.Add(this.rbQualityFast);
            this.Controls.Add(this.btnMessage);
            this.Controls.Add(this.datePicker);
            this.Controls.Add(this.rbQualityNormal);
            this.Controls.Add(this.rbQualityNotification);
            this.Controls.Add(this.timePicker);
            this.Controls.Add(this.btnDeliveryDate);
            this.Controls.Add(this.btnDeliveryTime);
            this.Controls.Add(this.btnQuality);
            this.Controls.Add(this.tbMessage);
            this.Controls.Add(this.btnFrom);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "SmsForm";
            this.Load += new System.EventHandler(this.SmsForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SmsForm_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.cmsContacts.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        
    }
    #endregion
}
