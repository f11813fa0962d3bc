/*
 * Collects an MMS (recipients, subject, text, delivery date and time, and at most one image and
 * one sound file) and hands it to SytaNorManager to send, queue or update on a BackgroundWorker.
 * Load either starts a blank MMS or copies a given MMS into the controls through FillDefaultData.
 * The add buttons keep the chosen files in _imageFile and _audioFile, and FillData writes every
 * control back into _mms just before the worker starts. A button click sets _currentTask, disables
 * the controls and starts the worker; DoWork runs EnqueueMessage, UpdateMessage or SendMessage,
 * and RunWorkerCompleted uses their bool result to either close the form or enable it again.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.Utility;
using SytaNor.Clients.Outlook.ExtendedControls;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.Utility.Messaging.SMS;
using SytaNor.Clients.CommonForms.Utility;

namespace SytaNor.Clients.CommonForms
{
	public partial class MmsForm : Form
	{
        #region Fields

        /// <summary>
        /// Source of every caption, dialog filter and message box text on the form; it is also
        /// passed to the recipients control and to SettingsManager.GetErrorMessage.
        /// </summary>
        LocalizationManager _localizationmanager;

        /// <summary>
        /// Mms dalla quale il form è stato chiamato.
        /// </summary>
        MMS _mms;
        /// <summary>
        /// Flag che indica se l'immagine è stata aggiunta.
        /// </summary>
        Boolean _imageInserted;
        /// <summary>
        /// Flag che indica se il file audio è stato aggiunto.
        /// </summary>
        Boolean _audioInserted;

        /// <summary>
        /// Oggetto che rappresenta il file audio aggiunto in attachment.
        /// </summary>
        FileAttachment _audioFile;
        /// <summary>
        /// Oggetto che rappresenta il file immagine aggiunto in attachment.
        /// </summary>
        FileAttachment _imageFile;

        /// <summary>
        /// Oggetto di servizio per il recode dei testi degli SMS.
        /// </summary>
        RecodeText _recodeText;

        /// <summary>
        /// Classe per il play delle tracce audio.
        /// </summary>
        MP3Player _player;

        /// <summary>
        /// Istanza del manager.
        /// </summary>
        SytaNorManager _manager;

        /// <summary>
        /// Msg status.
        /// </summary>
        MessageStatus _status = MessageStatus.New;

        /// <summary>
        /// Useraccount.
        /// </summary>
        UserAccount _userAccount;

        /// <summary>
        /// enumeratore per il background worker.
        /// </summary>
        private enum MMSBackgroundWorkerTasks
        {
            /// <summary>
            /// Default value of _currentTask until a button sets a real task. DoWork has no case
            /// for it, so a run with this value would leave e.Result null.
            /// </summary>
            Waiting,
            Enqueue,
            Update,
            Send
        }
        /// <summary>
        /// Work the backgroundWorker is performing
        /// </summary>
        private MmsForm.MMSBackgroundWorkerTasks _currentTask;

        #endregion

        #region Property

        /// <summary>
        /// Read by FillDefaultData during Load, by SetControls, by btnEnqueue_Click and by
        /// SendMessage. To take effect on the queue button's caption and image, it must be set
        /// before the form loads.
        /// </summary>
        public MessageStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        #endregion


        #region Constructor

        /// <summary>
        /// Inizializza una nuova istanza della classe MmsForm.
        /// </summary>
        public MmsForm(UserAccount UserAccount, LocalizationManager Manager)
        {
            //imposto il manager della localizzazione
            _localizationmanager = Manager;

            // The recipients control must exist before InitializeComponent, because the designer
            // code sets its properties but never creates it; without this line InitializeComponent
            // would throw a NullReferenceException.
            sRecipients = new SRecipients(_localizationmanager);

            // The field initializer has already set New, so this only restates the starting status
            // for a blank message.
            _status = MessageStatus.New;

            _userAccount = UserAccount;

            InitializeComponent();
        }

        /// <summary>
        /// Inizializza una nuova istanza della classe MmsForm.
        /// </summary>
        public MmsForm(UserAccount UserAccount, MMS item, LocalizationManager Manager)
        {
            //imposto il manager della localizzazione
            _localizationmanager = Manager;
            // Created before InitializeComponent for the same reason as in the first constructor.
            sRecipients = new SRecipients(_localizationmanager);

            // Keeping a non-null MMS here is what makes Load call FillDefaultData instead of
            // starting a blank message. _status keeps its initializer value of New unless the
            // caller sets Status.
            _mms = item;

            _userAccount = UserAccount;

            InitializeComponent();
        }

        #endregion


        #region Events

        /// <summary>
        /// Evento sul load del form.
        /// </summary>
        /// <param name="sender">Oggetto mittente.</param>
        /// <param name="e">Parametro contenente informazioni sull'evento.</param>
		void MmsForm_Load(object sender, EventArgs e)
		{
            // Created at load time because FillData needs it to encode the message text before
            // every send or queue.
            _recodeText = new RecodeText();

            #region Localization

            // Send and queue captions reuse the SMS form's resource keys, while the MMS-only
            // controls use Mms_Form keys.
            btnSend.Text = _localizationmanager.GetString("SMS_Form_btnSend");
            btnEnqueue.Text = _localizationmanager.GetString("SMS_Form_bntEnqueue");
            btnCancel.Text = _localizationmanager.GetString("btnCancel_Text");
            btnSubject.Text = _localizationmanager.GetString("Mms_Form_btnSubject");
            btnMessage.Text = _localizationmanager.GetString("Mms_Form_btnMessage");
            btnDeliveryDate.Text = _localizationmanager.GetString("SMS_Form_btnDeliveryDate");
            btnDeliveryTime.Text = _localizationmanager.GetString("SMS_Form_btnDeliveryTime");
            btnAddImage.Text = _localizationmanager.GetString("Mms_Form_btnAddImage");
            btnAddSoundFile.Text = _localizationmanager.GetString("Mms_Form_btnAddSoundFile");
            gbImage.Text = _localizationmanager.GetString("Mms_Form_gbImage");
            lblImageFile.Text = _localizationmanager.GetString("Mms_Form_blImagine_NoFile");
            gbSoundFile.Text = _localizationmanager.GetString("Mms_Form_gbSoundFile");
            lblSoundFile.Text = _localizationmanager.GetString("Mms_Form_blSounfFile_NoFile");
            this.Text = _localizationmanager.GetString("Mms_Form_Title");

            #endregion Localization

            #region Images and icons

            // These images replace the ones the designer loaded from resources. SetControls clears
            // and restores the same files when the form is disabled and enabled again.
            btnSend.Image = SettingsManager.GetImage("mms.png");
            btnCancel.Image = SettingsManager.GetImage("delete.png");
            btnEnqueue.Image = SettingsManager.GetImage("table_save.png");
            btnDeliveryDate.Image = SettingsManager.GetImage("calendar_view_week.png");
            btnDeliveryTime.Image = SettingsManager.GetImage("clock.png");
            btnAddImage.Image = SettingsManager.GetImage("picture_add.png");
            btnAddSoundFile.Image = SettingsManager.GetImage("sound_add.png");
            btnSubject.Image = SettingsManager.GetImage("comment_add.png");
            btnMessage.Image = SettingsManager.GetImage("page_white_edit.png");
            pbSoundControlStop.Image = SettingsManager.GetImage("control_stop.png");
            pbSoundControlPause.Image = SettingsManager.GetImage("control_pause.png");
            pbSoundControlPlay.Image = SettingsManager.GetImage("control_play.png");
            this.Icon = SettingsManager.GetIcon("mms.ico");

            #endregion


            #region Setting bindingsource and combo and recipients control

            //stream delle immaigini per i recipients
            sRecipients.RecipientMessageType = MessageType.MMS;

            // The type switch to MMS comes before ShowImages. This setting overrides the SMS type
            // that the designer code gave the control.
            sRecipients.ShowImages();

            #endregion

            
            // A single manager instance serves every enqueue, update and send started from this
            // form.
            _manager = new SytaNorManager();

            // A blank form gets a fresh MMS with an empty recipient list. An existing message is
            // copied into the controls instead, which also moves its attachments into _imageFile
            // and _audioFile.
            if (_mms == null)
            {
                _mms = new MMS();
                _mms.Recipients = new RecipientCollection();
            }
            else
            {
                FillDefaultData();
            }
        }

        /// <summary>
        /// Evento sul click del button sistem.
        /// <param name="sender">Oggetto mittente.</param>
        /// <param name="e">Parametro contenente informazioni sull'evento.</param>
		void btnAddImage_Click(object sender, EventArgs e)
		{
            #region precaricato di immagine

            // The button works as a toggle: with an image already attached, a click removes it and
            // restores the "no file" texts instead of opening the dialog.
            if (_imageInserted)
            {
                btnAddImage.Text = _localizationmanager.GetString("Mms_Form_btnAddImage");
                lblImageFile.Text = _localizationmanager.GetString("Mms_Form_blImagine_NoFile");

                // Clearing _imageFile together with ImageAttachments keeps FillData from adding
                // the removed image back.
                pbImage.Image = null;

                _imageInserted = false;

                _imageFile = null;
                if (_mms != null)
                    _mms.ImageAttachments.Clear();
            }

            #endregion

            #region scelta di immagine

            else
            {
                // The dialog is shared with the sound button, so the filter, title and file name
                // are reset on every use.
                openFileDialog1.Filter = _localizationmanager.GetString("Mms_Form_ImageDialog");
                openFileDialog1.Multiselect = false;
                openFileDialog1.Title = _localizationmanager.GetString("Mms_Form_ImageDialog_Title");
                openFileDialog1.FileName = string.Empty;

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    FileInfo fileinfo = new FileInfo(openFileDialog1.FileName);

                    // Files over 100000 bytes are refused before any state changes. For example, a
                    // 150000-byte file shows the error and returns, so no attachment is recorded
                    // and the button stays in "add" mode.
                    if (fileinfo.Length > 100000)
                    {
                        MessageBox.Show(_localizationmanager.GetString("Mms_Form_ImageDialog_Message1"),
                                        _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    else
                        fileinfo = null;

                    // Any earlier attachment on the MMS is dropped first, so FillData, which only
                    // adds when the collection is empty, later attaches this new file.
                    _imageFile = null;

                    if (_mms != null)
                        _mms.ImageAttachments.Clear();
                    _imageFile = new FileAttachment(openFileDialog1.FileName);

                    lblImageFile.Text = openFileDialog1.FileName;
                    // The Zoom size mode set in the designer fits the preview into the 132x107 box
                    // whatever the image size.
                    pbImage.Image = Image.FromFile(openFileDialog1.FileName);

                    // Switching the caption and setting _imageInserted makes the next click remove
                    // the image.
                    btnAddImage.Text = _localizationmanager.GetString("Mms_Form_btnAddImage_Title2");
                    _imageInserted = true;
                }
            }

            #endregion
        }

        /// <summary>
        /// Evento sul click del button sistem.
        /// <param name="sender">Oggetto mittente.</param>
        /// <param name="e">Parametro contenente informazioni sull'evento.</param>
        void btnAddSoundFile_Click(object sender, EventArgs e)
        {
            #region precaricato di file audio

            // Same toggle as the image button: when a sound file is attached, the click detaches
            // it and closes any open player.
            if (_audioInserted)
            {
                _audioInserted = false;
                btnAddSoundFile.Text = _localizationmanager.GetString("Mms_Form_btnAddSoundFile");
                lblSoundFile.Text = _localizationmanager.GetString("Mms_Form_blSounfFile_NoFile");

                _audioFile = null;

                // The player is closed before it is dropped, so the open file is released before
                // the reference goes.
                if (_player != null)
                    _player.Close();

                _player = null;

                if (_mms != null)
                    _mms.AudioAttachments.Clear();
            }

            #endregion

            #region scelta di file audio

            else
            {
                // The dialog is reconfigured for audio, because the image handler may have left
                // its own filter and title on it.
                openFileDialog1.Filter = _localizationmanager.GetString("Mms_Form_AudioDialog");
                openFileDialog1.Multiselect = false;
                openFileDialog1.Title = _localizationmanager.GetString("Mms_Form_AudioDialog_Title");
                openFileDialog1.FileName = string.Empty;

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    FileInfo fileinfo = new FileInfo(openFileDialog1.FileName);

                    // Uses the same 100000-byte limit as images, and a file that is too large
                    // leaves the current state unchanged.
                    if (fileinfo.Length > 100000)
                    {
                        MessageBox.Show(_localizationmanager.GetString("Mms_Form_AudioDialog_Message"),
                                        _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    else
                        fileinfo = null;


                    _audioFile = null;
                    // Any previous player is closed and a new one is opened on the chosen file, so
                    // play, pause and stop always act on the file shown in lblSoundFile.
                    if (_player != null)
                        _player.Close();

                    _player = null;
                    _player = new MP3Player();
                    _player.Open(openFileDialog1.FileName);

                    if (_mms != null)
                        _mms.AudioAttachments.Clear();
                    _audioFile = new FileAttachment(openFileDialog1.FileName);

                    lblSoundFile.Text = openFileDialog1.FileName;

                    // Resets the control icons to their stopped look, with only the play icon in
                    // blue.
                    pbSoundControlStop.Image = SettingsManager.GetImage("control_stop.png");
                    pbSoundControlPause.Image = SettingsManager.GetImage("control_pause.png");
                    pbSoundControlPlay.Image = SettingsManager.GetImage("control_play_blue.png");

                    btnAddSoundFile.Text = _localizationmanager.GetString("Mms_Form_btnAddSoundFile_Title2");
                    _audioInserted = true;
                }
            }

            #endregion
        }

        /// <summary>
        /// Evento sul closing del form.
        /// <param name="sender">Oggetto mittente.</param>
        /// <param name="e">Parametro contenente informazioni sull'evento.</param>
        void MmsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the worker runs, the close is cancelled and the shared manager status is set
            // to Busy. This stops the form from going away in the middle of a send.
            if (MmsBackgroundWorker.IsBusy)
            {
                MessageBox.Show(_localizationmanager.GetString("SytaNorManager_SendingInProgress_Status"),
                                _localizationmanager.GetString("label1_Text"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Busy;
                e.Cancel = true;
                return;
            }
           

            // The player is closed only when the close goes ahead, so a cancelled close keeps
            // the preview available.
            if (_player != null)
            {
                // Runs for every close that goes ahead: cancel, the system close box, or a form
                // close after a completed send.
                _player.Close();
                _player = null;
            }
        }

        /// <summary>
        /// Evento sul process command key.
        /// </summary>
        /// <param name="msg">Parametro messaggio.</param>
        /// <param name="keyData">Parametro keys.</param>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            // Handles only key-down messages, so key-up and character messages pass straight to
            // the base class.
            if (msg.Msg == (int)SytaNor.Framework.Utility.Misc.BrowserKeyDownHook.WM_KEYDOWN || 
                msg.Msg == (int)SytaNor.Framework.Utility.Misc.BrowserKeyDownHook.WM_SYSKEYDOWN)
            {
                // keyData includes modifiers, so only plain Enter and plain Escape match. For
                // example, Shift+Enter is Keys.Enter | Keys.Shift and falls through to the base
                // processing.
                switch (keyData)
                {
                    case Keys.Enter:
                        // Plain Enter starts a send from any control, including the multiline
                        // message box; it is ignored while the worker is busy.
                        if(!MmsBackgroundWorker.IsBusy)
                            btnSend_Click(btnSend, new EventArgs());
                        break;
                    case Keys.Escape:
                        // Escape goes through the same confirmation dialog as the cancel button.
                        if(!MmsBackgroundWorker.IsBusy)
                            btnCancel_Click(this, new EventArgs());
                        break;
                }
            }
            // The base call still runs after a match, and its return value is passed on unchanged.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Copies an existing MMS into the controls. It relies on _status having been set before
        /// Load, and it reads DeliveryTime.Value, so the message must carry a delivery time.
        /// </summary>
        private void FillDefaultData()
        {
            switch (_status)
            {
            case MessageStatus.FailedQueuing:
                // For a message that failed to queue, the queue button turns into an edit/update
                // button. btnEnqueue_Click then starts the Update task instead of Enqueue.
                btnEnqueue.Text = _localizationmanager.GetString("ModificaToolStrip_Text");
                btnEnqueue.Image = SettingsManager.GetImage("page_white_edit.png");
                break;
            default:
                btnEnqueue.Text = _localizationmanager.GetString("SMS_Form_bntEnqueue");
                break;
            }

            #region Controlli del form e messaggio


            //data e ora
            datePicker.Value = _mms.DeliveryTime.Value;
            // Both pickers get the full timestamp; datePicker shows only the date and timePicker
            // only the time. FillData later joins the two parts again.
            timePicker.Value = _mms.DeliveryTime.Value;


            //subject
            tbSubject.Text = _mms.Subject;


            //testo del messaggio 
            tbxMessage.Text = _mms.Message;

            //recipients
            sRecipients.Recipients.AddRange(_mms.Recipients);

            //attachment delle immagini
            if (_mms.ImageAttachments.Count > 0)
            {
                // Only the first image attachment is loaded; any further entries are dropped by
                // the Clear below.
                lblImageFile.Text = _mms.ImageAttachments[0].CompletePath;
                pbImage.Image = Image.FromFile(_mms.ImageAttachments[0].CompletePath);
                // The attachment object is kept in _imageFile and the collection is emptied.
                // FillData then adds it back, unless the user removes or replaces it first.
                _imageFile = _mms.ImageAttachments[0];
                btnAddImage.Text = _localizationmanager.GetString("Mms_Form_btnAddImage_Title2");
                _imageInserted = true;
                // Without this clear, FillData's empty-collection check would keep the old
                // attachment even after the user picked a different image.
                _mms.ImageAttachments.Clear();
            }
            else
            {
                btnAddImage.Text = _localizationmanager.GetString("Mms_Form_btnAddImage");
                lblImageFile.Text = _localizationmanager.GetString("Mms_Form_blImagine_NoFile");
                _imageInserted = false;
            }

            //attachment dei file audio
            if (_mms.AudioAttachments.Count > 0)
            {
                // The player is opened on the stored file so the preview controls work at once,
                // just as after choosing a file with the sound button.
                _player = new MP3Player();
                _player.Open(_mms.AudioAttachments[0].CompletePath);

                lblSoundFile.Text = _mms.AudioAttachments[0].CompletePath;
                _audioFile = _mms.AudioAttachments[0];

                pbSoundControlPlay.Image = SettingsManager.GetImage("control_play_blue.png");

                btnAddSoundFile.Text = _localizationmanager.GetString("Mms_Form_btnAddSoundFile_Title2");
                _audioInserted = true;
                // The same hand-over as for the image: the attachment stays only in _audioFile
                // until FillData runs.
                _mms.AudioAttachments.Clear();
            }
            else
            {
                _audioInserted = false;
                btnAddSoundFile.Text = _localizationmanager.GetString("Mms_Form_btnAddSoundFile");
                lblSoundFile.Text = _localizationmanager.GetString("Mms_Form_blSounfFile_NoFile");
            }

            #endregion
        }

        /// <summary>
        /// Riporta nell'MMS i dati inseriti nel form.
        /// </summary>
        private void FillData()
        {
            #region Controlli del form e messaggio

            //data e ora            
            _mms.DeliveryTime = datePicker.Value.Date.Add(timePicker.Value.TimeOfDay);

            //subject
            _mms.Subject = tbSubject.Text;
            // The subject is written both to the MMS and to its Sender object.
            _mms.Sender.Subject = tbSubject.Text;

            //lista dei recipients
            _mms.Recipients = sRecipients.Recipients;

            //testo del messaggio 
            _mms.Message = _recodeText.Recode(tbxMessage.Text)[0];

            //attachment del sound file
            if (_audioFile != null && _mms.AudioAttachments.Count == 0)
            {
                // The empty-collection check stops a second FillData call from adding the same
                // file twice. This happens when a failed attempt enables the form again and the
                // user clicks again.
                _mms.AudioAttachments.Add(_audioFile);
            }

            //attachment dell'immagine
            if (_imageFile != null && _mms.ImageAttachments.Count == 0)
            {
                _mms.ImageAttachments.Add(_imageFile);
            }

            #endregion
        }

        /// <summary>
        /// Runs on the worker thread through DoWork and returns true only when the queue call
        /// reports success. Its field checks mirror those in UpdateMessage and SendMessage but use
        /// an if/else chain with a single return.
        /// </summary>
        private bool EnqueueMessage()
        {
            bool result = false;
            Validation validation;
            Result resultado;

            // Checks run in a fixed order (recipients, subject, message text), and only the first
            // failure is reported. The checks read the controls directly, while IsValid below
            // checks the MMS filled by FillData.
            if (sRecipients.Recipients.Count == 0)
			{
                MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_SendMessage_Message1"),
                                 _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error,
                                 MessageBoxDefaultButton.Button1);
			}
            else if (string.IsNullOrEmpty(tbSubject.Text))
            {
                MessageBoxHelper.Show(this, _localizationmanager.GetString("Mms_Form_SendMessage_Message1"),
                               _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error,
                               MessageBoxDefaultButton.Button1);
            }
            else if (string.IsNullOrEmpty(tbxMessage.Text))
            {
                MessageBoxHelper.Show(this, _localizationmanager.GetString("Mms_Form_SendMessage_Message2"),
                               _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error,
                               MessageBoxDefaultButton.Button1);
            }
            else
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Validation runs on _mms, which FillData filled before the worker started. If
                // FillData were skipped, stale or empty data would be validated.
                validation = _mms.IsValid();
                if (validation.Validated)
                {
                    // ReportProgress only works because the designer sets WorkerReportsProgress;
                    // without it the call throws an InvalidOperationException. The two reports
                    // move the status-bar bar to half and then to full.
                    MmsBackgroundWorker.ReportProgress(50);
                    // An enqueued message is stored with the empty-Guid string as its code, while
                    // SendMessage assigns a new Guid for a message that is already queued.
                    _mms.MmsCode = Guid.Empty.ToString();
                    resultado = _manager.SendToQueue(_mms);

                    MmsBackgroundWorker.ReportProgress(100);

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;

                    // On failure, the manager's Description is shown as the error text, and the
                    // method still returns false.
                    if (resultado.JobDone == Result.SpeditionResultType.Successfully)
                    {
                        MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_EnqueusytaNor_Message1"),
                                        _localizationmanager.GetString("SendMessageTitle"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information,
                                        MessageBoxDefaultButton.Button1);

                        result = true;
                    }
                    else
                    {
                        MessageBoxHelper.Show(this, resultado.Description,
                                         _localizationmanager.GetString("SendMessageTitle"),
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Error,
                                         MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                    string stmp = string.Empty;
                    // Each validation error becomes one localized line. For example, two errors
                    // give "textA\ntextB\n", all shown in one warning box.
                    foreach (Error err in validation.ErrorCollection)
                    {
                        stmp += SettingsManager.GetErrorMessage(err.ErrorType.ToString(), _localizationmanager) + "\n";
                    }
                    MessageBoxHelper.Show(this, stmp,
                                     _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Warning,
                                     MessageBoxDefaultButton.Button1);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs on the worker for the Update task, which is only chosen when _status is
        /// FailedQueuing. It sends the filled MMS back to the queue store through
        /// UpdateQueuedMessage.
        /// </summary>
        private bool UpdateMessage()
        {
            bool result = false;
            Result res;
            Validation validation;

            //controlli
            #region Validi per tutti

            if (sRecipients.Recipients.Count == 0)
			{
                MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_SendMessage_Message1"),
                                 _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
                // Each failed field check returns false right away, so RunWorkerCompleted enables
                // the form again without any further call.
                return false;
			}

            if (string.IsNullOrEmpty(tbSubject.Text))
			{
				MessageBoxHelper.Show(this, _localizationmanager.GetString("Mms_Form_SendMessage_Message1"),
                                 _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);

                return false;
			}

            if (string.IsNullOrEmpty(tbxMessage.Text))
			{
				MessageBoxHelper.Show(this, _localizationmanager.GetString("Mms_Form_SendMessage_Message2"),
                                 _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
                return false;
			}

            #endregion

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Same validation and progress steps as EnqueueMessage, but the manager call updates
            // the queued entry instead of adding a new one.
            validation = _mms.IsValid();
            if (validation.Validated)
            {
                MmsBackgroundWorker.ReportProgress(50);
                res = _manager.UpdateQueuedMessage(_mms);
                MmsBackgroundWorker.ReportProgress(100);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;

                if (res.JobDone == Result.SpeditionResultType.Successfully)
                {
                    MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_UpdatsytaNor_Message1"),
                                    _localizationmanager.GetString("SendMessageTitle"),
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    result = true;
                }
                else
                {
                    MessageBoxHelper.Show(this, res.Description,
                                     _localizationmanager.GetString("SendMessageTitle"),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error);
                }
            }
            else
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                string stmp = string.Empty;
                foreach (Error err in validation.ErrorCollection)
                {
                    stmp += SettingsManager.GetErrorMessage(err.ErrorType.ToString(), _localizationmanager) + "\n";
                }
                MessageBoxHelper.Show(this, stmp,
                                 _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Warning);
            }

            return result;
        }

        /// <summary>
        /// Runs on the worker for the Send task. After the same field checks it sends directly when
        /// a connection is found, and otherwise queues the message.
        /// </summary>
        private bool SendMessage()
        {
            bool result = false;
            Result res;
            Validation validation;
            string msg;

            //controlli
            #region Validi per tutti

			if (sRecipients.Recipients.Count == 0)
			{
				MessageBoxHelper.Show(this, _localizationmanager.GetString("SMS_Form_SendMessage_Message1"),
                                 _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
                return false;
			}

            if (string.IsNullOrEmpty(tbSubject.Text))
			{
				MessageBoxHelper.Show(this, _localizationmanager.GetString("Mms_Form_SendMessage_Message1"),
                                 _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
            
                return false;
			}

            if (string.IsNullOrEmpty(tbxMessage.Text))
			{
				MessageBoxHelper.Show(this, _localizationmanager.GetString("Mms_Form_SendMessage_Message2"),
                                 _localizationmanager.GetString("IsCheckAccountValid_ErrorMEssageTitle"),
                                 MessageBoxButtons.OK,
                                 MessageBoxIcon.Error);
                return false;
			}


            #endregion

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // A message that is already queued gets a fresh Guid as its code before it is sent.
            if (_status == MessageStatus.Queued)
            {
                _mms.MmsCode = Guid.NewGuid().ToString();
            }

            validation = _mms.IsValid();
            if (validation.Validated)
            {
                res = null;
                msg = string.Empty;
                // The connection test picks the path: online it calls Send with the user account,
                // offline it calls SendToQueue. The success message is chosen to match the path
                // taken.
                if (Internet.Connected())
                {
                    MmsBackgroundWorker.ReportProgress(50);
                    res = _manager.Send(_mms, _userAccount);
                    msg = _localizationmanager.GetString("SendMessageResult");
                }
                else
                {
                    MmsBackgroundWorker.ReportProgress(50);
                    res = _manager.SendToQueue(_mms);
                    msg = _localizationmanager.GetString("SMS_Form_SendMessage_Message4");
                }

                MmsBackgroundWorker.ReportProgress(100);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                // res is always set by one of the two branches above, so the null set earlier is
                // never read here.
                if (res.JobDone == Result.SpeditionResultType.Successfully)
                {
                    MessageBoxHelper.Show(this, msg,
                                     _localizationmanager.GetString("SendMessageTitle"),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Information,
                                     MessageBoxDefaultButton.Button1);
                    result = true;
                }
                else
                {
                    MessageBoxHelper.Show(this, res.Description,
                                     _localizationmanager.GetString("SendMessageTitle"),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Error,
                                     MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                string stmp = string.Empty;
                foreach (Error err in validation.ErrorCollection)
                {
                    stmp += SettingsManager.GetErrorMessage(err.ErrorType.ToString(), _localizationmanager) + "\n";
                }
                // Unlike the other two methods, this box uses a fixed title string instead of a
                // localized one.
                MessageBoxHelper.Show(this, stmp, "Errore", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

            return result;
        }

        /// <summary>
        /// Evento da richimare.
        /// </summary>
        private void MmsBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The three click handlers set _currentTask right before RunWorkerAsync, so the task
            // read here is the one just chosen. The bool result goes to RunWorkerCompleted through
            // e.Result.
            switch (_currentTask)
            {
                case MMSBackgroundWorkerTasks.Enqueue:
                    e.Result = EnqueueMessage();
                    break;
                case MMSBackgroundWorkerTasks.Update:
                    e.Result = UpdateMessage();
                    break;
                case MMSBackgroundWorkerTasks.Send:
                    e.Result = SendMessage();
                    break;
            }
        }

        private void MmsBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Receives the 50 and 100 values reported by the three worker methods and shows them
            // on the bar.
            toolStripMMSProgressBar.Value = e.ProgressPercentage;
        }

        private void MmsBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The status text and progress bar are reset whatever the outcome, undoing what the
            // click handler showed.
            slCounter.Text = string.Empty;
            toolStripMMSProgressBar.Visible = false;

            // The && stops e.Result from being read when the worker threw an exception, because
            // reading Result after an error throws again. A false result takes the else branch and
            // enables the controls.
            if (e.Error == null && (bool)e.Result)
            {
                // On success the form reports OK, hides and disposes itself, and marks the shared
                // manager status Ready.
                this.DialogResult = DialogResult.OK;
                this.Hide();
                this.Dispose();
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Ready;
            }
            else
            {
                SetControls(true);
            }
        }


        /// <summary>
        /// Evento sul click del button sistem.
        /// <param name="sender">Oggetto mittente.</param>
        /// <param name="e">Parametro contenente informazioni sull'evento.</param> 
        void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel is blocked while the worker runs, matching the guard in FormClosing.
            if(MmsBackgroundWorker.IsBusy)
            {
                MessageBox.Show(_localizationmanager.GetString("SytaNorManager_SendingInProgress_Status"),
                                _localizationmanager.GetString("label1_Text"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }

			// The default button is No, so pressing Enter in the question does not discard the
			// message.
			if ( System.Windows.Forms.MessageBox.Show(_localizationmanager.GetString("Mms_Form_btnCancel_Click_Message1"),
                                        _localizationmanager.GetString("label1_Text"),
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				this.DialogResult = DialogResult.Cancel;
                // Close raises FormClosing, which closes the sound player.
                this.Close();
            }
        }

        /// <summary>
        /// Evento sul click del button sistem.
        /// <param name="sender">Oggetto mittente.</param>
        /// <param name="e">Parametro contenente informazioni sull'evento.</param>
        void btnEnqueue_Click(object sender, EventArgs e)
        {
            // The controls are disabled before the worker starts, so the message cannot be edited
            // while it is being processed. RunWorkerCompleted enables them again on failure.
            SetControls(false);
            toolStripMMSProgressBar.Visible = true;
            // FillData must run here on the UI thread, before RunWorkerAsync, because the worker
            // methods only validate and submit _mms.
            FillData();
            // For a message that failed to queue, the button updates the queued entry; otherwise
            // it adds a new entry to the queue.
            if (_status == MessageStatus.FailedQueuing)
            {
                slCounter.Text = _localizationmanager.GetString("Mms_Form_slCounter_Text3");
                _currentTask = MMSBackgroundWorkerTasks.Update;
                MmsBackgroundWorker.RunWorkerAsync();
            }
            else
            {
                slCounter.Text = _localizationmanager.GetString("Mms_Form_slCounter_Text2");
                _currentTask = MMSBackgroundWorkerTasks.Enqueue;
                MmsBackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Evento sul click del button sistem.
        /// <param name="sender">Oggetto mittente.</param>
        /// <param name="e">Parametro contenente informazioni sull'evento.</param>
        void btnSend_Click(object sender, EventArgs e)
        {
            // Same order as btnEnqueue_Click: disable the controls, show progress, copy the form
            // into _mms, then start the worker.
            SetControls(false);
            slCounter.Text = _localizationmanager.GetString("Mms_Form_slCounter_Text1");
            toolStripMMSProgressBar.Visible = true;
            FillData();
            _currentTask = MMSBackgroundWorkerTasks.Send;
            MmsBackgroundWorker.RunWorkerAsync();
        }
        
        /// <summary>
        /// Imposta l'enabling dei controls
        /// </summary>
        /// <param name="Enabled">Se è abilitato o meno</param>
        private void SetControls(bool Enabled)
        {
            // The wait cursor covers only the switching below, and the arrow returns at the end of
            // the method.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            #region setto enabled o meno
            if (!Enabled)
            {
                // Disabling also removes each button's image, so RestoreControls-style reloading
                // in the else branch must set the same images again.
                btnCancel.Image = null;
                btnCancel.Enabled = false;

                btnSend.Image = null;
                btnSend.Enabled = false;


                btnEnqueue.Image = null;
                btnEnqueue.Enabled = false;

                tbSubject.Enabled = false;
                tbxMessage.Enabled = false;
                datePicker.Enabled = false;
                timePicker.Enabled = false;

                btnAddImage.Image = null;
                btnAddImage.Enabled = false;
                btnAddSoundFile.Image = null;
                btnAddSoundFile.Enabled = false;
                btnSubject.Image = null;
                btnSubject.Enabled = false;

                gbSoundFile.Enabled = false;
                gbImage.Enabled = false;

                btnMessage.Image = null;
                btnMessage.Enabled = false;
                btnDeliveryDate.Image = null;
                btnDeliveryDate.Enabled = false;
                btnDeliveryTime.Image = null;
                btnDeliveryTime.Enabled = false;
            }
            else
            {
                btnSend.Enabled = true;
                btnSend.Image = SettingsManager.GetImage("mms.png");

                btnEnqueue.Enabled = true;
                
                // The queue button's image depends on _status, the same way FillDefaultData sets
                // it at load.
                switch (_status)
                {
                case MessageStatus.FailedQueuing:
                    btnEnqueue.Image = SettingsManager.GetImage("page_white_edit.png");
                    break;
                default:
                    btnEnqueue.Image = SettingsManager.GetImage("table_save.png");
                    break;
                }
                
                tbSubject.Enabled = true;
                tbxMessage.Enabled = true;
                
                btnCancel.Enabled = true;
                btnCancel.Image = SettingsManager.GetImage("delete.png");

                datePicker.Enabled = true;
                timePicker.Enabled = true;

                btnAddImage.Enabled = true;
                btnAddImage.Image = SettingsManager.GetImage("picture_add.png");
                btnAddSoundFile.Enabled = true;
                btnAddSoundFile.Image = SettingsManager.GetImage("sound_add.png");
                btnSubject.Enabled = true;
                btnSubject.Image = SettingsManager.GetImage("comment_add.png");

                gbSoundFile.Enabled = true;
                gbImage.Enabled = true;

                btnMessage.Enabled = true;
                btnMessage.Image = SettingsManager.GetImage("page_white_edit.png");
                btnDeliveryDate.Enabled = true;
                btnDeliveryDate.Image = SettingsManager.GetImage("calendar_view_week.png");
                btnDeliveryTime.Enabled = true;
                btnDeliveryTime.Image = SettingsManager.GetImage("clock.png");
            }

            // The recipients control is enabled or disabled together with the rest of the form.
            sRecipients.SetControls(Enabled);
            #endregion

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
        }

        /// <summary>
        /// Evento sul click del controllo pause del player audio.
        /// <param name="sender">Oggetto mittente.</param>
        /// <param name="e">Parametro contenente informazioni sull'evento.</param> 
        private void pbSoundControlPause_Click(object sender, EventArgs e)
        {
            // With no sound file, the click does nothing. _player is created and dropped together
            // with _audioFile in the add handler and in FillDefaultData.
            if (_audioFile == null)
                    return;

            // Pausing turns all three icons blue.
            pbSoundControlStop.Image = SettingsManager.GetImage("control_stop_blue.png");
            pbSoundControlPause.Image = SettingsManager.GetImage("control_pause_blue.png");
            pbSoundControlPlay.Image = SettingsManager.GetImage("control_play_blue.png");

            _player.Pause();
        }

        /// <summary>
        /// Evento sul click del controllo play del player audio.
        /// <param name="sender">Oggetto mittente.</param>
        /// <param name="e">Parametro contenente informazioni sull'evento.</param>
        private void pbSoundControlPlay_Click(object sender, EventArgs e)
        {
            if (_audioFile == null)
                return;

            // Playing turns stop and pause blue and shows play in its normal look.
            pbSoundControlStop.Image = SettingsManager.GetImage("control_stop_blue.png");
            pbSoundControlPause.Image = SettingsManager.GetImage("control_pause_blue.png");
            pbSoundControlPlay.Image = SettingsManager.GetImage("control_play.png");

            _player.Play();
        }

        /// <summary>
        /// Evento sul click del controllo stop del player audio.
        /// <param name="sender">Oggetto mittente.</param>
        /// <param name="e">Parametro contenente informazioni sull'evento.</param> 
        private void pbSoundControlStop_Click(object sender, EventArgs e)
        {
            if (_audioFile == null)
                    return;

            // Stopping restores the same icon state as right after a file is chosen: only play in
            // blue.
            pbSoundControlStop.Image = SettingsManager.GetImage("control_stop.png");
            pbSoundControlPause.Image = SettingsManager.GetImage("control_pause.png");
            pbSoundControlPlay.Image = SettingsManager.GetImage("control_play_blue.png");

            _player.Stop();
        }

        #endregion

        /// <summary>
        /// Disposes the designer container when disposing; the recipients control is disposed
        /// inside that same components check, and base.Dispose runs in every case.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
                    if (sRecipients != null)
                    {
                       sRecipients.Dispose();
                    }
				}
			}
			base.Dispose( disposing );
		}
	}
}
