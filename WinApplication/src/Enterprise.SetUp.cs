/*
 * Builds and configures the main window at start-up and keeps it in step with the outgoing message
 * queue. SetUpForm runs the start-up sequence: it reads configuration and localized strings, calls
 * LoadToolbarButtons to add the channel, credit and search items, builds the folder tree and shows
 * the home picture. The timer handler polls the queued message count and shows or removes a send
 * button on the menu strip. SytaNorManagerStatus.EnterpriseStatus is shared between them:
 * SetUpForm leaves it at STATUS_UPGRADE_TABLE, the tick runs UpgradeTable once and sets it to
 * STATUS_OK, and STATUS_WAIT makes ticks return early. ManageGlobalResources switches the view to
 * the queued message grid and drops cached recipient and search data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using SytaNor.Clients.CommonForms.Utility;
using SytaNor.Clients.CommonForms;
using SytaNor.Framework.Utility;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.BusinessLogic;

namespace WinApplication
{
    ///////////////////////////////////////////////////////////////////////////////
    // GUI
    ///////////////////////////////////////////////////////////////////////////////
    public partial class Enterprise : Form
    {
        /// <summary>
        /// Adds one toolbar button per enabled channel, then the optional recharge and credit
        /// buttons, then the search box and button. The channel items are added in code order, so
        /// toolbar order follows this method. A button field is assigned only when its setting is
        /// on; otherwise this method leaves it untouched.
        /// </summary>
        private void LoadToolbarButtons()
        {           
            Cursor.Current = Cursors.WaitCursor;

            // The setting counts as on when it equals "True" with any letter case, for example
            // "true" or "TRUE". Any other value hides the button. A null value also hides it,
            // because string.Compare orders null before any string and never returns 0 for it.
            if (string.Compare(SettingsManager.GetConfiguration("VoipVisible"), bool.TrueString, true) == 0)
            {
                this._voipButton = new ToolStripButton();
                this._voipButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                this._voipButton.Text = this._localizationManager.GetString("VoipButton_Text");
                this._voipButton.Image = SettingsManager.GetImage("voip.bmp");
                this._voipButton.ToolTipText = this._localizationManager.GetString("VoipButton_ToolTipText");
                // Each channel button gets its own click handler. A button that was not created
                // has no handler, so its action stays reachable only through the menus.
                this._voipButton.Click += new System.EventHandler(this.OnNewVoipButtonClick);
                this.toolStrip1.Items.Add(this._voipButton);
            }

            if (string.Compare(SettingsManager.GetConfiguration("PhoneVisible"), bool.TrueString, true) == 0)
            {
                this._phoneButton = new ToolStripButton();
                this._phoneButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                this._phoneButton.Text = this._localizationManager.GetString("PhoneButton_Text");
                this._phoneButton.Image = SettingsManager.GetImage("phone.bmp");
                this._phoneButton.ToolTipText = this._localizationManager.GetString("PhoneButton_ToolTipText");
                this._phoneButton.Click += new System.EventHandler(this.OnNewPhoneButtonClick);
                this.toolStrip1.Items.Add(this._phoneButton);
            }

            if (string.Compare(SettingsManager.GetConfiguration("SmsVisible"), bool.TrueString, true) == 0)
            {
                this._smsButton = new ToolStripButton();
                this._smsButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                this._smsButton.Text = this._localizationManager.GetString("SmsButton_Text");
                this._smsButton.Image = SettingsManager.GetImage("sms.bmp");
                this._smsButton.ToolTipText = this._localizationManager.GetString("SmsButton_ToolTipText");
                this._smsButton.Click += new System.EventHandler(this.OnNewSmsButtonClick);
                this.toolStrip1.Items.Add(this._smsButton);
            }

            if (string.Compare(SettingsManager.GetConfiguration("FaxVisible"), bool.TrueString, true) == 0)
            {
                this._faxButton = new ToolStripButton();
                this._faxButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                this._faxButton.Text = this._localizationManager.GetString("FaxButton_Text");
                this._faxButton.Image = SettingsManager.GetImage("fax.bmp");
                this._faxButton.ToolTipText = this._localizationManager.GetString("FaxButton_ToolTipText");
                this._faxButton.Click += new System.EventHandler(this.OnNewFaxButtonClick);
                this.toolStrip1.Items.Add(this._faxButton);
            }

            if (string.Compare(SettingsManager.GetConfiguration("MmsVisible"), bool.TrueString, true) == 0)
            {
                this._mmsButton = new ToolStripButton();
                this._mmsButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                this._mmsButton.Text = this._localizationManager.GetString("MmsButton_Text");                
                this._mmsButton.Image = SettingsManager.GetImage("mms.png");                
                this._mmsButton.ToolTipText = this._localizationManager.GetString("MmsButton_ToolTipText");
                this._mmsButton.Click += new System.EventHandler(this.OnNewMmsButtonClick);
                this.toolStrip1.Items.Add(this._mmsButton);
            }

            if (string.Compare(SettingsManager.GetConfiguration("LetterVisible"), bool.TrueString, true) == 0)
            {
                // The letter channel is read from the LetterVisible setting and stored in
                // _deliveryButton, with OnNewPostalButtonClick as its click handler.
                this._deliveryButton = new ToolStripButton();
                this._deliveryButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;                
                this._deliveryButton.Text = this._localizationManager.GetString("LetterButton_Text");
                this._deliveryButton.Image = SettingsManager.GetImage("posta.bmp");
                this._deliveryButton.ToolTipText = this._localizationManager.GetString("LetterButton_ToolTipText");
                this._deliveryButton.Click += new System.EventHandler(this.OnNewPostalButtonClick);
                this.toolStrip1.Items.Add(this._deliveryButton);
            }

            // Holds the separator shared by the recharge and credit blocks, so at most one
            // separator comes before them. With both on, the toolbar shows one separator, then
            // recharge, then credit. With only CreditVisible on, the credit block adds the
            // separator itself. With both off, no separator is added.
            ToolStripSeparator ts = null;

            // When RechargeVisible is off, no toolbar button is built and the else branch hides
            // ricaricaCreditoToolStripMenuItem. The feature then disappears from both the toolbar
            // and the menu.
            if (string.Compare(SettingsManager.GetConfiguration("RechargeVisible"), bool.TrueString, true) == 0)
            {
                ts = new ToolStripSeparator();
                this.toolStrip1.Items.Add(ts);

                this._rechargeButton = new ToolStripButton();
                this._rechargeButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                this._rechargeButton.Text = this._localizationManager.GetString("RechargeButton_Text");
                this._rechargeButton.Image = SettingsManager.GetImage("recharge.bmp");
                this._rechargeButton.ToolTipText = this._localizationManager.GetString("RechargeButton_ToolTipText");
                this._rechargeButton.Click += new System.EventHandler(this.OnNewRechargeButtonClick);
                this.toolStrip1.Items.Add(this._rechargeButton);
            }
            else
                this.ricaricaCreditoToolStripMenuItem.Visible = false;

            // Mirrors the recharge block. If the recharge block already created the separator, ts
            // is non-null and no second separator is added. When the setting is off,
            // creditoResiduoToolStripMenuItem is hidden instead.
            if (string.Compare(SettingsManager.GetConfiguration("CreditVisible"), bool.TrueString, true) == 0)
            {
                if (ts == null)
                {
                    ts = new ToolStripSeparator();                                                                
                    this.toolStrip1.Items.Add(ts);
                }

                this._creditButton = new ToolStripButton();
                this._creditButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                this._creditButton.Text = this._localizationManager.GetString("CreditButton_Text");
                this._creditButton.Image = SettingsManager.GetImage("credit.bmp");
                this._creditButton.ToolTipText = this._localizationManager.GetString("CreditButton_ToolTipText");                
                this._creditButton.Click += new System.EventHandler(this.OnNewCreditButtonClick);
                this.toolStrip1.Items.Add(this._creditButton);                
            }
            else
                this.creditoResiduoToolStripMenuItem.Visible = false;


            // AutoSize is turned off so the fixed Width of 180 takes effect. With AutoSize on, the
            // ToolStrip would size the box itself.
            _searchTextBox = new ToolStripTextBox("searchTextBox");
            _searchTextBox.Alignment = ToolStripItemAlignment.Right;
            _searchTextBox.ForeColor = System.Drawing.Color.Black;
            _searchTextBox.AutoSize = false;
            _searchTextBox.Width = 180;
            //Bind the event to the ToolstripTextbox           
            _searchTextBox.Enter += new EventHandler(_searchTextBox_Enter);
            // Enter, Leave, KeyPress and TextChanged are the hooks through which the search box
            // interacts with the rest of the form.
            _searchTextBox.Leave += new EventHandler(_searchTextBox_Leave);
            _searchTextBox.KeyPress += new KeyPressEventHandler(_searchTextBox_KeyPress);
            _searchTextBox.TextChanged += new EventHandler(_searchTextBox_TextChanged);

            // The search button uses the same fixed-size pattern as the box, with AutoSize off and
            // Width 75.
            _searchButton = new ToolStripButton();
            _searchButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            _searchButton.Text = this._localizationManager.GetString("SearchButton_Text");
            _searchButton.Image = SettingsManager.GetImage("magnifier.png");
            _searchButton.ToolTipText = this._localizationManager.GetString("SearchButton_ToolTipText");
            _searchButton.Alignment = ToolStripItemAlignment.Right;
            _searchButton.Click += new System.EventHandler(this._searchButton_Click);
            _searchButton.AutoSize = false;
            _searchButton.Width = 75;
            // Right-aligned ToolStrip items are laid out from the right edge in the order they are
            // added. Adding the button before the box puts the button at the far right with the
            // box to its left. Swapping these two lines swaps their positions.
            this.toolStrip1.Items.Add(_searchButton);
            this.toolStrip1.Items.Add(_searchTextBox);

            // Restores the normal cursor set aside at the top of the method.
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Controllo per l'invio delle spedizioni residue
        /// </summary>
        private void timerQueuedMessages_Tick(object sender, EventArgs e)
        {
            // Stays 0 when the count query throws. A failed query is therefore handled the same
            // way as an empty queue.
            int count = 0;

            // While SetUpForm waits on the update check, the tick does nothing at all, including
            // the folder caption refresh further down.
            if (SytaNorManagerStatus.EnterpriseStatus == SytaNorManagerStatus.CurrentStatus.STATUS_WAIT)            
                return;

            // SetUpForm sets STATUS_UPGRADE_TABLE, so UpgradeTable runs on the first tick after
            // start-up and after the update check. Setting STATUS_OK straight afterwards keeps
            // later ticks from running it again.
            if (SytaNorManagerStatus.EnterpriseStatus == SytaNorManagerStatus.CurrentStatus.STATUS_UPGRADE_TABLE)
            {
                UpgradeTable();
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.STATUS_OK;
            }
            
            //controlliamo che non ci siano errori nel caricamento delle risorse
            try
            {
                // A new manager is created on every tick. Any exception from creating it or from
                // counting collapses to a count of zero.
                SytaNorManager manager = new SytaNorManager();
                count = manager.CountAllQueuedMessages();
            }
            catch (Exception)
            {
                count = 0;
            }

            //** Messaggi in Invio ***
            if (count > 0 && _sendButton == null)
            {
                // The button is created only when messages are queued and none is showing yet, so
                // repeated ticks with a positive count do not add duplicates. It goes on
                // menuStrip1, right-aligned, in bold underlined red text. A positive count with
                // the button already present changes nothing.
                _sendButton = new ToolStripButton();
                _sendButton.Alignment = ToolStripItemAlignment.Right;
                _sendButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;                
                _sendButton.Text = this._localizationManager.GetString("SendButton_Text");
                _sendButton.Font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point);
                _sendButton.ForeColor = Color.Red;
                _sendButton.Image = SettingsManager.GetImage("logosytanor16.gif");
                _sendButton.ToolTipText = this._localizationManager.GetString("SendButton_ToolTipText");
                _sendButton.Click += new System.EventHandler(this.OnSendButtonClick);
                this.menuStrip1.Items.Add(_sendButton);
            }
            //** nessun messaggio in invio **
            else if (count == 0 && _sendButton != null)
            {
                // When the queue becomes empty, the button is removed, disposed and set to null.
                // Setting it to null lets a later tick with count > 0 create a fresh button. A
                // zero count with no button does nothing.
                this.menuStrip1.Items.Remove(_sendButton);
                _sendButton.Dispose();
                _sendButton = null;

            }

            //Aggiorno contatori delle cartelle
            SetNodesCaption();    

            //collezionatore dei rifiuti
            GC.Collect();
        }

        
        /// <summary>
        /// Switches the main area to the queued message grid. It hides the recipient grid, the
        /// browser and the home picture, and re-expands both panels of splitContainer2, undoing the
        /// initial layout set in SetUpForm. It also drops the cached _allRecipients and
        /// _searchHelper.
        /// </summary>
        private void ManageGlobalResources()
        {
            dgvQueuedMessages.Visible = true;
            RecipientsGridView.Visible = false;
            webBrowser1.Visible = false;
            Home_Pb.Visible = false;
            splitContainer2.Panel1Collapsed = false;
            splitContainer2.Panel2Collapsed = false;
            _allRecipients = null;

            // DataSource is cleared before Rows.Clear because DataGridView throws
            // InvalidOperationException when Rows.Clear is called on a data-bound grid. The block
            // runs only when the grid has rows.
            if (RecipientsGridView.RowCount > 0)
            {
                RecipientsGridView.DataSource = null;
                RecipientsGridView.Rows.Clear();
                RecipientsGridView.Refresh();
            }

            // Same unbind-then-clear order for the queued message grid.
            if (dgvQueuedMessages.RowCount > 0)
            {
                dgvQueuedMessages.DataSource = null;
                dgvQueuedMessages.Rows.Clear();
                dgvQueuedMessages.Refresh();
            }

            _searchHelper = null;

            //collezionatore dei rifiuti
            GC.Collect();
        }

        /// <summary>
        /// Runs the start-up sequence in a fixed order. First come the managers, status, cached
        /// strings and search mode. Then come the toolbar, tree, menu texts and recipient images,
        /// then the initial layout, and last the optional update check, which may set STATUS_WAIT.
        /// </summary>
        private void SetUpForm()
        {
            Cursor.Current = Cursors.WaitCursor;

            // The contacts manager is created before any toolbar, tree or search code runs further
            // down.
            _contactsManager = new ContactsManager();                        

            // Marks the table upgrade as pending. The timer runs UpgradeTable on its first tick
            // that is not blocked by STATUS_WAIT.
            SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.STATUS_UPGRADE_TABLE;

            // The recipient grid column captions are read once here and kept in fields rather than
            // looked up again later.
            _recipientGrid_Col_SMS = _localizationManager.GetString("RecipientGrid_Col_SMS");
            _recipientGrid_Col_Voip = _localizationManager.GetString("RecipientGrid_Col_Voip");            
            _recipientGrid_Col_Phone = _localizationManager.GetString("RecipientGrid_Col_Phone");
            _recipientGrid_Col_FAX = _localizationManager.GetString("RecipientGrid_Col_FAX");
            _recipientGrid_Col_MMS = _localizationManager.GetString("RecipientGrid_Col_MMS");
            _recipientGrid_Col_Lettera = _localizationManager.GetString("RecipientGrid_Col_Lettera");

            // The value is lowercased before matching, so "Advanced" and "ADVANCED" both select
            // ADV_MODE. Any value other than normal or advanced falls back to STD_MODE. ToLower is
            // called directly, so the setting must be present. In each case the two menu items'
            // Checked states are set to match the chosen mode.
            switch (SettingsManager.GetConfiguration("DefaultSearchMode").ToLower())
            {
                case "normal":
                    SytaNorManagerStatus.SytanorContactsSearchMode = SytaNorManagerStatus.CurrentSearchMode.STD_MODE;                                        
                    this.normaleToolStripMenuItem.Checked = true;
                    this.avanzataToolStripMenuItem.Checked = false;
                    break;

                case "advanced":
                    SytaNorManagerStatus.SytanorContactsSearchMode = SytaNorManagerStatus.CurrentSearchMode.ADV_MODE;
                    this.normaleToolStripMenuItem.Checked = false;
                    this.avanzataToolStripMenuItem.Checked = true;
                    break;

                default:
                    SytaNorManagerStatus.SytanorContactsSearchMode = SytaNorManagerStatus.CurrentSearchMode.STD_MODE;
                    this.normaleToolStripMenuItem.Checked = true;
                    this.avanzataToolStripMenuItem.Checked = false;
                    break;
            }

            // The item is hidden only when the setting equals "False" with any letter case. Any
            // other value shows it, including a missing one, since null never compares equal.
            if (string.Compare(SettingsManager.GetConfiguration("EnabeleRemoteAssisstant"), bool.FalseString, true) == 0)
                richiediAssistenzaToolStripMenuItem.Visible = false;
            else
                richiediAssistenzaToolStripMenuItem.Visible = true;

            // The window title comes from SettingsManager.GetString and is also kept in _appTitle.
            _appTitle = SettingsManager.GetString("App_Title");
            this.Text = _appTitle;

            //Configurazione spedition ProgressBar
            this.toolStripSpeditionProgressBar.Visible = false;
            // The progress bar starts hidden and at zero before any sending begins.
            this.toolStripSpeditionProgressBar.Value = 0;
            //Configurazione WebBrowser
            this.webBrowser1.Visible = false;
            // The browser is hidden and given placeholder document text until something else
            // displays it.
            this.webBrowser1.DocumentText = "Empty";

            DisablePasteButton();
            // The toolbar is built here, after the localization manager and settings read above,
            // because each button's text and image come from them.
            LoadToolbarButtons();
            EnableMessages();

            // CreateTreeNode runs before SetNodesCaption and before the Root node is selected
            // below. If no node named "Root" exists, Nodes["Root"] returns null and nothing ends
            // up selected.
            FillImageListFolders();
            LoadGuiImages();
            CreateTreeNode();
            SetNodesCaption();
            // The handlers read tvFolders.SelectedNode; Windows' tree selects its first node when
            // it gets the focus at start, Mono's does not.
            tvFolders.SelectedNode = tvFolders.Nodes["Root"];

            // Localization
            condividiRubricaToolStripMenuItem.Text = _localizationManager.GetString("InviaLetteraToolStrip_Text");
            // Each menu item's text is replaced with the localized string for its key. Several
            // items share a key, so they show the same text.
            rinominaToolStripMenuItem.Text = _localizationManager.GetString("rinominaToolStrip_Text");
            eliminaCartellaToolStripMenuItem.Text = _localizationManager.GetString("eliminaCartellaToolStrip_Text");
            nuovaCartellaToolStripTreeMenuItem.Text = _localizationManager.GetString("nuovaCartellaToolStrip_Text");
            DeleteAllMessagesToolStripMenuItem.Text = _localizationManager.GetString("DeleteAllMessagesToolStrip_Text");
            ImportaDaExcelToolStripMenuItem.Text = _localizationManager.GetString("ImportaDaExcelToolStrip_Text");
            SendletteraToolStripMenuItem.Text = _localizationManager.GetString("InviaLetteraToolStrip_Text");
            SendmessaggioVocaleToolStripMenuItem1.Text = _localizationManager.GetString("InviaPhoneToolStrip_Text");
            SendmMSToolStripMenuItem1.Text = _localizationManager.GetString("InviaMMSToolStrip_Text");
            SendfaxToolStripMenuItem1.Text = _localizationManager.GetString("InviaFAXToolStrip_Text");
            SendsMSToolStripMenuItem1.Text = _localizationManager.GetString("InviaSMSToolStrip_Text");
            inviaToolStripMenuItem1.Text = _localizationManager.GetString("InviaMessaggiToolStrip_Text");
            DeleteAllContactsToolStripMenuItem.Text = _localizationManager.GetString("EliminaTutti2ToolStrip_Text");
            DeleteSelectedContactsToolStripMenuItem.Text = _localizationManager.GetString("EliminaSelezionatiToolStrip_Text");
            eliminaToolStripMenuItem1.Text = _localizationManager.GetString("EliminaToolStrip_Text");
            incollaToolStripMenuItem.Text = _localizationManager.GetString("IncollaToolStrip_Text");
            copiaToolStripMenuItem.Text = _localizationManager.GetString("CopiaToolStrip_Text");
            tagliaToolStripMenuItem.Text = _localizationManager.GetString("TagliaToolStrip_Text");
            EditContactToolStripMenuItem.Text = _localizationManager.GetString("ModificaContattoToolStrip_Text");
            nuovoContattoToolStripMenuItem.Text = _localizationManager.GetString("NuovoContattoToolStrip_Text");
            SendAllMessagesToolStripMenuItem.Text = _localizationManager.GetString("btnInviaTuttiToolStrip_Text");
            btnSendSelectedMessage.Text = _localizationManager.GetString("btnInviaSelezionatoToolStrip_Text");
            inviaToolStripMenuItem.Text = _localizationManager.GetString("btnInviaToolStrip_Text");
            btnDeleteAllMessage.Text = _localizationManager.GetString("EliminaTuttiToolStrip_Text");
            btnDeleteSingleMessage.Text = _localizationManager.GetString("EliminaSelezionatoToolStrip_Text");
            eliminaToolStripMenuItem.Text = _localizationManager.GetString("EliminaToolStrip_Text");
            btnEditMessage.Text = _localizationManager.GetString("ModificaToolStrip_Text");
            nuovoMessaggioToolStripMenuItem.Text = _localizationManager.GetString("NuovoMessaggioToolStrip_Text");
            toolStripNewItem.Text = _localizationManager.GetString("NuovoToolStrip_Text");
            postaIbridaToolStripMenuItem.Text = _localizationManager.GetString("MessaggioPostaToolStrip_Text");
            messaggioVocaleToolStripMenuItem.Text = _localizationManager.GetString("MessaggioVocaleToolStrip_Text");
            mmsToolStripMenuItem.Text = _localizationManager.GetString("MessaggioMMSToolStrip_Text");
            faxToolStripMenuItem.Text = _localizationManager.GetString("MessaggioFAXToolStrip_Text");
            smsToolStripMenuItem.Text = _localizationManager.GetString("MessaggioSMSToolStrip_Text");
            esciToolStripMenuItem.Text = _localizationManager.GetString("EsciToolStrip_Text");
            richiediAssistenzaToolStripMenuItem.Text = _localizationManager.GetString("AssistenzaOnlineToolStrip_Text");
            avanzataToolStripMenuItem.Text = _localizationManager.GetString("ModoRicercaAvanzato_Text");
            modalitàDiRicercaToolStripMenuItem.Text = _localizationManager.GetString("AvanzateModoDiRicerca_Text");
            normaleToolStripMenuItem.Text = _localizationManager.GetString("ModoRicercaNormale_Text");
            esportaContattiInMicrosoftExcelToolStripMenuItem.Text = _localizationManager.GetString("AvanzateEsportaInExcel_ToolStrip_Text");
            avanzateToolStripMenuItem.Text = _localizationManager.GetString("AvanzateToolStrip_Text");
            importaToolStripMenuItem.Text = _localizationManager.GetString("RubricaImportaDaExcelToolStrip_Text");
            inserisciContattoToolStripMenuItem.Text = _localizationManager.GetString("RubricaInserisciContattoToolStrip_Text");
            rubricaToolStripMenuItem.Text = _localizationManager.GetString("RubricaToolStrip_Text");
            ricaricaCreditoToolStripMenuItem.Text = _localizationManager.GetString("RicaricaCreditoToolStrip_Text");
            creditoResiduoToolStripMenuItem.Text = _localizationManager.GetString("CreditoResiduoToolStrip_Text");
            creditoToolStripMenuItem.Text = _localizationManager.GetString("CreditoToolStrip_Text");
            OptionsToolStripMenuItem.Text = _localizationManager.GetString("ConfiguraToolStrip_Text");
            opzioniToolStripMenuItem.Text = _localizationManager.GetString("OpzioniToolStrip_Text");
            inviaMessaggioToolStripMenuItem.Text = _localizationManager.GetString("MessaggioToolStrip_Text");
            fileToolStripMenuItem.Text = _localizationManager.GetString("FileToolStrip_Text");

            //Immagini per griglia destinatari
            _imageListRecipients = new ImageList();
            // Twelve images, one "true" and one "false" entry for each of six channels. They are
            // stored under string keys, and code that shows the recipient grid images must look
            // them up by these exact names.
            _imageListRecipients.Images.Add("voip_mini_true", SettingsManager.GetImage("voip_mini_true.png"));
            _imageListRecipients.Images.Add("sms_mini_true", SettingsManager.GetImage("sms_mini_true.png"));
            _imageListRecipients.Images.Add("phone_mini_true", SettingsManager.GetImage("phone_mini_true.png"));
            _imageListRecipients.Images.Add("fax_mini_true", SettingsManager.GetImage("fax_mini_true.png"));
            _imageListRecipients.Images.Add("letter_mini_true", SettingsManager.GetImage("letter_mini_true.png"));
            _imageListRecipients.Images.Add("mms_mini_true", SettingsManager.GetImage("mms_mini_true.png"));
            _imageListRecipients.Images.Add("voip_mini_false", SettingsManager.GetImage("voip_mini_false.png"));
            _imageListRecipients.Images.Add("sms_mini_false", SettingsManager.GetImage("sms_mini_false.png"));
            _imageListRecipients.Images.Add("phone_mini_false", SettingsManager.GetImage("phone_mini_false.png"));
            _imageListRecipients.Images.Add("fax_mini_false", SettingsManager.GetImage("fax_mini_false.png"));
            _imageListRecipients.Images.Add("letter_mini_false", SettingsManager.GetImage("letter_mini_false.png"));
            _imageListRecipients.Images.Add("mms_mini_false", SettingsManager.GetImage("mms_mini_false.png"));

            // Sets the initial layout: both grids are hidden, the home picture fills its container
            // with its image centred, and Panel2 is collapsed. ManageGlobalResources later
            // reverses this when the queue view is shown.
            dgvQueuedMessages.Visible = false;
            RecipientsGridView.Visible = false;

            Home_Pb.Dock = DockStyle.Fill;
            Home_Pb.SizeMode = PictureBoxSizeMode.CenterImage;
            Home_Pb.Visible = true;
            splitContainer2.Panel2Collapsed = true;

            webBrowser1.Visible = false;
            // The browser stays hidden and search starts disabled until other code enables it.
            DisableSearch();

            // The update check runs only when the setting is exactly "1". During the check the
            // status is STATUS_WAIT, which makes timer ticks return immediately. The status then
            // returns to STATUS_UPGRADE_TABLE, so UpgradeTable still runs from the timer afterwards.
            if (SettingsManager.GetSetting("settings/sytanor/autoupdate") == "1")
            {

                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.STATUS_WAIT;
                // The version passed to CheckForUpdates is the ProductVersion from the file of the
                // executing assembly.
                FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                CheckForUpdates(myFileVersionInfo.ProductVersion);
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.STATUS_UPGRADE_TABLE;
            }

            // The normal cursor is restored only after the update check, which may have run above.
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// With disposing true, meaning it was called from Dispose() rather than a finalizer, this
        /// releases the designer components container if there is one. It then always calls the
        /// base Form so the window and its controls are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
