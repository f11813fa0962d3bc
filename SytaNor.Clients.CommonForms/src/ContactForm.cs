/*
 * Dialog for picking message recipients from a contacts folder. LoadContacts fills two grids. The
 * upper grid is bound to _contacts and lists the folder's entries, with columns chosen by the
 * message type. The lower grid is bound to _selectedRecipients and holds what the user has picked.
 * Rows move down through a button, a context menu, a left double-click or Enter, and come back out
 * through a context menu or the Delete key. A search toggle narrows _contacts and later refills it
 * from the _allRecipients snapshot. The caller reads SelectedRecipients after the dialog returns
 * OK, and may preset it before showing the dialog to start with entries already chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Windows.Forms;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.Utility;
using SytaNor.Clients.CommonForms;
using SytaNor.Clients.ExtendedControls;

namespace SytaNor.Clients.CommonForms
{
    public class ContactForm : Form
    {

        #region private memebers

        private IContainer components;
        private Button btnLblSearch;
        private TextBox tbSearchContact;
        private Button btnRecipients;
        private Button btnOk;
        private Button btnCancel;
        private DataGridView gwContacts;
        private DataGridView gwContactsSelected;
        private ContextMenuStrip cmsContacts;
        private ToolStripMenuItem aggiungiToolStripMenuItem;
        private ContextMenuStrip cmsContactsSelected;
        private ToolStripMenuItem rimuoviToolStripMenuItem;
        private Button btnChangeContactsFolder;
        private Button bntFind;

        /// <summary>
        /// True while the Find button starts a search; false while a search is active and the same
        /// button acts as cancel.
        /// </summary>
        private bool _enableSearch;
        /// <summary>
        /// True while _contacts shows search results rather than the whole folder; ProcessCmdKey
        /// uses it to decide whether Enter confirms the dialog.
        /// </summary>
        private bool _searching;

        /// <summary>
        /// Collection bound to the upper grid; after a search it holds only the matches.
        /// </summary>
        private RecipientCollection _contacts;
        /// <summary>
        /// Full list of the current folder, kept so that cancelling a search or an empty result can
        /// refill _contacts.
        /// </summary>
        private RecipientCollection _allRecipients;
        /// <summary>
        /// Collection bound to the lower grid and returned through SelectedRecipients; it survives
        /// folder changes because LoadContacts only creates it when null.
        /// </summary>
        private RecipientCollection _selectedRecipients;
        /// <summary>
        /// Empty means LoadContacts must resolve the folder from settings; after that it keeps the
        /// last resolved or chosen folder.
        /// </summary>
        private string contactsFolderID = string.Empty;

        private LocalizationManager _localizationManager;
        private object _outlookApplication;
        private MessageType _msgType;

        

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; it owns the two context menus created
            // with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnLblSearch = new System.Windows.Forms.Button();
            this.tbSearchContact = new System.Windows.Forms.TextBox();
            this.btnRecipients = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gwContacts = new System.Windows.Forms.DataGridView();
            this.cmsContacts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.aggiungiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gwContactsSelected = new System.Windows.Forms.DataGridView();
            this.cmsContactsSelected = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rimuoviToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnChangeContactsFolder = new System.Windows.Forms.Button();
            this.bntFind = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gwContacts)).BeginInit();
            this.cmsContacts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gwContactsSelected)).BeginInit();
            this.cmsContactsSelected.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLblSearch
            // 
            this.btnLblSearch.CausesValidation = false;
            this.btnLblSearch.FlatAppearance.BorderSize = 0;
            this.btnLblSearch.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnLblSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLblSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLblSearch.Location = new System.Drawing.Point(12, 12);
            this.btnLblSearch.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnLblSearch.Name = "btnLblSearch";
            this.btnLblSearch.Size = new System.Drawing.Size(121, 23);
            this.btnLblSearch.TabIndex = 12;
            this.btnLblSearch.TabStop = false;
            this.btnLblSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLblSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLblSearch.UseVisualStyleBackColor = true;
            // 
            // tbSearchContact
            // 
            this.tbSearchContact.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSearchContact.Location = new System.Drawing.Point(112, 15);
            this.tbSearchContact.Name = "tbSearchContact";
            this.tbSearchContact.Size = new System.Drawing.Size(405, 20);
            this.tbSearchContact.TabIndex = 15;
            // 
            // btnRecipients
            // 
            this.btnRecipients.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRecipients.CausesValidation = false;
            this.btnRecipients.FlatAppearance.BorderSize = 0;
            this.btnRecipients.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Yellow;
            this.btnRecipients.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecipients.ForeColor = System.Drawing.Color.Blue;
            this.btnRecipients.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecipients.Location = new System.Drawing.Point(12, 307);
            this.btnRecipients.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnRecipients.Name = "btnRecipients";
            this.btnRecipients.Size = new System.Drawing.Size(121, 23);
            this.btnRecipients.TabIndex = 17;
            this.btnRecipients.TabStop = false;
            this.btnRecipients.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecipients.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRecipients.UseVisualStyleBackColor = true;
            this.btnRecipients.Click += new System.EventHandler(this.btnRecipients_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(442, 429);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 18;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(544, 429);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gwContacts
            // 
            this.gwContacts.AllowUserToAddRows = false;
            this.gwContacts.AllowUserToDeleteRows = false;
            this.gwContacts.AllowUserToResizeRows = false;
            this.gwContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gwContacts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.gwContacts.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.gwContacts.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gwContacts.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.gwContacts.Location = new System.Drawing.Point(12, 41);
            this.gwContacts.Name = "gwContacts";
            this.gwContacts.ReadOnly = true;
            this.gwContacts.RowHeadersVisible = false;
            this.gwContacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gwContacts.Size = new System.Drawing.Size(607, 260);
            this.gwContacts.TabIndex = 20;
            this.gwContacts.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gwContacts_MouseClick);
            this.gwContacts.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gwContacts_CellMouseDoubleClick);
            this.gwContacts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gwContacts_KeyDown);
            // 
            // cmsContacts
            // 
            this.cmsContacts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aggiungiToolStripMenuItem});
            this.cmsContacts.Name = "cmsContacts";
            this.cmsContacts.Size = new System.Drawing.Size(132, 26);
            // 
            // aggiungiToolStripMenuItem
            // 
            this.aggiungiToolStripMenuItem.Name = "aggiungiToolStripMenuItem";
            this.aggiungiToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.aggiungiToolStripMenuItem.Click += new System.EventHandler(this.aggiungiToolStripMenuItem_Click);
            // 
            // gwContactsSelected
            // 
            this.gwContactsSelected.AllowUserToOrderColumns = true;
            this.gwContactsSelected.AllowUserToResizeRows = false;
            this.gwContactsSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gwContactsSelected.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.gwContactsSelected.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gwContactsSelected.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.gwContactsSelected.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gwContactsSelected.Location = new System.Drawing.Point(146, 307);
            this.gwContactsSelected.Name = "gwContactsSelected";
            this.gwContactsSelected.ReadOnly = true;
            this.gwContactsSelected.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gwContactsSelected.Size = new System.Drawing.Size(473, 116);
            this.gwContactsSelected.TabIndex = 21;
            this.gwContactsSelected.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gwContactsSelected_MouseClick);
            this.gwContactsSelected.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gwContactsSelected_KeyDown);
            // 
            // cmsContactsSelected
            // 
            this.cmsContactsSelected.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rimuoviToolStripMenuItem});
            this.cmsContactsSelected.Name = "cmsContactsSelected";
            this.cmsContactsSelected.Size = new System.Drawing.Size(127, 26);
            // 
            // rimuoviToolStripMenuItem
            // 
            this.rimuoviToolStripMenuItem.Name = "rimuoviToolStripMenuItem";
            this.rimuoviToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
            this.rimuoviToolStripMenuItem.Click += new System.EventHandler(this.rimuoviToolStripMenuItem_Click);
            // 
            // btnChangeContactsFolder
            // 
            this.btnChangeContactsFolder.Location = new System.Drawing.Point(338, 429);
            this.btnChangeContactsFolder.Name = "btnChangeContactsFolder";
            this.btnChangeContactsFolder.Size = new System.Drawing.Size(75, 23);
            this.btnChangeContactsFolder.TabIndex = 22;
            this.btnChangeContactsFolder.UseVisualStyleBackColor = true;
            this.btnChangeContactsFolder.Click += new System.EventHandler(this.btnChangeContactsFolder_Click);
            // 
            // bntFind
            // 
            this.bntFind.Location = new System.Drawing.Point(544, 12);
            this.bntFind.Name = "bntFind";
            this.bntFind.Size = new System.Drawing.Size(75, 23);
            this.bntFind.TabIndex = 23;
            this.bntFind.UseVisualStyleBackColor = true;
            this.bntFind.Click += new System.EventHandler(this.bntFind_Click);
            // 
            // ContactForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 464);
            this.Controls.Add(this.gwContactsSelected);
            this.Controls.Add(this.gwContacts);
            this.Controls.Add(this.bntFind);
            this.Controls.Add(this.btnChangeContactsFolder);
            this.Controls.Add(this.btnRecipients);
            this.Controls.Add(this.tbSearchContact);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLblSearch);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ContactForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ContactForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gwContacts)).EndInit();
            this.cmsContacts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gwContactsSelected)).EndInit();
            this.cmsContactsSelected.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        /// <summary>
        /// Read after an OK result to get the chosen recipients; a non-null value set before the
        /// form loads is kept and shown as already selected.
        /// </summary>
        public RecipientCollection SelectedRecipients
        {
            get { return _selectedRecipients; }
            set { _selectedRecipients = value; }
        }

        /// <summary>
        /// Delegates to the two-argument constructor with MessageType.IP, so the grids show only
        /// the name column.
        /// </summary>
        public ContactForm(LocalizationManager Manager)
            :this(MessageType.IP,Manager)
        {
        }

        public ContactForm(MessageType MsgType, LocalizationManager Manager) 
        {
            // The manager is stored before InitializeComponent, and texts are applied later in
            // ContactForm_Load.
            _localizationManager = Manager;
            InitializeComponent();
            _msgType = MsgType;
            
        }

        public ContactForm(object outlookApplication)
        {
            // With no manager passed, a new LocalizationManager is created; _msgType stays at its
            // default value because no type is given.
            _localizationManager = new LocalizationManager();
            InitializeComponent();
            _outlookApplication = outlookApplication;
        }

        /// <summary>
        /// Same setup as the other constructors, but both the message type and the caller's manager
        /// are stored together with the application object.
        /// </summary>
        public ContactForm(object outlookApplication, MessageType MsgType, LocalizationManager Manager)
        {
            _localizationManager = Manager;
            InitializeComponent();
            _msgType = MsgType;
            _outlookApplication = outlookApplication;
            
        }

        public ContactForm(object outlookApplication, MessageType MsgType)
        {
            // Builds its own LocalizationManager because the caller supplies none.
            _localizationManager = new LocalizationManager();
            InitializeComponent();
            _msgType = MsgType;
            _outlookApplication = outlookApplication;
        }

        private void ContactForm_Load(object sender, EventArgs e)
        {
            
            // Captions are applied at load time from localization keys; the keys are used exactly
            // as written and several are shared with other forms.
            btnLblSearch.Text = _localizationManager.GetString("btnLblSearch");
            btnRecipients.Text = _localizationManager.GetString("btnRecipients");
            btnOk.Text = _localizationManager.GetString("btnOk2");
            btnCancel.Text = _localizationManager.GetString("ChooseContactsFolder_btnCancel_Text");

            aggiungiToolStripMenuItem.Text = _localizationManager.GetString("aggiungiToolStripMenuItem");
            rimuoviToolStripMenuItem.Text = _localizationManager.GetString("rimuoviToolStripMenuItem_Text");

            btnChangeContactsFolder.Text = _localizationManager.GetString("RubricaToolStrip_Text");
            bntFind.Text = _localizationManager.GetString("btnFind_Text");
            this.Text = _localizationManager.GetString("ContactsForm_Title");

            // The form icon comes from the configured "Icon" entry, and the add action reuses one
            // image for both the menu item and the button.
            this.Icon = SettingsManager.GetIcon(SettingsManager.GetConfiguration("Icon"));
            aggiungiToolStripMenuItem.Image = SettingsManager.GetImage("user_add.png");
            rimuoviToolStripMenuItem.Image = SettingsManager.GetImage("bin.png");
            btnRecipients.Image = SettingsManager.GetImage("user_add.png");

            // Loads the folder, creates columns on first use and binds both grids; it must run
            // before the search flags are reset and before UpdateGridView compares counts.
            LoadContacts();

            // Starts in the not-searching state so the Find button begins a search and the text
            // box is editable.
            _searching = false;
			_enableSearch = true;
            tbSearchContact.Enabled = true;

            // Right after LoadContacts both collections hold the same entries, so the counts match
            // here and nothing is reloaded.
            UpdateGridView();

            // Puts focus on the contacts grid so keyboard selection starts there.
            gwContacts.Select();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // When nothing was added explicitly, the rows currently highlighted in the contacts
            // grid are taken. For example, highlighting two rows and pressing OK adds both before
            // the dialog closes.
            if (_selectedRecipients.Count == 0)
            {
                AddContactsToContactsSelected();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnRecipients_Click(object sender, EventArgs e)
        {
            AddContactsToContactsSelected();
        }

        private void aggiungiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddContactsToContactsSelected();
        }

        private void rimuoviToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveContactsFromContactsSelected();
        }

        private void gwContacts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            AddContactsToContactsSelected();
        }

        private void gwContacts_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only a left double-click adds, so right-button double-clicks used for the context
            // menu do not.
            if (e.Button == MouseButtons.Left)
            {
                AddContactsToContactsSelected();
            }
        }

        private void gwContacts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key keeps the grid from handling Enter by moving to the next row
                // after the add.
                e.SuppressKeyPress = true;
                AddContactsToContactsSelected();
            }
        }

        private void gwContactsSelected_KeyDown(object sender, KeyEventArgs e)
        {
            // Both Delete and Keys.Cancel remove the highlighted rows from the selection grid.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Cancel)
            {
                e.SuppressKeyPress = true;
                RemoveContactsFromContactsSelected();
            }
        }

        private void gwContacts_MouseClick(object sender, MouseEventArgs e)
        {
            // The context menu opens only on a right-click that lands on one of the highlighted
            // rows; a click elsewhere in the grid shows nothing.
            if (e.Button == MouseButtons.Right && gwContacts.SelectedRows.Count > 0)
            {
                for (int i = 0; i < gwContacts.SelectedRows.Count; i++)
                {
                    Rectangle r = gwContacts.GetRowDisplayRectangle(gwContacts.SelectedRows[i].Index, false);

                    // Strict comparisons leave out the row rectangle's edge pixels; a click
                    // exactly on a border does not count as inside.
                    if ((e.X > r.X && e.X < (r.X + r.Width)) && (e.Y > r.Y && e.Y < (r.Y + r.Height)))
                    {
                        cmsContacts.Show(gwContacts, e.Location);
                    }
                }
            }
        }

        private void gwContactsSelected_MouseClick(object sender, MouseEventArgs e)
        {
            // Same hit test as the contacts grid: the remove menu appears only when the
            // right-click falls inside a highlighted row of the selection grid.
            if (e.Button == MouseButtons.Right && gwContactsSelected.SelectedRows.Count > 0)
            {
                for (int i = 0; i < gwContactsSelected.SelectedRows.Count; i++)
                {
                    Rectangle r = gwContactsSelected.GetRowDisplayRectangle(gwContactsSelected.SelectedRows[i].Index, false);

                    if ((e.X > r.X && e.X < (r.X + r.Width)) && (e.Y > r.Y && e.Y < (r.Y + r.Height)))
                    {
                        cmsContactsSelected.Show(gwContactsSelected, e.Location);
                    }
                }
            }
        }

        private void LoadContacts()
        {
            // Fresh collections are made on every load, so a folder change drops the previous
            // folder's list and any search result.
            _contacts = new RecipientCollection();
            _allRecipients = new RecipientCollection();

            if (_selectedRecipients == null)
            {
                _selectedRecipients = new RecipientCollection();
            }

            SytaNorManager sytanorManager = new SytaNorManager();

            // An empty folder ID is resolved from the "settings/contactsfolder/id" setting; when
            // that is empty too, "Contacts" is used. A folder picked through
            // btnChangeContactsFolder_Click is kept because the field is no longer empty.
            if (string.IsNullOrEmpty(contactsFolderID))
            {
                contactsFolderID = string.IsNullOrEmpty(SettingsManager.GetSetting("settings/contactsfolder/id")) ?
                    "Contacts" : SettingsManager.GetSetting("settings/contactsfolder/id");
            }

            _contacts.Clear();
            // The message type is passed along with the folder so the loaded recipients match the
            // columns built below.
            _contacts.AddRange(sytanorManager.LoadRecipientsLazy(contactsFolderID, _msgType));

            _allRecipients.Clear();
            // Snapshot of the full folder, used later to undo a search.
            _allRecipients.AddRange(_contacts);

            // Columns are built only once; on a reload the column count is non-zero, so no
            // duplicate columns are added.
            if (gwContacts.ColumnCount == 0)
            {
                CreateContactsColumns();
            }

            if (gwContactsSelected.ColumnCount == 0)
            {
                CreateContactsSelectedColumns();
            }

            // Binding happens after the columns exist and AutoGenerateColumns is off, so only the
            // columns defined here are shown.
            gwContacts.DataSource = _contacts;
            gwContactsSelected.DataSource = _selectedRecipients;
        }

        /// <summary>
        /// Create the columns for the contacts datagridview.
        /// </summary>
        private void CreateContactsColumns()
        {
            // Automatic columns are turned off so the grid shows only the columns added below. The
            // hidden UserCode column is added first, which puts the name column at index 1;
            // AddContactsToContactsSelected and RemoveContactsFromContactsSelected read Cells[1]
            // for the name.
            gwContacts.AutoGenerateColumns = false;

            DataGridViewColumn userColumn = new DataGridViewTextBoxColumn();
            userColumn.DataPropertyName = "UserCode";
            userColumn.Name = "userCodeDataGridViewTextBoxColumn";
            // Hidden but kept, because the user code is read from it by column name to identify a
            // row.
            userColumn.Visible = false;
            gwContacts.Columns.Add(userColumn);

            DataGridViewColumn userCompleteNameColumn = new DataGridViewTextBoxColumn();
            userCompleteNameColumn.DataPropertyName = "CompleteName";
            userCompleteNameColumn.Name = _localizationManager.GetString("CreateContactsColumns_columnCompleteName");
            userCompleteNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            gwContacts.Columns.Add(userCompleteNameColumn);

            // Extra columns depend on the message type: Fax adds the fax number, CartaIn adds six
            // postal fields, SMS adds the mobile number, Voice adds three phones and Email adds
            // two addresses. External, IP and any other type get only the name column.
            switch (_msgType)
            {
                case MessageType.Fax:

                    DataGridViewColumn faxColumn = new DataGridViewTextBoxColumn();
                    faxColumn.DataPropertyName = "Fax";
                    faxColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnFaxNumber");
                    faxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContacts.Columns.Add(faxColumn);

                    break;
                case MessageType.CartaIn:

                    DataGridViewColumn addressColumn = new DataGridViewTextBoxColumn();
                    addressColumn.DataPropertyName = "Address";
                    addressColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnAddress");
                    addressColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContacts.Columns.Add(addressColumn);

                    DataGridViewColumn houseNumberColumn = new DataGridViewTextBoxColumn();
                    houseNumberColumn.DataPropertyName = "HouseNumber";
                    houseNumberColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnHouseNumber");
                    houseNumberColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContacts.Columns.Add(houseNumberColumn);

                    DataGridViewColumn capColumn = new DataGridViewTextBoxColumn();
                    capColumn.DataPropertyName = "Cap";
                    capColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    capColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContacts.Columns.Add(capColumn);

                    DataGridViewColumn cityColumn = new DataGridViewTextBoxColumn();
                    cityColumn.DataPropertyName = "City";
                    cityColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    cityColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContacts.Columns.Add(cityColumn);

                    DataGridViewColumn stateColumn = new DataGridViewTextBoxColumn();
                    stateColumn.DataPropertyName = "State";
                    stateColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    stateColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContacts.Columns.Add(stateColumn);

                    DataGridViewColumn countryColumn = new DataGridViewTextBoxColumn();
                    countryColumn.DataPropertyName = "Country";
                    countryColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    countryColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContacts.Columns.Add(countryColumn);

                    break;
                case MessageType.SMS:

                    DataGridViewColumn mobileSMSColumn = new DataGridViewTextBoxColumn();
                    mobileSMSColumn.DataPropertyName = "PhoneMobile";
                    mobileSMSColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    mobileSMSColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContacts.Columns.Add(mobileSMSColumn);

                    break;
                case MessageType.Voice:

                    DataGridViewColumn homePhoneColumn = new DataGridViewTextBoxColumn();
                    homePhoneColumn.DataPropertyName = "PhoneHome";
                    homePhoneColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnAddress");
                    homePhoneColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContacts.Columns.Add(homePhoneColumn);

                    DataGridViewColumn workPhoneColumn = new DataGridViewTextBoxColumn();
                    workPhoneColumn.DataPropertyName = "PhoneWork";
                    workPhoneColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnHouseNumber");
                    workPhoneColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContacts.Columns.Add(workPhoneColumn);

                    DataGridViewColumn mobilePhoneColumn = new DataGridViewTextBoxColumn();
                    mobilePhoneColumn.DataPropertyName = "PhoneMobile";
                    mobilePhoneColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    mobilePhoneColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContacts.Columns.Add(mobilePhoneColumn);

                    break;
                case MessageType.Email:

                    DataGridViewColumn emailHome = new DataGridViewTextBoxColumn();
                    emailHome.DataPropertyName = "EMailHome";
                    emailHome.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    emailHome.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContacts.Columns.Add(emailHome);

                    DataGridViewColumn emailWork = new DataGridViewTextBoxColumn();
                    emailWork.DataPropertyName = "EMailWork";
                    emailWork.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    emailWork.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContacts.Columns.Add(emailWork);

                    break;

                case MessageType.External:
                    break;

                case MessageType.IP:
                    break;
            }

            // Headers are hidden, so the localized column names do not appear on screen.
            gwContacts.ColumnHeadersVisible = false;
            gwContacts.RowHeadersVisible = false;
            gwContacts.Rows.Clear();
        }

        /// <summary>
        /// Create the columns for the selected contacts datagridview.
        /// </summary>
        private void CreateContactsSelectedColumns()
        {
            // Same layout as the contacts grid: the hidden UserCode column sits at index 0 and the
            // name at index 1, because RemoveContactsFromContactsSelected reads Cells[1].
            gwContactsSelected.AutoGenerateColumns = false;

            DataGridViewColumn userColumn = new DataGridViewTextBoxColumn();
            userColumn.DataPropertyName = "UserCode";
            userColumn.Name = "userCodeDataGridViewTextBoxColumn";
            userColumn.Visible = false;
            gwContactsSelected.Columns.Add(userColumn);

            DataGridViewColumn userCompleteNameColumn = new DataGridViewTextBoxColumn();
            userCompleteNameColumn.DataPropertyName = "CompleteName";
            userCompleteNameColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_CompleteName");
            userCompleteNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            gwContactsSelected.Columns.Add(userCompleteNameColumn);

            // Column choice follows the message type as in the contacts grid; here Voice and VoIP
            // share the three phone columns, and External or any type without a case adds nothing
            // beyond the name.
            switch (_msgType)
            {
                case MessageType.Fax:

                    DataGridViewColumn faxColumn = new DataGridViewTextBoxColumn();
                    faxColumn.DataPropertyName = "Fax";
                    faxColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnFaxNumber");
                    faxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContactsSelected.Columns.Add(faxColumn);

                    break;
                case MessageType.CartaIn:

                    DataGridViewColumn addressColumn = new DataGridViewTextBoxColumn();
                    addressColumn.DataPropertyName = "Address";
                    addressColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnAddress");
                    addressColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContactsSelected.Columns.Add(addressColumn);

                    DataGridViewColumn houseNumberColumn = new DataGridViewTextBoxColumn();
                    houseNumberColumn.DataPropertyName = "HouseNumber";
                    houseNumberColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnHouseNumber");
                    houseNumberColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContactsSelected.Columns.Add(houseNumberColumn);

                    DataGridViewColumn capColumn = new DataGridViewTextBoxColumn();
                    capColumn.DataPropertyName = "Cap";
                    capColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    capColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContactsSelected.Columns.Add(capColumn);

                    DataGridViewColumn cityColumn = new DataGridViewTextBoxColumn();
                    cityColumn.DataPropertyName = "City";
                    cityColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    cityColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContactsSelected.Columns.Add(cityColumn);

                    DataGridViewColumn stateColumn = new DataGridViewTextBoxColumn();
                    stateColumn.DataPropertyName = "State";
                    stateColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    stateColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContactsSelected.Columns.Add(stateColumn);

                    DataGridViewColumn countryColumn = new DataGridViewTextBoxColumn();
                    countryColumn.DataPropertyName = "Country";
                    countryColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    countryColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContactsSelected.Columns.Add(countryColumn);

                    break;
                case MessageType.SMS:

                    DataGridViewColumn mobileSMSColumn = new DataGridViewTextBoxColumn();
                    mobileSMSColumn.DataPropertyName = "PhoneMobile";
                    mobileSMSColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    mobileSMSColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContactsSelected.Columns.Add(mobileSMSColumn);

                    break;
                case MessageType.Voice:
                case MessageType.VoIP:

                    DataGridViewColumn homePhoneColumn = new DataGridViewTextBoxColumn();
                    homePhoneColumn.DataPropertyName = "PhoneHome";
                    homePhoneColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnAddress");
                    homePhoneColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContactsSelected.Columns.Add(homePhoneColumn);

                    DataGridViewColumn workPhoneColumn = new DataGridViewTextBoxColumn();
                    workPhoneColumn.DataPropertyName = "PhoneWork";
                    workPhoneColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnHouseNumber");
                    workPhoneColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContactsSelected.Columns.Add(workPhoneColumn);

                    DataGridViewColumn mobilePhoneColumn = new DataGridViewTextBoxColumn();
                    mobilePhoneColumn.DataPropertyName = "PhoneMobile";
                    mobilePhoneColumn.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    mobilePhoneColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContactsSelected.Columns.Add(mobilePhoneColumn);

                    break;
                case MessageType.Email:

                    DataGridViewColumn emailHome = new DataGridViewTextBoxColumn();
                    emailHome.DataPropertyName = "EMailHome";
                    emailHome.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    emailHome.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContactsSelected.Columns.Add(emailHome);

                    DataGridViewColumn emailWork = new DataGridViewTextBoxColumn();
                    emailWork.DataPropertyName = "EMailWork";
                    emailWork.Name = _localizationManager.GetString("CreateRecipientsColumns_columnMobile");
                    emailWork.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    gwContactsSelected.Columns.Add(emailWork);

                    break;

                case MessageType.External:
                    break;
                
            }

            gwContactsSelected.ColumnHeadersVisible = false;
            gwContactsSelected.RowHeadersVisible = false;
        }

        /// <summary>
        /// Loads the autocompleting values for the searchbox.
        /// </summary>
        private void LoadAutoCompleteValue()
        {
            // Suggestions come only from the custom list built below, and SuggestAppend both lists
            // matches and completes the typed text inline.
            tbSearchContact.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            tbSearchContact.AutoCompleteSource = AutoCompleteSource.CustomSource;

            // Each contact adds three orderings so typing any part first can match. For first name
            // A, last name B and company C, the strings are "A B C", "B A C" and "C B A".
            foreach (User user in _contacts)
            {
                tbSearchContact.AutoCompleteCustomSource.Add(user.FirstName + " " + user.LastName + " " + user.CompanyName);
                tbSearchContact.AutoCompleteCustomSource.Add(user.LastName + " " + user.FirstName + " " + user.CompanyName);
                tbSearchContact.AutoCompleteCustomSource.Add(user.CompanyName + " " + user.LastName + " " + user.FirstName);
            }
        }

        private void UpdateGridView()
        {
            // Refills the bound collection from the full snapshot only when their sizes differ,
            // such as after a search has narrowed it.
            if (_contacts.Count != _allRecipients.Count)
            {
                _contacts.Clear();
                _contacts.AddRange(_allRecipients);
            }
        }

        private void AddContactsToContactsSelected()
        {
            foreach (DataGridViewRow r in gwContacts.SelectedRows)
            {
                if (r.Selected)
                {
                    // Cell 1 is the name column because the hidden UserCode column sits at index
                    // 0; both values together identify the contact.
                    string name = r.Cells[1].Value.ToString();
                    string userCode = r.Cells["userCodeDataGridViewTextBoxColumn"].Value.ToString();

                    User test = _selectedRecipients.Find(name, userCode);
                    // A result of type UserEmpty means the contact is not yet selected; only then
                    // is it added, so choosing the same row twice creates no duplicate.
                    if (test.Type == UserType.UserEmpty)
                    {
                        // The recipient object is taken from the visible collection and added to
                        // the bound selection list, which updates the lower grid.
                        Recipient rec = _contacts.Find(name, userCode);
                        _selectedRecipients.Add(rec);
                    }
                }
            }
        }

        private void RemoveContactsFromContactsSelected()
        {
            // Removals are made on a copy, so the bound list, and with it the grid's rows, stays
            // unchanged while the loop walks the grid's selected rows.
            RecipientCollection temp = new RecipientCollection();
            temp.AddRange(_selectedRecipients);

            foreach (DataGridViewRow r in gwContactsSelected.SelectedRows)
            {
                if (r.Selected)
                {
                    string name = r.Cells[1].Value.ToString();
                    string userCode = r.Cells["userCodeDataGridViewTextBoxColumn"].Value.ToString();
                    // The recipient to remove is found in _selectedRecipients by name and user code.
                    Recipient rec = _selectedRecipients.Find(name, userCode);
                    temp.Remove(rec);
                }
            }

            // The bound collection is emptied and refilled rather than replaced, so the grid's
            // data source and the SelectedRecipients reference stay the same object.
            _selectedRecipients.Clear();
            _selectedRecipients.AddRange(temp);
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            // Only key-down and system-key-down window messages are handled; other messages go
            // straight to the base class.
            if (msg.Msg == 0x100 || msg.Msg == 0x104)
            {
                switch (keyData)
                {
                    case Keys.Return:
                        // With an empty search box, Enter confirms the dialog, and the key then
                        // still goes on to base processing.
                        if (string.IsNullOrEmpty(tbSearchContact.Text))
                        {
                            btnOk_Click(btnOk, new EventArgs());
                        }
                        else
                        {
                            // When a search is active and something has already been selected,
                            // Enter confirms. Otherwise it presses Find, which starts a search or
                            // cancels the active one.
                            if (_searching && _selectedRecipients.Count > 0)
                            {
                                btnOk_Click(btnOk, new EventArgs());
                            }
                            else
                            {
                                bntFind_Click(bntFind, new EventArgs());
                            }
                            // Returning true marks Enter as handled, so the focused control does
                            // not also act on it.
                            return true;
                        }
                        break;
                    case Keys.Escape:
                        // Escape always cancels and closes, whatever has been selected.
                        btnCancel_Click(btnCancel, new EventArgs());
                        break;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnChangeContactsFolder_Click(object sender, EventArgs e)
        {
            ChooseContactsFolder f = new ChooseContactsFolder(_localizationManager);
            // The chosen folder is stored only on OK, but the list is reloaded in either case.
            if (f.ShowDialog() == DialogResult.OK)
            {
                contactsFolderID = f.ContactsFolderID;
            }
            // ShowDialog does not dispose the form when it closes, so it is disposed here once its
            // folder ID has been read.
            f.Dispose();
            LoadContacts();
        }

        private void bntFind_Click(object sender, EventArgs e)
        {
            // The same button toggles: with searching enabled it runs a search, and otherwise it
            // cancels the current one.
            if (_enableSearch)
            {
                string patternSearch = tbSearchContact.Text;
                // An empty search text does nothing and leaves the state unchanged.
                if (!string.IsNullOrEmpty(patternSearch))
                {
                    // Entering search mode locks the text box and turns the button caption into
                    // cancel, so the next click goes to the else branch.
                    _searching = true;
                    _enableSearch = false;
                    tbSearchContact.Enabled = false;
                    bntFind.Text = _localizationManager.GetString("btnCancel_Text");

                    // Search filters _contacts in place and returns it, so it now holds only the
                    // matches while _allRecipients still holds the full folder.
                    _contacts = _contacts.Search(patternSearch);

                    // With no matches, the user is told, the search state is reset as in a cancel,
                    // and the full folder is restored from _allRecipients.
                    if (_contacts.Count == 0)
                    {
                        MessageBox.Show(this, _localizationManager.GetString("Search_Contacts_Message1"),
                                        _localizationManager.GetString("Letter_Title"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        _searching = false;
                        _enableSearch = true;
                        tbSearchContact.Enabled = true;
                        tbSearchContact.Text = string.Empty;
                        bntFind.Text = _localizationManager.GetString("btnFind_Text");

                        _contacts.Clear();
                        _contacts.AddRange(_allRecipients);
                    }

                    GC.Collect();
                }
            }
            else
            {
                // Cancelling clears the text, restores the Find caption and refills the bound
                // collection with the whole folder.
                _searching = false;
                _enableSearch = true;
                tbSearchContact.Enabled = true;
                tbSearchContact.Text = string.Empty;
                bntFind.Text = _localizationManager.GetString("btnFind_Text");

                _contacts.Clear();
                _contacts.AddRange(_allRecipients);
            }
        }
    }
}
