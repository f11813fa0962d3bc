/*
 * Dialog that collects one new recipient, either a phone or fax number with optional names or a
 * full postal address for letters, and hands it back through SelectedRecipient. The constructor
 * localizes every caption and shows one of the two designer panels. OK or Enter runs
 * ValidateInput, builds a Recipient from the visible panel according to the MessageType and, when
 * a phonebook box is ticked, stores it through SytaNorManager after a contacts folder is chosen.
 * Cancel or Escape closes without building anything, and FormClosing disposes the three STextBox
 * fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using SytaNor.Framework.BusinessLogic;

namespace SytaNor.Clients.CommonForms
{
    public partial class NewRecipientForm : Form
    {
        /// <summary>
        /// This selects which panel is shown: Messages for number-based types, Delivery for postal
        /// letters.
        /// </summary>
        public enum NewRecipientType
        {
            Messages,
            Delivery
        }

        /// <summary>
        /// Built only by btnOk_Click after validation passes, so it keeps whatever the caller set
        /// through SelectedRecipient when the form is cancelled or a warning is shown;
        /// AddRecipientToOutlookContacts fills ContactsCode and UserCode on this same object.
        /// </summary>
        private Recipient _selectedRecipient;
        /// <summary>
        /// Decides which fields ValidateInput checks and which boxes btnOk_Click copies; it is not
        /// tied to the panel choice, so callers pass Delivery together with MessageType.Letter for
        /// the checked boxes to be the visible ones.
        /// </summary>
        private MessageType _type;

        /// <summary>
        /// Read by the caller after the dialog returns OK.
        /// </summary>
        public Recipient SelectedRecipient
        {
            get { return _selectedRecipient; }
            set { _selectedRecipient = value; }
        }

        /// <summary>
        /// Shared with the STextBox controls and the ChooseContactsFolder dialog, and used for
        /// every caption and warning text in this form.
        /// </summary>
        LocalizationManager _localizationManager; 

        /// <summary>
        /// The localization manager must be set before InitializeComponent, because the STextBox
        /// controls receive it in their constructors.
        /// </summary>
        public NewRecipientForm(Object outlookApplication, NewRecipientType recipientType, MessageType type, LocalizationManager Manager)
        {
            _localizationManager = Manager;
            InitializeComponent();
            

            // The OK caption reuses a resource key of the ChooseContactsFolder dialog.
            btnOk.Text = _localizationManager.GetString("ChooseContactsFolder_btnOK_Text");
            btnCancel.Text = _localizationManager.GetString("btnCancel_Text");

            chkAddInPhonebookMessages.Text = _localizationManager.GetString("chkAddInPhonebookMessages_Text");
            // Several captions on the two panels share one resource key, so a change to that text
            // affects both layouts.
            chkAddInPhonebookDelivery.Text = _localizationManager.GetString("chkAddInPhonebookMessages_Text");

            btnRecipient.Text = _localizationManager.GetString("NewRecipientForm_btnRecipient");
            groupBox1.Text = _localizationManager.GetString("NewRecipientForm_groupBox1_Text");


            btnEnterprissytaNors.Text = _localizationManager.GetString("btnEnterprissytaNors_Text");
            btnEnterpriseDelivery.Text = _localizationManager.GetString("btnEnterprissytaNors_Text");

            btnLastnameDelivery.Text = _localizationManager.GetString("btnLastnamsytaNors_Text");
            btnLastnamsytaNors.Text = _localizationManager.GetString("btnLastnamsytaNors_Text");


            btnFirstnamsytaNors.Text = _localizationManager.GetString("btnFirstnamsytaNors_Text");
            btnFirstnameDelivery.Text = _localizationManager.GetString("btnFirstnamsytaNors_Text");


            // The address captions use generic button keys, so these lines are the only record of
            // which text goes on which field.
            btnCountry.Text = _localizationManager.GetString("button8_Text");
            btnState.Text = _localizationManager.GetString("button7_Text");
            btnCity.Text = _localizationManager.GetString("button6_Text");
            btnCap.Text = _localizationManager.GetString("button5_Text");
            btnAddress.Text = _localizationManager.GetString("button4_Text");

            this.Text = _localizationManager.GetString("NewRecipientForm_Title");
            // Kept for btnOk_Click and ValidateInput; recipientType only affects the layout chosen
            // below.
            _type = type;
            // Both panels are hidden in the designer and placed at different spots. The chosen
            // panel is moved under the toolstrip, and the form height is fitted to it. Any other
            // value leaves both panels hidden.
            switch (recipientType)
            {
                case NewRecipientType.Messages:
                    panelMessages.Visible = true;
                    panelMessages.Location = new Point(5, 30);
                    // Example: with the designer panel height of 192 the form becomes 252 pixels
                    // tall; for Delivery, 304 gives 384, both replacing the 536-pixel client size
                    // that holds both panels.
                    this.Height = panelMessages.Height + 60;
                    break;
                case NewRecipientType.Delivery:
                    panelDelivery.Visible = true;
                    panelDelivery.Location = new Point(5, 30);
                    // The Delivery layout gets 20 more pixels than the Messages layout: 80 against
                    // 60 above the panel height.
                    this.Height = panelDelivery.Height + 80;
                    break;
                default:
                    break;
            }
        }

        private void NewRecipientForm_Load(object sender, EventArgs e)
        {
            // Runs on Load, after the constructor, so the icon and toolstrip images are read from
            // SettingsManager only when the form is about to show.
            this.Icon = SettingsManager.GetIcon(SettingsManager.GetConfiguration("Icon"));
            btnOk.Image = SettingsManager.GetImage("add.png");
            btnCancel.Image = SettingsManager.GetImage("cancel.png");
        }

        /// <summary>
        /// Either the recipient is completely saved and the form closes with OK, or a warning is
        /// shown and the form stays open with nothing built. Letters and the other message types
        /// show different warning texts.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // When a contact is already set, the click goes to SaveContact alone; validation,
            // recipient building and the dialog result below are all skipped.
            if (_contact != null)
            {
                SaveContact();
                return;
            }
            // Example: a Messages form whose number box holds only "+39" fails here, shows
            // NewRecipient_Error1 and leaves _selectedRecipient unchanged.
            if (!this.ValidateInput())
            {
                if (_type == MessageType.Letter)
                {
                    MessageBox.Show(_localizationManager.GetString("Letter_Error1"), _localizationManager.GetString("Letter_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(_localizationManager.GetString("NewRecipient_Error1"), _localizationManager.GetString("Letter_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return;
            }

            // The three name fields are first taken from the Messages panel. The Letter case below
            // overwrites them with the Delivery panel values, because only one panel is shown at a
            // time.
            _selectedRecipient = new Recipient("0");
            _selectedRecipient.FirstName = tbFirstnamsytaNors.Text;
            _selectedRecipient.LastName = tbLastnamsytaNors.Text;
            _selectedRecipient.CompanyName = tbCompanyMessages.Text;
            // Phone calls, answering machine, SMS and multimedia all store the number in
            // PhoneMobile. Only fax uses its own field.
            switch (_type)
            {
                // Fax and the number types read tbRecipient, which ValidateInput has checked for
                // these types; any other MessageType keeps just the three name fields.
                case MessageType.Fax:
                    _selectedRecipient.Fax = tbRecipient.Text;
                    break;
                case MessageType.Phonecall:
                case MessageType.AnsweringMachine:
                    _selectedRecipient.PhoneMobile = tbRecipient.Text;
                    break;
                case MessageType.SMS:
                case MessageType.Multimedia:
                    _selectedRecipient.PhoneMobile = tbRecipient.Text;
                    break;
                // Letter replaces the Messages-panel names and adds the address block, all eight
                // of which ValidateInput required to be non-empty.
                case MessageType.Letter:
                    _selectedRecipient.FirstName = tbFirstnameDelivery.Text;
                    _selectedRecipient.LastName = tbLastnameDelivery.Text;
                    _selectedRecipient.CompanyName = tbCompanyDelivery.Text;
                    _selectedRecipient.Address = tbAddress.Text;
                    _selectedRecipient.Zip = tbCap.Text; 
                    _selectedRecipient.City = tbCity.Text;
                    _selectedRecipient.State = tbState.Text;
                    _selectedRecipient.Country = tbCountry.Text;
                    break;
                default:
                    break;
            }
            // Only the checkbox on the visible panel can be ticked, so testing both covers either
            // layout.
            if (this.chkAddInPhonebookMessages.Checked || this.chkAddInPhonebookDelivery.Checked)
            {
                // Runs before the dialog result is set, so any folder dialog opened here appears
                // while this form is still open, and the recipient handed back carries the
                // ContactsCode and UserCode set there.
                this.AddRecipientToOutlookContacts(_selectedRecipient);
            }
            // Setting OK before Close is what lets a ShowDialog caller tell a built recipient from
            // a cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The user is asked to pick a folder only when there are extra contacts folders. If they
        /// cancel that dialog, ContactsCode keeps its previous value, and the recipient is inserted
        /// anyway.
        /// </summary>
        private void AddRecipientToOutlookContacts(Recipient recipient)
        {
            // The manager is created up front and used only for the final insert.
            SytaNorManager manager = new SytaNorManager();
            ChooseContactsFolder chooseContactsFolder = new ChooseContactsFolder(_localizationManager);
            // Example: with zero extra folders no message or dialog appears and ContactsCode
            // becomes "Contacts"; with one or more, the user is first warned and then asked to
            // pick.
            if (chooseContactsFolder.GetCountOfExtraContactsFolders() > 0)
            {
                MessageBox.Show(_localizationManager.GetString("NewRecipient_AddRecipient_Message"), _localizationManager.GetString("label1_Text"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (chooseContactsFolder.ShowDialog() == DialogResult.OK)
                {
                    recipient.ContactsCode = chooseContactsFolder.ContactsFolderID;
                }
                // The folder dialog is only created and shown in this branch. It is disposed here
                // once the user has chosen a folder or cancelled.
                chooseContactsFolder.Dispose();
            }
            else
            {
                // With no extra folders, the recipient goes to the default folder named
                // "Contacts".
                recipient.ContactsCode = "Contacts";
            }
            // Each save gets a new GUID, so saving the same person twice creates two separate
            // contacts entries.
            recipient.UserCode = Guid.NewGuid().ToString();
            manager.InsertRecipient(recipient);
        }

        /// <summary>
        /// Required is cleared on the three validating boxes before the form closes. Escape also
        /// goes through this method.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // tbRecipient, tbCap and tbState are the three boxes the designer marks Required; no
            // other box is touched.
            this.tbRecipient.Required = false;
            this.tbCap.Required = false;
            this.tbState.Required = false;
            // Close is called without setting DialogResult, so the caller sees a non-OK result and
            // SelectedRecipient is not rebuilt.
            this.Close();
        }

        private void NewRecipientForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form is disposed below even when a box refused its text, so the close goes on:
            // a refused close of a disposed dialog leaves its owner disabled under Mono.
            e.Cancel = false;
            // Nulling the three boxes after disposal makes this block run at most once, even if
            // this handler is entered again through the Close call below.
            if (this.tbRecipient != null && this.tbCap != null && this.tbState != null)
            {
                this.tbRecipient.Dispose();
                this.tbState.Dispose();
                this.tbCap.Dispose();
                this.tbRecipient = null;
                this.tbState = null;
                this.tbCap = null;
                this.Close();
            }
            // This goes through the Dispose(bool) override below, so the form's resources are
            // released while the closing event is still running.
            base.Dispose();
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            // These are WM_KEYDOWN and WM_SYSKEYDOWN. Checking for them makes Enter and Escape
            // fire only once per key press, not also on key-up.
            if (msg.Msg == 0x100 || msg.Msg == 0x0104)
            {
                // Enter and Escape call the click handlers directly, so they behave like the
                // toolstrip buttons: Enter validates and may show a warning, Escape clears
                // Required and closes.
                switch (keyData)
                {
                    case Keys.Enter:
                        btnOk_Click(this.btnOk, new EventArgs());
                        break;
                    case Keys.Escape:
                        btnCancel_Click(this.btnCancel, new EventArgs());
                        break;
                    default:
                        break;
                }
            }
            // The key is still passed to the base class after the handler runs, so default
            // command-key processing goes on as usual.
            return base.ProcessCmdKey(ref msg, keyData); 
        }

        /// <summary>
        /// For letters, every delivery field must be non-empty, and only emptiness is checked here.
        /// For other types, the number box must hold something other than just "+39" (compared
        /// case-insensitively), and then each non-label control in panelMessages must pass the
        /// form's own validation. It returns false on the first failure.
        /// </summary>
        private bool ValidateInput()
        {
            // This starts false, so the early return for an empty or "+39" number reports the
            // input as invalid.
            bool isValid = false;
            if (_type == MessageType.Letter)
            {
                isValid = true;
                if (string.IsNullOrEmpty(tbFirstnameDelivery.Text))
                {
                    isValid = false;
                }
                else if (string.IsNullOrEmpty(tbLastnameDelivery.Text))
                {
                    isValid = false;
                }
                else if (string.IsNullOrEmpty(tbCompanyDelivery.Text))
                {
                    isValid = false;
                }
                else if (string.IsNullOrEmpty(tbAddress.Text))
                {
                    isValid = false;
                }
                else if (string.IsNullOrEmpty(tbCap.Text))
                {
                    isValid = false;
                }
                else if (string.IsNullOrEmpty(tbCity.Text))
                {
                    isValid = false;
                }
                else if (string.IsNullOrEmpty(tbState.Text))
                {
                    isValid = false;
                }
                else if (string.IsNullOrEmpty(tbCountry.Text))
                {
                    isValid = false;
                }
                return isValid;
            }
            // Example: "" or "+39" returns false straight away; "+39 06" moves on to the
            // per-control check. The comparison is on the whole string, so " +39" with a leading
            // space also moves on.
            if (string.IsNullOrEmpty(tbRecipient.Text) || string.Compare(tbRecipient.Text, "+39", true) == 0)
            {
                return isValid;
            }
            // Form.Validate checks the control that last had focus, so each control gets focus
            // first. This way the validation runs on every one of them in turn, not just on the
            // current one.
            foreach (Control control in panelMessages.Controls)
            {
                // Only direct children of panelMessages are visited: tbRecipient, groupBox1 and
                // btnRecipient, none of which is a Label; the boxes inside groupBox1 are not
                // focused one by one.
                if (control.GetType() != typeof(Label))
                {
                    control.Focus();
                    if (!Validate())
                    {
                        return false;
                    }
                }
            }
            // Reached only after every visited control passed Validate.
            return true;
        }

#region Designer

        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> Clean up any resources being used. </summary>
        /// <param name="disposing">True if managed resources should be disposed; 
        /// otherwise, false. </param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and only
            // base.Dispose runs; FormClosing reaches this method through base.Dispose().
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> Required method for Designer support - do not modify the contents
        /// of this method with the code editor. </summary>
        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOk = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.chkAddInPhonebookMessages = new System.Windows.Forms.CheckBox();
            this.tbFirstnamsytaNors = new System.Windows.Forms.TextBox();
            this.tbLastnamsytaNors = new System.Windows.Forms.TextBox();
            this.btnFirstnamsytaNors = new System.Windows.Forms.Button();
            this.btnLastnamsytaNors = new System.Windows.Forms.Button();
            this.btnRecipient = new System.Windows.Forms.Button();
            this.panelMessages = new System.Windows.Forms.Panel();
            this.tbRecipient = new SytaNor.Clients.ExtendedControls.STextBox(_localizationManager);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbCompanyMessages = new System.Windows.Forms.TextBox();
            this.btnEnterprissytaNors = new System.Windows.Forms.Button();
            this.panelDelivery = new System.Windows.Forms.Panel();
            this.tbState = new SytaNor.Clients.ExtendedControls.STextBox(_localizationManager);
            this.tbCap = new SytaNor.Clients.ExtendedControls.STextBox(_localizationManager);
            this.chkAddInPhonebookDelivery = new System.Windows.Forms.CheckBox();
            this.tbLastnameDelivery = new System.Windows.Forms.TextBox();
            this.btnLastnameDelivery = new System.Windows.Forms.Button();
            this.btnFirstnameDelivery = new System.Windows.Forms.Button();
            this.tbFirstnameDelivery = new System.Windows.Forms.TextBox();
            this.tbCountry = new System.Windows.Forms.TextBox();
            this.btnCountry = new System.Windows.Forms.Button();
            this.btnState = new System.Windows.Forms.Button();
            this.tbCity = new System.Windows.Forms.TextBox();
            this.btnCity = new System.Windows.Forms.Button();
            this.btnCap = new System.Windows.Forms.Button();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.btnAddress = new System.Windows.Forms.Button();
            this.tbCompanyDelivery = new System.Windows.Forms.TextBox();
            this.btnEnterpriseDelivery = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            this.panelMessages.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelDelivery.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOk,
            this.btnCancel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(391, 25);
            this.toolStrip1.TabIndex = 40;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnOk
            // 
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(26, 22);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(52, 22);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkAddInPhonebookMessages
            // 
            this.chkAddInPhonebookMessages.AutoSize = true;
            this.chkAddInPhonebookMessages.Location = new System.Drawing.Point(145, 117);
            this.chkAddInPhonebookMessages.Name = "chkAddInPhonebookMessages";
            this.chkAddInPhonebookMessages.Size = new System.Drawing.Size(210, 17);
            this.chkAddInPhonebookMessages.TabIndex = 5;
            this.chkAddInPhonebookMessages.UseVisualStyleBackColor = true;
            // 
            // tbFirstnamsytaNors
            // 
            this.tbFirstnamsytaNors.Location = new System.Drawing.Point(145, 23);
            this.tbFirstnamsytaNors.Name = "tbFirstnamsytaNors";
            this.tbFirstnamsytaNors.Size = new System.Drawing.Size(218, 20);
            this.tbFirstnamsytaNors.TabIndex = 2;
            // 
            // tbLastnamsytaNors
            // 
            this.tbLastnamsytaNors.Location = new System.Drawing.Point(145, 49);
            this.tbLastnamsytaNors.Name = "tbLastnamsytaNors";
            this.tbLastnamsytaNors.Size = new System.Drawing.Size(218, 20);
            this.tbLastnamsytaNors.TabIndex = 3;
            // 
            // btnFirstnamsytaNors
            // 
            this.btnFirstnamsytaNors.CausesValidation = false;
            this.btnFirstnamsytaNors.FlatAppearance.BorderSize = 0;
            this.btnFirstnamsytaNors.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnFirstnamsytaNors.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFirstnamsytaNors.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFirstnamsytaNors.Location = new System.Drawing.Point(8, 19);
            this.btnFirstnamsytaNors.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnFirstnamsytaNors.Name = "btnFirstnamsytaNors";
            this.btnFirstnamsytaNors.Size = new System.Drawing.Size(121, 24);
            this.btnFirstnamsytaNors.TabIndex = 43;
            this.btnFirstnamsytaNors.TabStop = false;
            this.btnFirstnamsytaNors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFirstnamsytaNors.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFirstnamsytaNors.UseVisualStyleBackColor = true;
            // 
            // btnLastnamsytaNors
            // 
            this.btnLastnamsytaNors.CausesValidation = false;
            this.btnLastnamsytaNors.FlatAppearance.BorderSize = 0;
            this.btnLastnamsytaNors.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnLastnamsytaNors.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLastnamsytaNors.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLastnamsytaNors.Location = new System.Drawing.Point(8, 45);
            this.btnLastnamsytaNors.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnLastnamsytaNors.Name = "btnLastnamsytaNors";
            this.btnLastnamsytaNors.Size = new System.Drawing.Size(121, 24);
            this.btnLastnamsytaNors.TabIndex = 44;
            this.btnLastnamsytaNors.TabStop = false;
            this.btnLastnamsytaNors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLastnamsytaNors.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLastnamsytaNors.UseVisualStyleBackColor = true;
            // 
            // btnRecipient
            // 
            this.btnRecipient.CausesValidation = false;
            this.btnRecipient.FlatAppearance.BorderSize = 0;
            this.btnRecipient.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnRecipient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecipient.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecipient.Location = new System.Drawing.Point(8, 12);
            this.btnRecipient.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnRecipient.Name = "btnRecipient";
            this.btnRecipient.Size = new System.Drawing.Size(121, 24);
            this.btnRecipient.TabIndex = 41;
            this.btnRecipient.TabStop = false;
            this.btnRecipient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecipient.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRecipient.UseVisualStyleBackColor = true;
            // 
            // panelMessages
            // 
            this.panelMessages.Controls.Add(this.tbRecipient);
            this.panelMessages.Controls.Add(this.groupBox1);
            this.panelMessages.Controls.Add(this.btnRecipient);
            this.panelMessages.Location = new System.Drawing.Point(5, 30);
            this.panelMessages.Name = "panelMessages";
            this.panelMessages.Size = new System.Drawing.Size(383, 192);
            this.panelMessages.TabIndex = 60;
            this.panelMessages.Visible = false;
            // 
            // tbRecipient
            // 
            this.tbRecipient.Location = new System.Drawing.Point(146, 16);
            this.tbRecipient.Name = "tbRecipient";
            this.tbRecipient.Required = true;
            this.tbRecipient.Size = new System.Drawing.Size(217, 20);
            this.tbRecipient.TabIndex = 1;
            this.tbRecipient.ValidationType = SytaNor.Clients.ExtendedControls.STextBox.ValidationTypes.RequiredNotEmptyNotWS;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbCompanyMessages);
            this.groupBox1.Controls.Add(this.chkAddInPhonebookMessages);
            this.groupBox1.Controls.Add(this.btnEnterprissytaNors);
            this.groupBox1.Controls.Add(this.tbFirstnamsytaNors);
            this.groupBox1.Controls.Add(this.tbLastnamsytaNors);
            this.groupBox1.Controls.Add(this.btnFirstnamsytaNors);
            this.groupBox1.Controls.Add(this.btnLastnamsytaNors);
            this.groupBox1.Location = new System.Drawing.Point(1, 42);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(380, 140);
            this.groupBox1.TabIndex = 63;
            this.groupBox1.TabStop = false;
            // 
            // tbCompanyMessages
            // 
            this.tbCompanyMessages.Location = new System.Drawing.Point(145, 75);
            this.tbCompanyMessages.Name = "tbCompanyMessages";
            this.tbCompanyMessages.Size = new System.Drawing.Size(218, 20);
            this.tbCompanyMessages.TabIndex = 4;
            // 
            // btnEnterprissytaNors
            // 
            this.btnEnterprissytaNors.CausesValidation = false;
            this.btnEnterprissytaNors.FlatAppearance.BorderSize = 0;
            this.btnEnterprissytaNors.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnEnterprissytaNors.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnterprissytaNors.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEnterprissytaNors.Location = new System.Drawing.Point(8, 75);
            this.btnEnterprissytaNors.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnEnterprissytaNors.Name = "btnEnterprissytaNors";
            this.btnEnterprissytaNors.Size = new System.Drawing.Size(121, 24);
            this.btnEnterprissytaNors.TabIndex = 61;
            this.btnEnterprissytaNors.TabStop = false;
            this.btnEnterprissytaNors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEnterprissytaNors.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEnterprissytaNors.UseVisualStyleBackColor = true;
            // 
            // panelDelivery
            // 
            this.panelDelivery.Controls.Add(this.tbState);
            this.panelDelivery.Controls.Add(this.tbCap);
            this.panelDelivery.Controls.Add(this.chkAddInPhonebookDelivery);
            this.panelDelivery.Controls.Add(this.tbLastnameDelivery);
            this.panelDelivery.Controls.Add(this.btnLastnameDelivery);
            this.panelDelivery.Controls.Add(this.btnFirstnameDelivery);
            this.panelDelivery.Controls.Add(this.tbFirstnameDelivery);
            this.panelDelivery.Controls.Add(this.tbCountry);
            this.panelDelivery.Controls.Add(this.btnCountry);
            this.panelDelivery.Controls.Add(this.btnState);
            this.panelDelivery.Controls.Add(this.tbCity);
            this.panelDelivery.Controls.Add(this.btnCity);
            this.panelDelivery.Controls.Add(this.btnCap);
            this.panelDelivery.Controls.Add(this.tbAddress);
            this.panelDelivery.Controls.Add(this.btnAddress);
            this.panelDelivery.Controls.Add(this.tbCompanyDelivery);
            this.panelDelivery.Controls.Add(this.btnEnterpriseDelivery);
            this.panelDelivery.Location = new System.Drawing.Point(5, 228);
            this.panelDelivery.Name = "panelDelivery";
            this.panelDelivery.Size = new System.Drawing.Size(383, 304);
            this.panelDelivery.TabIndex = 61;
            this.panelDelivery.Visible = false;
            // 
            // tbState
            // 
            this.tbState.Location = new System.Drawing.Point(145, 196);
            this.tbState.Name = "tbState";
            this.tbState.Required = true;
            this.tbState.Size = new System.Drawing.Size(217, 20);
            this.tbState.TabIndex = 11;
            this.tbState.ValidationType = SytaNor.Clients.ExtendedControls.STextBox.ValidationTypes.Provincia;
            // 
            // tbCap
            // 
            this.tbCap.Location = new System.Drawing.Point(146, 136);
            this.tbCap.Name = "tbCap";
            this.tbCap.Required = true;
            this.tbCap.Size = new System.Drawing.Size(217, 20);
            this.tbCap.TabIndex = 9;
            this.tbCap.ValidationType = SytaNor.Clients.ExtendedControls.STextBox.ValidationTypes.Cap;
            // 
            // chkAddInPhonebookDelivery
            // 
            this.chkAddInPhonebookDelivery.AutoSize = true;
            this.chkAddInPhonebookDelivery.Location = new System.Drawing.Point(145, 267);
            this.chkAddInPhonebookDelivery.Name = "chkAddInPhonebookDelivery";
            this.chkAddInPhonebookDelivery.Size = new System.Drawing.Size(210, 17);
            this.chkAddInPhonebookDelivery.TabIndex = 13;
            this.chkAddInPhonebookDelivery.UseVisualStyleBackColor = true;
            // 
            // tbLastnameDelivery
            // 
            this.tbLastnameDelivery.Location = new System.Drawing.Point(145, 46);
            this.tbLastnameDelivery.Name = "tbLastnameDelivery";
            this.tbLastnameDelivery.Size = new System.Drawing.Size(218, 20);
            this.tbLastnameDelivery.TabIndex = 6;
            // 
            // btnLastnameDelivery
            // 
            this.btnLastnameDelivery.CausesValidation = false;
            this.btnLastnameDelivery.FlatAppearance.BorderSize = 0;
            this.btnLastnameDelivery.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnLastnameDelivery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLastnameDelivery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLastnameDelivery.Location = new System.Drawing.Point(8, 42);
            this.btnLastnameDelivery.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnLastnameDelivery.Name = "btnLastnameDelivery";
            this.btnLastnameDelivery.Size = new System.Drawing.Size(121, 24);
            this.btnLastnameDelivery.TabIndex = 74;
            this.btnLastnameDelivery.TabStop = false;
            this.btnLastnameDelivery.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLastnameDelivery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLastnameDelivery.UseVisualStyleBackColor = true;
            // 
            // btnFirstnameDelivery
            // 
            this.btnFirstnameDelivery.CausesValidation = false;
            this.btnFirstnameDelivery.FlatAppearance.BorderSize = 0;
            this.btnFirstnameDelivery.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnFirstnameDelivery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFirstnameDelivery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFirstnameDelivery.Location = new System.Drawing.Point(8, 12);
            this.btnFirstnameDelivery.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnFirstnameDelivery.Name = "btnFirstnameDelivery";
            this.btnFirstnameDelivery.Size = new System.Drawing.Size(121, 24);
            this.btnFirstnameDelivery.TabIndex = 73;
            this.btnFirstnameDelivery.TabStop = false;
            this.btnFirstnameDelivery.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFirstnameDelivery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFirstnameDelivery.UseVisualStyleBackColor = true;
            // 
            // tbFirstnameDelivery
            // 
            this.tbFirstnameDelivery.Location = new System.Drawing.Point(145, 16);
            this.tbFirstnameDelivery.Name = "tbFirstnameDelivery";
            this.tbFirstnameDelivery.Size = new System.Drawing.Size(218, 20);
            this.tbFirstnameDelivery.TabIndex = 5;
            // 
            // tbCountry
            // 
            this.tbCountry.Location = new System.Drawing.Point(145, 226);
            this.tbCountry.Name = "tbCountry";
            this.tbCountry.Size = new System.Drawing.Size(218, 20);
            this.tbCountry.TabIndex = 12;
            // 
            // btnCountry
            // 
            this.btnCountry.CausesValidation = false;
            this.btnCountry.FlatAppearance.BorderSize = 0;
            this.btnCountry.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnCountry.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCountry.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCountry.Location = new System.Drawing.Point(8, 222);
            this.btnCountry.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnCountry.Name = "btnCountry";
            this.btnCountry.Size = new System.Drawing.Size(121, 24);
            this.btnCountry.TabIndex = 69;
            this.btnCountry.TabStop = false;
            this.btnCountry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCountry.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCountry.UseVisualStyleBackColor = true;
            // 
            // btnState
            // 
            this.btnState.CausesValidation = false;
            this.btnState.FlatAppearance.BorderSize = 0;
            this.btnState.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnState.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnState.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnState.Location = new System.Drawing.Point(8, 192);
            this.btnState.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnState.Name = "btnState";
            this.btnState.Size = new System.Drawing.Size(121, 24);
            this.btnState.TabIndex = 67;
            this.btnState.TabStop = false;
            this.btnState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnState.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnState.UseVisualStyleBackColor = true;
            // 
            // tbCity
            // 
            this.tbCity.Location = new System.Drawing.Point(145, 166);
            this.tbCity.Name = "tbCity";
            this.tbCity.Size = new System.Drawing.Size(218, 20);
            this.tbCity.TabIndex = 10;
            // 
            // btnCity
            // 
            this.btnCity.CausesValidation = false;
            this.btnCity.FlatAppearance.BorderSize = 0;
            this.btnCity.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnCity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCity.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCity.Location = new System.Drawing.Point(8, 162);
            this.btnCity.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnCity.Name = "btnCity";
            this.btnCity.Size = new System.Drawing.Size(121, 24);
            this.btnCity.TabIndex = 65;
            this.btnCity.TabStop = false;
            this.btnCity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCity.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCity.UseVisualStyleBackColor = true;
            // 
            // btnCap
            // 
            this.btnCap.CausesValidation = false;
            this.btnCap.FlatAppearance.BorderSize = 0;
            this.btnCap.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnCap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCap.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCap.Location = new System.Drawing.Point(8, 132);
            this.btnCap.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnCap.Name = "btnCap";
            this.btnCap.Size = new System.Drawing.Size(121, 24);
            this.btnCap.TabIndex = 63;
            this.btnCap.TabStop = false;
            this.btnCap.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCap.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCap.UseVisualStyleBackColor = true;
            // 
            // tbAddress
            // 
            this.tbAddress.Location = new System.Drawing.Point(145, 106);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(218, 20);
            this.tbAddress.TabIndex = 8;
            // 
            // btnAddress
            // 
            this.btnAddress.CausesValidation = false;
            this.btnAddress.FlatAppearance.BorderSize = 0;
            this.btnAddress.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnAddress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddress.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddress.Location = new System.Drawing.Point(8, 102);
            this.btnAddress.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnAddress.Name = "btnAddress";
            this.btnAddress.Size = new System.Drawing.Size(121, 24);
            this.btnAddress.TabIndex = 61;
            this.btnAddress.TabStop = false;
            this.btnAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddress.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddress.UseVisualStyleBackColor = true;
            // 
            // tbCompanyDelivery
            // 
            this.tbCompanyDelivery.Location = new System.Drawing.Point(145, 76);
            this.tbCompanyDelivery.Name = "tbCompanyDelivery";
            this.tbCompanyDelivery.Size = new System.Drawing.Size(218, 20);
            this.tbCompanyDelivery.TabIndex = 7;
            // 
            // btnEnterpriseDelivery
            // 
            this.btnEnterpriseDelivery.CausesValidation = false;
            this.btnEnterpriseDelivery.FlatAppearance.BorderSize = 0;
            this.btnEnterpriseDelivery.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnEnterpriseDelivery.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnterpriseDelivery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEnterpriseDelivery.Location = new System.Drawing.Point(8, 72);
            this.btnEnterpriseDelivery.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnEnterpriseDelivery.Name = "btnEnterpriseDelivery";
            this.btnEnterpriseDelivery.Size = new System.Drawing.Size(121, 24);
            this.btnEnterpriseDelivery.TabIndex = 59;
            this.btnEnterpriseDelivery.TabStop = false;
            this.btnEnterpriseDelivery.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEnterpriseDelivery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEnterpriseDelivery.UseVisualStyleBackColor = true;
            // 
            // NewRecipientForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(391, 536);
            this.Controls.Add(this.panelDelivery);
            this.Controls.Add(this.panelMessages);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewRecipientForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NewRecipientForm_FormClosing);
            this.Load += new System.EventHandler(this.NewRecipientForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelMessages.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelDelivery.ResumeLayout(false);
            this.panelDelivery.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnOk;
        private System.Windows.Forms.ToolStripButton btnCancel;
        /// <summary>
        /// The fields from here are split between the two panels: the names with Messages or
        /// sytaNors belong to panelMessages and groupBox1, the names with Delivery and the address
        /// boxes to panelDelivery.
        /// </summary>
        private System.Windows.Forms.CheckBox chkAddInPhonebookMessages;
        private System.Windows.Forms.TextBox tbFirstnamsytaNors;
        private System.Windows.Forms.TextBox tbLastnamsytaNors;
        private System.Windows.Forms.Button btnFirstnamsytaNors;
        private System.Windows.Forms.Button btnLastnamsytaNors;
        private System.Windows.Forms.Button btnRecipient;
        private System.Windows.Forms.Panel panelMessages;
        private System.Windows.Forms.Panel panelDelivery;
        private System.Windows.Forms.TextBox tbLastnameDelivery;
        private System.Windows.Forms.Button btnLastnameDelivery;
        private System.Windows.Forms.Button btnFirstnameDelivery;
        private System.Windows.Forms.TextBox tbFirstnameDelivery;
        private System.Windows.Forms.TextBox tbCountry;
        private System.Windows.Forms.Button btnCountry;
        private System.Windows.Forms.Button btnState;
        private System.Windows.Forms.TextBox tbCity;
        private System.Windows.Forms.Button btnCity;
        private System.Windows.Forms.Button btnCap;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.Button btnAddress;
        private System.Windows.Forms.TextBox tbCompanyDelivery;
        private System.Windows.Forms.Button btnEnterpriseDelivery;
        private System.Windows.Forms.CheckBox chkAddInPhonebookDelivery;
        private System.Windows.Forms.TextBox tbCompanyMessages;
        private System.Windows.Forms.Button btnEnterprissytaNors;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// The only STextBox fields; they are created with the localization manager, carry Required
        /// and a ValidationType, and are the ones FormClosing disposes and sets to null.
        /// </summary>
        private SytaNor.Clients.ExtendedControls.STextBox tbRecipient;
        private SytaNor.Clients.ExtendedControls.STextBox tbCap;
        private SytaNor.Clients.ExtendedControls.STextBox tbState;
        #endregion

    }
}
