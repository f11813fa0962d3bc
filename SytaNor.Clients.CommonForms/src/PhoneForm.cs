/*
 * Edits and sends a voice message: the user picks recipients, attachments, a delivery date and
 * time and a text-to-speech body, then sends, queues or updates it. Each toolbar action disables
 * the controls, stores the task to run in _currentTask and starts PhoneBackgroundWorker. DoWork
 * dispatches to SendMessage, EnqueueMessage or UpdateMessage. Each of these checks the input,
 * copies the controls into _voice through FillData on the UI thread, validates, and calls
 * SytaNorManager while reporting progress. RunWorkerCompleted closes the form with OK on success
 * or re-enables the controls otherwise. Status should be set before the form loads, because Load
 * and the worker paths read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using SytaNor.Framework.Utility;
using SytaNor.Framework.Utility.Messaging.SMS;

using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.BusinessLogic;

using SytaNor.Clients.ExtendedControls;

using SytaNor.Clients.Outlook.ExtendedControls;
using SytaNor.Clients.CommonForms.Utility;


namespace SytaNor.Clients.CommonForms
{
    public partial class PhoneForm : Form
    {
        /// <summary>
        /// Upper bound on the text-to-speech body; tbMessage_TextChanged cuts longer text to this
        /// length and counts the remaining characters from it.
        /// </summary>
        private const int MAX_TTS_TEXT_CHARS = 2000;

        LocalizationManager     _localizationmanager;
        /// <summary>
        /// The message being edited; supplied by the editing constructor or created empty in
        /// PhoneForm_Load, and filled from the controls by FillData just before each validation.
        /// </summary>
        Voice                   _voice;

        UserAccount             _userAccount;

        /// <summary>
        /// Selects the behaviour of the enqueue button and of SendMessage: Modify turns enqueue
        /// into an update and changes its caption and image, and Duplicate gives the message a
        /// fresh VoiceCode before sending.
        /// </summary>
        MessageStatus           _status = MessageStatus.CheckAndEnqueue;



        /// <summary>
        /// Created in PhoneForm_Load, so the worker methods that call it rely on the form having
        /// loaded first.
        /// </summary>
        SytaNorManager         _manager;

        private RecodeText      _recodeText;


        /// <summary>
        /// Callers set this between construction and showing the form; FillDefaultData reads it
        /// during Load, and SetControls and btnEnqueue_Click read it later.
        /// </summary>
        public MessageStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }

        /// Costruttore invocato per creare un nuovo messaggio
        /// <summary>
        public PhoneForm()
            : this(null, new LocalizationManager())
        {
            
            
        }

        /// <summary>
        /// Constructor for a new message; _voice stays null, so Load creates an empty Voice.
        /// </summary>
        public PhoneForm(UserAccount UserAccount, LocalizationManager Manager)
        {
            _localizationmanager = Manager;

            // These two controls are built here with the localization manager and not in
            // InitializeComponent, which only sets their properties; they must exist before that
            // call or it fails with a null reference.
            sRecipients = new SRecipients(_localizationmanager);
            fileAttachmentsList = new FileAttachmentsList(_localizationmanager);

            InitializeComponent();
           
            // Same value as the field initializer; a caller switches to another mode through the
            // Status property.
            _status = MessageStatus.CheckAndEnqueue;
            _userAccount = UserAccount;
        }


        /// Costruttore invocato per modificare o duplica un messaggio vocale
        /// <summary>
        public PhoneForm(UserAccount UserAccount, Voice voice, LocalizationManager Manager)
        {
            
            // Editing or duplicating constructor; it leaves _status at CheckAndEnqueue, so the
            // caller must set Status to Modify or Duplicate for those modes to take effect.
            _localizationmanager = Manager;

            sRecipients = new SRecipients(_localizationmanager);
            fileAttachmentsList = new FileAttachmentsList(_localizationmanager);


            _userAccount = UserAccount;
            _voice = voice;
            
            // Because _voice is already set here, PhoneForm_Load takes the FillDefaultData branch.
            InitializeComponent();
        }


        /// <summary>
        ///  Metodi di gestione del form Phone
        /// </summary>
        private void PhoneForm_Load(object sender, EventArgs e)
        {
            // Hidden until a worker task starts; btnSend_Click and btnEnqueue_Click show it and
            // RunWorkerCompleted hides it again.
            this.toolStripPhoneProgressBar.Visible = false;

            this.btnSend.Text = _localizationmanager.GetString("SMS_Form_btnSend");
            this.btnEnqueue.Text = _localizationmanager.GetString("SMS_Form_bntEnqueue");
            this.btnCancel.Text = _localizationmanager.GetString("btnCancel_Text");

            this.btnDeliveryDate.Text = _localizationmanager.GetString("SMS_Form_btnDeliveryDate");
            this.btnDeliveryTime.Text = _localizationmanager.GetString("SMS_Form_btnDeliveryTime");


            
            

            this.btnMessage.Text = _localizationmanager.GetString("Phone_Form_btnSpeechMessage");
            this.fileAttachmentsList.InsertButtonText = _localizationmanager.GetString("Phone_Form_btnAttachment");



            this.Text = _localizationmanager.GetString("Phone_Form_Title");

            _recodeText = new RecodeText();

            // SetControls clears and later reloads these same images when it disables and
            // re-enables the controls, so a changed image name must also be changed there.
            this.btnSend.Image = SettingsManager.GetImage("phone.bmp");
            this.btnEnqueue.Image = SettingsManager.GetImage("table_save.png");
            this.btnDeliveryDate.Image = SettingsManager.GetImage("calendar_view_week.png");
            this.btnDeliveryTime.Image = SettingsManager.GetImage("clock.png");
            this.btnMessage.Image = SettingsManager.GetImage("page_white_edit.png");
            
            this.fileAttachmentsList.InsertButtonImage = SettingsManager.GetImage("folder.png");
            this.fileAttachmentsList.ToolStripDeleteImage = SettingsManager.GetImage("bin.png");

            this.btnCancel.Image = SettingsManager.GetImage("delete.png");

            this.Icon = SettingsManager.GetIcon("phone_ico.ico");

            this.sRecipients.RecipientMessageType = MessageType.Voice;
            this.sRecipients.ShowImages();
         
            _manager = new SytaNorManager();

            
           


            // A new message starts with an empty recipient list. An existing one is copied into
            // the controls instead.
            if (_voice == null)
            {
                _voice = new Voice();

                _voice.Recipients = new RecipientCollection();  
            }
            else 
            {
                FillDefaultData();
            }
        }


        /// <summary>
        /// Loads an existing message into the controls and sets the enqueue button for Modify mode;
        /// it is called only from Load and only when a message was supplied.
        /// </summary>
        private void FillDefaultData()
        {   
            #region Gestione localizzazione
            if (this._status == MessageStatus.Modify)
            {
                this.btnEnqueue.Text = _localizationmanager.GetString("ModificaContattoToolStrip_Text");
                this.btnEnqueue.Image = SettingsManager.GetImage("page_white_edit.png");
            }
            else
            {
                this.btnEnqueue.Text = _localizationmanager.GetString("SMS_Form_bntEnqueue");
            }
            #endregion

            // Both pickers receive the same stored moment; the date picker keeps its date part and
            // the time picker, formatted as time, its time of day, which FillData joins again.
            this.datepicker.Value = _voice.DeliveryTime.Value;
            this.timepicker.Value = _voice.DeliveryTime.Value;

            this.tbMessage.Text = _voice.TextToSpeechMessage;

            // Items are appended to the controls' own collections, which FillData later assigns
            // back to _voice.
            this.sRecipients.Recipients.AddRange(_voice.Recipients);
            this.fileAttachmentsList.FileAttachmentCollection.AddRange(_voice.Attachments);
        }


        /// <summary>
        /// Keeps the body within MAX_TTS_TEXT_CHARS and shows how many characters remain. For
        /// example, pasting 2100 characters cuts the text to 2000 and the counter shows 0, while
        /// 1995 characters show 5.
        /// </summary>
        private void tbMessage_TextChanged(object sender, EventArgs e)
        {
            if (tbMessage.Text.Length >= MAX_TTS_TEXT_CHARS)
            {
                tbMessage.Text = tbMessage.Text.Substring(0, MAX_TTS_TEXT_CHARS);
            }

            // The counter is the localized label followed by the remaining count, computed after
            // any cut so it never goes below zero.
            slCounter.Text = _localizationmanager.GetString("Phone_Form_MessageCounter") + (MAX_TTS_TEXT_CHARS - tbMessage.Text.Length);
        }




        /// <summary>
        /// Copies the controls into _voice. Worker methods run it through Invoke so it reads the
        /// controls on the UI thread and finishes before validation starts.
        /// </summary>
        private void FillData()
        {
            // Joins the date picker's date at midnight with the time picker's time of day; a day
            // chosen in one and 14:30 in the other give that day at 14:30.
            _voice.DeliveryTime = datepicker.Value.Date.Add(timepicker.Value.TimeOfDay);

            _voice.Recipients = this.sRecipients.Recipients;
            _voice.Attachments = this.fileAttachmentsList.FileAttachmentCollection;

            // Only the first element of the recoded result is stored as the speech text.
            _voice.TextToSpeechMessage = _recodeText.Recode(tbMessage.Text)[0];
        }



        /// <summary>
        /// Gives the form keyboard shortcuts: Enter sends and Escape asks to cancel, each only
        /// while no worker task is running.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            // Handles only the Win32 key-down and system-key-down messages, so a single press is
            // acted on once.
            if (msg.Msg == 0x100 ||
                msg.Msg == 0x104)
            {
                switch (keyData)
                {
                    // keyData carries modifiers, so only a bare Enter matches; Shift+Enter and
                    // similar combinations fall through.
                    case Keys.Return:

                        // While the message box has focus, Enter is left to the multiline text box
                        // for a new line and does not send.
                        if (!tbMessage.Focused)
                        {
                            //Gestita dal Form

                            if (!this.PhoneBackgroundWorker.IsBusy)
                            {
                                // The IsBusy check above matters because
                                // BackgroundWorker.RunWorkerAsync throws when the worker is
                                // already running.
                                this.btnSend_Click(this.btnSend, new EventArgs());
                            }
                        }
                        break;

                    case Keys.Escape:
                        //Gestita dal Form

                        if (!this.PhoneBackgroundWorker.IsBusy)
                        {
                            this.btnCancel_Click(this, new EventArgs());
                        }
                        break;
                }
            }

            // The base call runs in every case, so handled keys are still passed on to normal
            // processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }



        /// <summary>
        /// Switches the editing controls off while a task runs and back on afterwards. Disabling
        /// also removes the button images, and enabling restores them, with the enqueue image
        /// chosen by _status.
        /// </summary>
        private void SetControls(bool Enabled)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (Enabled == false)
            {
                this.btnCancel.Image = null;
                this.btnCancel.Enabled = false;



                this.btnSend.Image = null;
                this.btnSend.Enabled = false;

                this.btnEnqueue.Image = null;
                this.btnEnqueue.Enabled = false;

                this.datepicker.Enabled = false;
                this.timepicker.Enabled = false;

                this.tbMessage.Enabled = false;

                this.fileAttachmentsList.InsertButtonImage = null;
                this.fileAttachmentsList.ToolStripDeleteImage = null;
                this.fileAttachmentsList.Enabled = false;
            }
            else
            {
                this.btnSend.Enabled = true;
                this.btnSend.Image = SettingsManager.GetImage("phone.bmp");

                this.btnEnqueue.Enabled = true;

                // Matches the image FillDefaultData sets for Modify mode, so the button looks the
                // same after a failed update.
                if (_status == MessageStatus.Modify)
                {
                    this.btnEnqueue.Image = SettingsManager.GetImage("page_white_edit.png");
                }
                else
                {
                    this.btnEnqueue.Image = SettingsManager.GetImage("table_save.png");
                }

                this.btnCancel.Enabled = true;
                this.btnCancel.Image = SettingsManager.GetImage("delete.png");

                this.datepicker.Enabled = true;
                this.timepicker.Enabled = true;

                this.tbMessage.Enabled = true;

                this.fileAttachmentsList.InsertButtonImage = SettingsManager.GetImage("folder.png");
                this.fileAttachmentsList.ToolStripDeleteImage = SettingsManager.GetImage("bin.png");
                this.fileAttachmentsList.Enabled = true;
            }

            // The recipients control applies the same flag to its own inner controls.
            this.sRecipients.SetControls(Enabled);


            Cursor.Current = Cursors.Arrow;
        }


        /// <summary>
        /// Refuses to close while a task runs; otherwise it asks for confirmation with No as the
        /// default button, and only Yes closes the form with DialogResult.Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.PhoneBackgroundWorker.IsBusy)
            {
                MessageBox.Show(_localizationmanager.GetString("SytaNorManager_SendingInProgress_Status"),
                                _localizationmanager.GetString("label1_Text"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);

                return;
            }

            if (MessageBox.Show(_localizationmanager.GetString("Phone_Form_btnCancel_Click_Message1"),
                                 _localizationmanager.GetString("label1_Text"),
                                 MessageBoxButtons.YesNo,
                                 MessageBoxIcon.Question,
                                 MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
        }


        /// <summary>
        /// Starts either an update or a new enqueue on the worker, depending on whether the form is
        /// in Modify mode; both show the same status text.
        /// </summary>
        private void btnEnqueue_Click(object sender, EventArgs e)
        {
            SetControls(false);
            this.toolStripPhoneProgressBar.Visible = true;
            
            
            
            
            if (this._status == MessageStatus.Modify)
            {
               this.slCounter.Text = _localizationmanager.GetString("Voip_Form_CallInfo_Message_Part2");
               // _currentTask must be set before RunWorkerAsync, because DoWork reads it to pick
               // the method.
               this._currentTask = PhoneBackgroundWorkerTasks.Update;
               this.PhoneBackgroundWorker.RunWorkerAsync();
            }
            else
            {
                this.slCounter.Text = _localizationmanager.GetString("Voip_Form_CallInfo_Message_Part2");
                this._currentTask = PhoneBackgroundWorkerTasks.Enqueue;
                this.PhoneBackgroundWorker.RunWorkerAsync();
            }
        }


        /// <summary>
        /// Also reached through Enter in ProcessCmdKey; it starts the Send task on the worker.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            SetControls(false);

            this.slCounter.Text = _localizationmanager.GetString("Phone_Form_Title");
            this.toolStripPhoneProgressBar.Visible = true;

            _currentTask = PhoneBackgroundWorkerTasks.Send;
            this.PhoneBackgroundWorker.RunWorkerAsync();
        }



        /// <summary>
        /// Runs on the worker for the Update task. It rejects an empty recipient list, then a
        /// message that has neither attachments nor text. It validates the filled message and saves
        /// the queued message again with its existing VoiceCode. It returns true only when the
        /// manager reports JobCompletedSuccessful.
        /// </summary>
        bool UpdateMessage()
        {
            bool Done = false;


            if (sRecipients.Recipients.Count == 0)
            {
                MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_SendMessage_Message1"),
                                 _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error,
                                 MessageBoxDefaultButton.Button1);
            }
            else if (fileAttachmentsList.FileAttachmentCollection.Count == 0 &&
                    tbMessage.Text.Length == 0)
            {
                MessageBoxHelper.Show(this, _localizationmanager.GetString("Phone_Form_UpdatsytaNor1"),
                                 _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning,
                                 MessageBoxDefaultButton.Button1);
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;

                // FillData runs before IsValid, so validation sees the current control values
                // rather than the ones loaded at start.
                this.Invoke(new MethodInvoker(FillData));

                Validation Validation = _voice.IsValid();

                if (Validation.Validated)
                {
                    // Progress goes to 50 before the manager call and to 100 after it;
                    // ProgressChanged moves the bar on the UI thread.
                    this.PhoneBackgroundWorker.ReportProgress(50);

                    Result Result = _manager.UpdateQueuedMessage(_voice);

                    this.PhoneBackgroundWorker.ReportProgress(100);

                    Cursor.Current = Cursors.Arrow;

                    
                    // Any other result type shows the manager's description as an error and leaves
                    // Done false, so the form stays open with its controls re-enabled.
                    if (Result.JobDone == Result.SpeditionResultType.JobCompletedSuccessful)
                    {
                        MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_UpdatsytaNor_Message1"),    //-> Il messaggio è stato modificato e rimesso in coda
                                         _localizationmanager.GetString("SendMessageTitle"),
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Information,
                                         MessageBoxDefaultButton.Button1);

                        Done = true;
                    }
                    else
                    {
                        MessageBoxHelper.Show(this, Result.Description, _localizationmanager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    string strError = String.Empty;


                    // Builds one message from every validation error, one localized line each; two
                    // errors give "first\nsecond\n".
                    foreach (Error item in Validation.ErrorCollection)
                    {
                        strError = strError + SettingsManager.GetErrorMessage(item.ErrorType.ToString(), _localizationmanager) + "\n";
                    }
                    Cursor.Current = Cursors.Arrow;

                    MessageBoxHelper.Show(this, strError, _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }

            return Done;
        }

        /// <summary>
        /// Same checks and flow as UpdateMessage, but it stores the message as a new queue entry.
        /// </summary>
        bool EnqueueMessage()
        {
            bool Done = false;

            if (sRecipients.Recipients.Count == 0)
            {
                MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_SendMessage_Message1"),
                                 _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error,
                                 MessageBoxDefaultButton.Button1);
            }
            else if (fileAttachmentsList.FileAttachmentCollection.Count == 0 &&
                     tbMessage.Text.Length == 0)
            {
                MessageBoxHelper.Show(this, _localizationmanager.GetString("Phone_Form_UpdatsytaNor1"),
                                 _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning,
                                 MessageBoxDefaultButton.Button1);
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;

                this.Invoke(new MethodInvoker(FillData));

                Validation Validation = _voice.IsValid();

                if (Validation.Validated)
                {
                    this.PhoneBackgroundWorker.ReportProgress(50);

                    // Each enqueue gets a fresh GUID as its VoiceCode, so a message queued again
                    // becomes a separate entry.
                    _voice.VoiceCode = Guid.NewGuid().ToString();
                    Result Result = _manager.SendToQueue(_voice);

                    this.PhoneBackgroundWorker.ReportProgress(100);

                    Cursor.Current = Cursors.Arrow;

                    if (Result.JobDone == Result.SpeditionResultType.JobCompletedSuccessful)
                    {
                        MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_EnqueusytaNor_Message1"),    //-> Il messaggio è stato inserito in coda
                                         _localizationmanager.GetString("SendMessageTitle"),
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Information,
                                         MessageBoxDefaultButton.Button1);

                        Done = true;
                    }
                    else
                    {
                        MessageBoxHelper.Show(this, Result.Description, _localizationmanager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    string strError = String.Empty;

                    foreach (Error item in Validation.ErrorCollection)
                    {
                        strError = strError + SettingsManager.GetErrorMessage(item.ErrorType.ToString(), _localizationmanager) + "\n";
                    }
                    Cursor.Current = Cursors.Arrow;

                    MessageBoxHelper.Show(this, strError, _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }


            return Done;
        }


        /// <summary>
        /// Same checks and flow as the other worker methods, but it sends straight away when the
        /// machine is online and queues the message when it is not. The success text tells the user
        /// which of the two happened.
        /// </summary>
        bool SendMessage()
        {
            bool Done = false;

            if (sRecipients.Recipients.Count == 0)
            {
                MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_SendMessage_Message1"),
                                 _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error,
                                 MessageBoxDefaultButton.Button1);
            }
            else if (fileAttachmentsList.FileAttachmentCollection.Count == 0 &&
                     tbMessage.Text.Length == 0)
            {
                MessageBoxHelper.Show(this, _localizationmanager.GetString("Phone_Form_UpdatsytaNor1"),
                                 _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning,
                                 MessageBoxDefaultButton.Button1);
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;

                this.Invoke(new MethodInvoker(FillData));

                // A duplicate is given a new VoiceCode so it does not share the code of the
                // message it was copied from; other modes keep theirs.
                if (_status == MessageStatus.Duplicate) _voice.VoiceCode = Guid.NewGuid().ToString();

                Validation Validation = _voice.IsValid();

                if (Validation.Validated)
                {
                    
                    Result Result = null;

				    string mes = String.Empty;




				    // Sending directly needs the user account passed to the constructor, while the
				    // offline queue path does not use it.
				    if (Internet.Connected())
				    {
                        this.PhoneBackgroundWorker.ReportProgress(50);

					    Result = _manager.Send((Voice)_voice, _userAccount);
					
					    mes = _localizationmanager.GetString("SendMessageResult");
				    }
				    else
				    {
                        this.PhoneBackgroundWorker.ReportProgress(50);

					    Result = _manager.SendToQueue(_voice);

                        mes = _localizationmanager.GetString("SMS_Form_SendMessage_Message4");
				    }

                    this.PhoneBackgroundWorker.ReportProgress(100);

				    Cursor.Current = Cursors.Arrow;


                    // Result is assigned on both branches above, so it is set whenever this line
                    // runs.
                    if (Result.JobDone == Result.SpeditionResultType.JobCompletedSuccessful)
                    {
                        MessageBoxHelper.Show(this, mes,
                                         _localizationmanager.GetString("SendMessageTitle"),
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Information,
                                         MessageBoxDefaultButton.Button1);

                        Done = true;
                    }
                    else
                    {
                        MessageBoxHelper.Show(this, Result.Description, _localizationmanager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    string strError = String.Empty;

                    foreach (Error item in Validation.ErrorCollection)
                    {
                        strError = strError + SettingsManager.GetErrorMessage(item.ErrorType.ToString(), _localizationmanager) + "\n";
                    }
                    Cursor.Current = Cursors.Arrow;

                    MessageBoxHelper.Show(this, strError, _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }

            return Done;
        }


        /// <summary>
        /// Blocks closing while a task runs: it warns the user, records the in-progress state in
        /// the shared manager status, and cancels the close.
        /// </summary>
        private void PhoneForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.PhoneBackgroundWorker.IsBusy)
            {
                System.Windows.Forms.MessageBox.Show(_localizationmanager.GetString("SytaNorManager_SendingInProgress_Status"),
                                                        _localizationmanager.GetString("label1_Text"),
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Warning);

                
                
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.EnqueueingOrSendingInProgress;
                e.Cancel = true;
            }
        }


        /// <summary>
        ///  BackgroundWorker
        /// </summary>

        enum PhoneBackgroundWorkerTasks { Waiting, Enqueue, Update, Send };
        /// <summary>
        /// Starts as Waiting, which DoWork does not handle; in that case Result stays null and the
        /// completion handler re-enables the controls.
        /// </summary>
        PhoneBackgroundWorkerTasks _currentTask;

        /// <summary>
        /// Runs on the worker thread and stores the chosen method's bool as e.Result for
        /// RunWorkerCompleted.
        /// </summary>
        private void PhoneBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            switch (_currentTask)
            {
                case PhoneBackgroundWorkerTasks.Enqueue:
                    e.Result = EnqueueMessage();
                    break;

                case PhoneBackgroundWorkerTasks.Update:
                    e.Result = UpdateMessage();
                    break;
                
                case PhoneBackgroundWorkerTasks.Send:
                    e.Result = SendMessage();
                    break;
            }
        }

        /// <summary>
        /// Raised on the UI thread; the reported values 50 and 100 stay within the progress bar's
        /// default range of 0 to 100.
        /// </summary>
        private void PhoneBackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.toolStripPhoneProgressBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends. It clears the status text and hides the bar,
        /// then closes the form on success or restores the controls for another try.
        /// </summary>
        private void PhoneBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.slCounter.Text = String.Empty;
            this.toolStripPhoneProgressBar.Visible = false;

            // The order matters: reading e.Result when e.Error is set throws, so the error check
            // comes first, and the null check covers the unhandled Waiting task.
            if (e.Error == null &&
                e.Result != null &&
                (bool) e.Result)
            {
                // Success closes the form with DialogResult OK and releases its resources, then
                // marks the shared manager status as ended.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Hide();
                this.Dispose();

                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.EnqueueingOrSendingEnded;
            }
            else
            {
                // Failure, a validation warning or an exception in DoWork all leave the form open
                // with the controls usable again.
                SetControls(true);
            }
        }
    }
}
