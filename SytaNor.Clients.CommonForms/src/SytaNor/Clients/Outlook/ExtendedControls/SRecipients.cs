/*
 * A user control that gathers the recipients of an outgoing message and lists them in a read-only
 * grid bound to a RecipientCollection. On Load it localizes its texts, creates the collection,
 * builds grid columns that depend on RecipientMessageType and only then binds the grid, so the
 * message type must be set before the control loads. Recipients come in three ways, each started
 * by a button or a context-menu item: typed into NewRecipientForm, picked in ContactForm, or
 * loaded as a whole contacts folder through ChooseContactsFolder and SytaNorManager. For some
 * message types each recipient is cut down to a single destination number kept in PhoneMobile.
 * Removing and clearing work on the same bound collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Text;
using System.Windows.Forms;

using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.Utility;
using SytaNor.Clients.CommonForms;

namespace SytaNor.Clients.Outlook.ExtendedControls
{
    public partial class SRecipients : UserControl
    {


        #region Variables

        /// <summary>
        /// Held untyped and only passed on to the recipient dialogs. It is set by the constructor
        /// that takes it or by the property, and is null otherwise.
        /// </summary>
        private object _outlookApplication;
        /// <summary>
        /// Bound to the grid as its DataSource. It is created in the Load handler, so it is null
        /// before Load and again after Dispose.
        /// </summary>
        private RecipientCollection _recipients;
        /// <summary>
        /// Read once in Load to choose the columns and again on every add to choose the dialog and
        /// the number handling. Changing it after Load changes how recipients are added but leaves
        /// the columns as they were.
        /// </summary>
        private MessageType _recipientMsgType;
        /// <summary>
        /// Supplies every visible text and is handed on to each dialog the control opens.
        /// </summary>
        private LocalizationManager _localizationManager;

        #endregion


        #region Proprietà

        public object OutlookApplication
        {
            get
            {
                return _outlookApplication;
            }
            set
            {
                _outlookApplication = value;
            }
        }

        public MessageType RecipientMessageType
        {
            get { return _recipientMsgType; }
            set { _recipientMsgType = value; }
        }

        /// <summary>
        /// Read-only property: callers can change the contents but cannot replace the list. It
        /// returns null until the control has loaded.
        /// </summary>
        public RecipientCollection Recipients
        {
            get { return _recipients; }
        }

        #endregion


        #region Costruttori

        /// <summary>
        /// Creates its own LocalizationManager. The Outlook application and the message type stay
        /// unset until the properties are assigned.
        /// </summary>
        public SRecipients()
        {
            _localizationManager = new LocalizationManager();
            InitializeComponent();
        }

        /// <summary>
        /// Shares the caller's LocalizationManager, so the caller and this control use the same
        /// string source.
        /// </summary>
        public SRecipients(LocalizationManager Manager)
        {
            _localizationManager = Manager;
            InitializeComponent();
        }

        /// <summary>
        /// The only constructor that fixes a message type (Mail). Mail has no case in
        /// CreateRecipientsColumns, so a Mail control shows only the name column.
        /// </summary>
        public SRecipients(object outlookApplication)
        {
            _localizationManager = new LocalizationManager();
            InitializeComponent();
            _outlookApplication = outlookApplication;
            _recipientMsgType = MessageType.Mail;
        }

        #endregion



        #region Events

        /// <summary>
        /// Runs when the control is first shown. The steps run in order: localized texts, then the
        /// collection, then the columns, then the binding.
        /// </summary>
        private void SRecipients_Load(object sender, EventArgs e)
        {
            //Localize controls
            btnContacts.Text = _localizationManager.GetString("btnContacts_Text");
            svuotaIDestinatariToolStripMenuItem.Text =
                _localizationManager.GetString("svuotaIDestinatariToolStripMenuItem_Text");
            aggiungiDestinatariDaRubricaToolStripMenuItem.Text =
                _localizationManager.GetString("aggiungiDestinatariDaRubricaToolStripMenuItem_Text");
            aggiungiUnDestinatarioToolStripMenuItem.Text =
                _localizationManager.GetString("aggiungiUnDestinatarioToolStripMenuItem_Text");
            rimuoviToolStripMenuItem.Text = _localizationManager.GetString("rimuoviToolStripMenuItem_Text");
            btnAddRecipient.Text = _localizationManager.GetString("btnAddRecipient_Text");
            btnRecipients.Text = _localizationManager.GetString("btnRecipients_Text");
            
            //Istanzio le classi
            _recipients = new RecipientCollection();
            // Columns are built before DataSource is assigned. CreateRecipientsColumns turns
            // AutoGenerateColumns off, so binding does not add one column per Recipient property.
            CreateRecipientsColumns();
         
            //Imposto il data source
            gwRecipient.DataSource = _recipients;

        }

        /// <summary>
        /// Switches the three buttons and the grid together. Button images are loaded only when
        /// enabling and set to null when disabling, so disabled buttons show text only. The
        /// context-menu items are not touched here; the menu can open only from a click on the
        /// grid, and a disabled grid receives no clicks.
        /// </summary>
        public void SetControls(bool Enabled)
        {
            if (Enabled)
            {
                this.btnAddRecipient.Enabled = true;
                this.btnAddRecipient.Image = SettingsManager.GetImage("user_add.png");
                this.btnRecipients.Enabled = true;
                this.btnRecipients.Image = SettingsManager.GetImage("group.png");
                this.btnContacts.Enabled = true;
                this.btnContacts.Image = SettingsManager.GetImage("vcard.png");
                this.gwRecipient.Enabled = true;
            }
            else
            {
                this.btnAddRecipient.Image = null;
                this.btnAddRecipient.Enabled = false;
                this.btnRecipients.Image = null;
                this.btnRecipients.Enabled = false;
                this.btnContacts.Image = null;
                this.btnContacts.Enabled = false;
                this.gwRecipient.Enabled = false;
            }

        }

        /// <summary>
        /// Opens the context menu only for a right-click that falls strictly inside a selected row.
        /// For example, with a selected row at X=0, Width=572, Y=22, Height=22, a click at (100,30)
        /// opens the menu and a click at (100,50) does not. Points exactly on a row edge are
        /// excluded.
        /// </summary>
        private void gwRecipient_MouseClick(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Right) && (gwRecipient.SelectedRows.Count > 0))
            {
                for (int i = 0; i < gwRecipient.SelectedRows.Count; i++)
                {
                    Rectangle r = gwRecipient.GetRowDisplayRectangle(gwRecipient.SelectedRows[i].Index, false);
                    if ((e.X > r.X && e.X < r.X + r.Width) && (e.Y > r.Y && e.Y < r.Y + r.Height))
                    {
                        cmsContacts.Show(this.gwRecipient, e.Location);
                    }
                }
            }
        }

        /// <summary>
        /// The buttons and the matching context-menu items call the same add methods, so both
        /// routes behave the same way.
        /// </summary>
        private void btnAddRecipient_Click(object sender, EventArgs e)
        {
            AddNewRecipient();
        }

        private void btnRecipients_Click(object sender, EventArgs e)
        {
            AddExistingRecipient();
        }

        private void btnContacts_Click(object sender, EventArgs e)
        {
            AddContactsFolder();
        }

        private void rimuoviToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveContactsFromRecipients();
        }

        private void aggiungiUnDestinatarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddNewRecipient();
        }

        private void aggiungiDestinatariDaRubricaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddExistingRecipient();
        }

        /// <summary>
        /// Does nothing, and shows no prompt, when the list is already empty. Otherwise the list is
        /// emptied only after the user confirms with Yes.
        /// </summary>
        private void svuotaIDestinatariToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_recipients.Count > 0)
            {
                if (MessageBox.Show(_localizationManager.GetString("Srecipients_Message1"), _localizationManager.GetString("label1_Text"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    _recipients.Clear();
                }
            }
        }

        /// <summary>
        /// Unlike SetControls, also sets the context-menu item images. SetControls(false) later
        /// clears only the button images, so the menu icons remain.
        /// </summary>
        public void ShowImages()
        {
            btnAddRecipient.Image = SettingsManager.GetImage("user_add.png");
            btnRecipients.Image = SettingsManager.GetImage("group.png");
            btnContacts.Image = SettingsManager.GetImage("vcard.png");
            aggiungiDestinatariDaRubricaToolStripMenuItem.Image = SettingsManager.GetImage("vcard.png");
            aggiungiUnDestinatarioToolStripMenuItem.Image = SettingsManager.GetImage("user_add.png");
            rimuoviToolStripMenuItem.Image = SettingsManager.GetImage("bin.png");
            svuotaIDestinatariToolStripMenuItem.Image = SettingsManager.GetImage("group_delete.png");

        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the columns in a fixed order: a hidden UserCode column, then CompleteName, then
        /// the columns for the message type. For Fax the result is UserCode (hidden), CompleteName,
        /// Fax. For Original, no type-specific column is added.
        /// </summary>
        private void CreateRecipientsColumns()
        {
            // This must be false before DataSource is assigned in Load, or the grid would generate
            // its own columns from the Recipient properties.
            gwRecipient.AutoGenerateColumns = false;

            // User Code
            DataGridViewColumn columnUserCode = new DataGridViewTextBoxColumn();
            columnUserCode.DataPropertyName = "UserCode";
            columnUserCode.Name = "userCodeDataGridViewTextBoxColumn";
            // This column is hidden.
            columnUserCode.Visible = false;
            gwRecipient.Columns.Add(columnUserCode);


            // Complete Name
            DataGridViewColumn columnCompleteName = new DataGridViewTextBoxColumn();
            columnCompleteName.DataPropertyName = "CompleteName";
            columnCompleteName.Name = _localizationManager.GetString("CreateRecipientsColumns_CompleteName"); 
            columnCompleteName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            gwRecipient.Columns.Add(columnCompleteName);

            // Message types without a case here, such as Mail, get no type-specific column.
            switch (_recipientMsgType)
            {
                case MessageType.Fax:
                    
                    // Fax
                    DataGridViewColumn columnFaxNumber = new DataGridViewTextBoxColumn();
                    columnFaxNumber.DataPropertyName = "Fax";
                    columnFaxNumber.Name = _localizationManager.GetString("CreateRecipientsColumns_columnFaxNumber"); 
                    columnFaxNumber.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwRecipient.Columns.Add(columnFaxNumber);
                    
                    break;

                case MessageType.Letter:
                    // Address
                    DataGridViewColumn columnAddress = new DataGridViewTextBoxColumn();
                    columnAddress.DataPropertyName = "Address";
                    columnAddress.Name = _localizationManager.GetString("CreateRecipientsColumns_columnAddress"); 
                    columnAddress.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwRecipient.Columns.Add(columnAddress);

                    // HouseNumber
                    DataGridViewColumn columnHouseNumber = new DataGridViewTextBoxColumn();
                    columnHouseNumber.DataPropertyName = "HouseNumber";
                    columnHouseNumber.Name = _localizationManager.GetString("CreateRecipientsColumns_columnHouseNumber"); 
                    columnHouseNumber.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwRecipient.Columns.Add(columnHouseNumber);

                    // Cap
                    DataGridViewColumn columnCap = new DataGridViewTextBoxColumn();
                    columnCap.DataPropertyName = "Zip";
                    columnCap.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile"); 
                    columnCap.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwRecipient.Columns.Add(columnCap);
                  
                    // City
                    DataGridViewColumn columnCity = new DataGridViewTextBoxColumn();
                    columnCity.DataPropertyName = "City";
                    columnCity.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile"); 
                    columnCity.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwRecipient.Columns.Add(columnCity);

                    // State
                    DataGridViewColumn columnState = new DataGridViewTextBoxColumn();
                    columnState.DataPropertyName = "State";
                    columnState.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile"); 
                    columnState.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwRecipient.Columns.Add(columnState);

                    // Country
                    DataGridViewColumn columnCountry = new DataGridViewTextBoxColumn();
                    columnCountry.DataPropertyName = "Country";
                    columnCountry.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile"); 
                    columnCountry.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwRecipient.Columns.Add(columnCountry);
                   
                    break;

                case MessageType.Mobile:
                    // Mobile
                    DataGridViewColumn columnMobile = new DataGridViewTextBoxColumn();
                    columnMobile.DataPropertyName = "PhoneMobile";
                    columnMobile.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    columnMobile.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwRecipient.Columns.Add(columnMobile);
                    
                    break;

                // Both types display PhoneMobile because the add paths store the chosen
                // destination number in that property.
                case MessageType.Messaging:
                case MessageType.MailAndDelivery:
                    // Mobile
                    DataGridViewColumn columnMobile1 = new DataGridViewTextBoxColumn();
                    columnMobile1.DataPropertyName = "PhoneMobile";
                    columnMobile1.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile"); 
                    columnMobile1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwRecipient.Columns.Add(columnMobile1);
                    
                    break;

                case MessageType.Email:
                    // Email Address Home
                    DataGridViewColumn columnEmailHome = new DataGridViewTextBoxColumn();
                    columnEmailHome.DataPropertyName = "EMailHome";
                    columnEmailHome.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile"); 
                    columnEmailHome.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwRecipient.Columns.Add(columnEmailHome);
                    
                    // Email Work
                    DataGridViewColumn columnEmailWork = new DataGridViewTextBoxColumn();
                    columnEmailWork.DataPropertyName = "EMailWork";
                    columnEmailWork.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile"); 
                    columnEmailWork.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwRecipient.Columns.Add(columnEmailWork);
                    
                    break;

                case MessageType.Original:
                    break;


            }

            // Custom
            DataGridViewColumn columnCustom = new DataGridViewTextBoxColumn();
            columnCustom.DataPropertyName = "CustomField";
            columnCustom.Name = "Custom";
            columnCustom.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
           
            //Imposto il resto
            gwRecipient.ColumnHeadersVisible = false;
            gwRecipient.RowHeadersVisible = false;
            // Runs before the grid is bound in Load, so the grid starts with no rows.
            gwRecipient.Rows.Clear();
        }

        /// <summary>
        /// Letter opens the form in Delivery mode; every other type opens it in Messages mode. On
        /// OK the form's recipient is added unchanged, without the single-number reduction applied
        /// by AddRecipientsToGrid. On Cancel nothing is added.
        /// </summary>
        private void AddNewRecipient()
        {
            NewRecipientForm newRecipientForm;

            if (_recipientMsgType == MessageType.Letter)
            {
                newRecipientForm = new NewRecipientForm(_outlookApplication, NewRecipientForm.NewRecipientType.Delivery,
                    _recipientMsgType, _localizationManager);
            }
            else
            {
                newRecipientForm = new NewRecipientForm(_outlookApplication, NewRecipientForm.NewRecipientType.Messages,
                    _recipientMsgType, _localizationManager);
            }

            if (newRecipientForm.ShowDialog() == DialogResult.OK)
            {
                _recipients.Add(newRecipientForm.SelectedRecipient);
            }

            newRecipientForm.Dispose();

        }

        /// <summary>
        /// Adds each recipient picked in ContactForm. Letter recipients are appended. Messaging and
        /// MailAndDelivery recipients go through number selection. All other types are appended
        /// unchanged. Nothing is added if the form is not confirmed with OK.
        /// </summary>
        private void AddExistingRecipient()
        {
            using (ContactForm cf = new ContactForm(_outlookApplication, _recipientMsgType, _localizationManager))
            {
                if (cf.ShowDialog() == DialogResult.OK)
                {
                    foreach (Recipient r in cf.SelectedRecipients)
                    {
                        //Controllo per lettera raccomandata
                        if (_recipientMsgType == MessageType.Letter)
                        {
                            if (r.IsValidForLetter())
                            {
                                _recipients.Add(r);
                            }
                            else
                            {
                                _recipients.Add(r);
                            }
                        }
                        else
                        {
                            // The Length checks expect PhoneHome, PhoneMobile and PhoneWork to be
                            // non-null; a null value would throw here. For example, home "",
                            // mobile "333" and work "02" make two numbers, so the user is asked to
                            // choose one.
                            if (_recipientMsgType == MessageType.Messaging || _recipientMsgType == MessageType.MailAndDelivery)
                            {
                                // Se almeno 2 numeri si visualizza il cmb con la scelta dei numeri
                                if (((r.PhoneHome.Length > 0) && (r.PhoneMobile.Length > 0)) ||
                                    ((r.PhoneHome.Length > 0) && (r.PhoneWork.Length > 0)) ||
                                    ((r.PhoneMobile.Length > 0) && (r.PhoneWork.Length > 0)))
                                {
                                    // Opened once for each recipient that has two or more numbers.
                                    // If the user cancels, that recipient is skipped and the loop
                                    // goes on with the next one.
                                    ChooseRecipientForm choose = new ChooseRecipientForm(r, _recipientMsgType, _localizationManager);
                                    if (choose.ShowDialog() == DialogResult.OK)
                                    {
                                        //Imposto i numeri inseriti dall'utente e aggiungo alla lista
                                        r.PhoneHome = string.Empty;
                                        r.PhoneWork = string.Empty;
                                        r.PhoneMobile = choose.DestinationNumber;
                                        _recipients.Add(r);
                                    }
                                    choose.Dispose();
                                } 
                                //Se non c'è nessun pb aggiungo alla lista
                                else
                                {
                                    // A recipient with one number or none is reduced
                                    // automatically, with no prompt.
                                    AddRecipientsToGrid(r);
                                }
                            }
                            else
                            {
                                _recipients.Add(r);
                            }
                        }
                    }
                }
            }
            GC.Collect();
        }

        /// <summary>
        /// Changes the Recipient it receives and then appends it. The destination is the first
        /// non-empty of PhoneMobile, PhoneHome and PhoneWork. For example, mobile "", home "06" and
        /// work "02" end as PhoneMobile "06" with home and work empty. A recipient with no numbers
        /// is still added, with all three fields empty.
        /// </summary>
        private void AddRecipientsToGrid(Recipient RecipientToAdd)
        {
            //Se almeno 1 numero setto il numero da inviare e lo aggiungo, altrimenti lascio vuoto
            string destinationNumber = string.Empty;
            if (!string.IsNullOrEmpty(RecipientToAdd.PhoneMobile))
            {
                destinationNumber = RecipientToAdd.PhoneMobile;
            }
            else if (!string.IsNullOrEmpty(RecipientToAdd.PhoneHome))
            {
                destinationNumber = RecipientToAdd.PhoneHome;
            }
            else if (!string.IsNullOrEmpty(RecipientToAdd.PhoneWork))
            {
                destinationNumber = RecipientToAdd.PhoneWork;
            }

            //Reset dei numeri fissi
            RecipientToAdd.PhoneHome = string.Empty;
            RecipientToAdd.PhoneWork = string.Empty;
            RecipientToAdd.PhoneMobile = destinationNumber;
            _recipients.Add(RecipientToAdd);
        }

        /// <summary>
        /// Removes the selected rows' recipients from a copy of the list, then clears the bound
        /// list and refills it from the copy.
        /// </summary>
        private void RemoveContactsFromRecipients()
        {
            RecipientCollection temp = new RecipientCollection();
            temp.AddRange(_recipients);

            // The copy is not bound, so the grid's rows and SelectedRows stay unchanged while this
            // loop runs. The bound list is changed only after the loop ends.
            foreach (DataGridViewRow row in gwRecipient.SelectedRows)
            {
                if (row.Selected)
                {
                    // The row's own bound recipient: typed-in recipients all share the code "0".
                    temp.Remove((Recipient)row.DataBoundItem);
                }
            }
            _recipients.Clear();
            _recipients.AddRange(temp);
        }

        /// <summary>
        /// Reads ContactsFolderID before the dialog is disposed and loads contacts only after the
        /// dialog is gone. On Cancel nothing is loaded.
        /// </summary>
        private void AddContactsFolder()
        {
            string returnContactsID = string.Empty;

            ChooseContactsFolder cc = new ChooseContactsFolder(_localizationManager);
            bool confirmed = cc.ShowDialog() == DialogResult.OK;
            if(confirmed)
            {
                returnContactsID = cc.ContactsFolderID;    
            }
            cc.Dispose();
            if (confirmed)
            {
                LoadContacts(returnContactsID);
            }
        }

        /// <summary>
        /// An empty folder ID falls back to the "settings/contactsfolder/id" setting, and to
        /// "Contacts" if that setting is empty too. For example, an empty ID with an empty setting
        /// loads from "Contacts".
        /// </summary>
        private void LoadContacts(string ContacstFolderID)
        {
            SytaNorManager manager = new SytaNorManager();
            
            if (string.IsNullOrEmpty(ContacstFolderID))
            {
                ContacstFolderID = (string.IsNullOrEmpty(SettingsManager.GetSetting("settings/contactsfolder/id")) ? "Contacts" : 
                    SettingsManager.GetSetting("settings/contactsfolder/id"));
            }

            RecipientCollection temp = manager.LoadRecipientsLazy(ContacstFolderID, _recipientMsgType);
            // If nothing is loaded, a warning is shown and the list stays as it was.
            if (temp.Count == 0)
            {
                MessageBox.Show(_localizationManager.GetString("Contacts_Error1"), _localizationManager.GetString("Letter_Title"), 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //Appendo quelli nuovi
            foreach(Recipient r in temp)
            {
                // Every loaded recipient goes through AddRecipientsToGrid, whatever the message
                // type. So folder imports always keep a single number in PhoneMobile, while
                // ContactForm picks do this only for Messaging and MailAndDelivery.
                AddRecipientsToGrid(r);
            }
        }

        #endregion

        private void gwRecipient_SelectionChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Disposing components also disposes the context menu, which was created inside that
        /// container; the child controls are disposed by the base class. Setting the list to null
        /// makes Recipients return null after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (_recipients != null)
            {
                _recipients = null;
            }
            
            base.Dispose(disposing);
        }

        
    }
}
