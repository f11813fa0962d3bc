/*
 * Runs the search bar of the main Enterprise form and some start-up chores: loading menu and
 * toolbar images, showing the menu entries for each message type according to configuration, and
 * offering software updates. A search starts from the toolbar text box or button. These check the
 * shared SytaNorManagerStatus.EnterpriseStatus, set _currentTask to Search and start the
 * SpeditionWorker background worker, and _currentTask records which job that worker is running.
 * Search does the lookup through _searchHelper and reports progress through the same worker, and
 * EndSearch reads the matching result collection from that helper and displays it. The search
 * button's label also serves as state: the handlers compare it with the localized search and
 * cancel texts to decide whether to start a search, cancel one or leave search mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using SytaNor.Framework.Utility.SoftwareUpdate;

namespace WinApplication
{
    using SytaNor.Clients.CommonForms.Utility;

    public partial class Enterprise : Form
    {
        /// <summary>
        /// A minimal empty HTML document followed by a NUL character.
        /// </summary>
        private const string BROWSER_EMPTY_STRING = "<HTML></HTML>\0";

        private RecipientCollection _allRecipients;

        private List<Recipient> _allRecipientsSorted;

        private ToolStripButton _voipButton;

        private ToolStripButton _phoneButton;

        private ToolStripButton _smsButton;

        private ToolStripButton _faxButton;

        private ToolStripButton _deliveryButton;

        private ToolStripButton _mmsButton;

        private ToolStripButton _rechargeButton;

        private ToolStripButton _creditButton;

        private ToolStripButton _searchButton;

        private ToolStripTextBox _searchTextBox;

        private LocalizationManager _localizationManager;

        private ContactsManager _contactsManager;

        private ToolStripButton _sendButton;

        private UserAccount _userAccount;

        /// <summary>
        /// Set to SpeditionWorkerTask.Search just before each RunWorkerAsync in this file, so the
        /// shared worker knows which job the run belongs to.
        /// </summary>
        private SpeditionWorkerTask _currentTask;

        /// <summary>
        /// Replaced by EnableSearch and set to null by DisableSearch. Search and EndSearch both
        /// read its FolderName and results without a null check, so EnableSearch must have run
        /// since the last DisableSearch.
        /// </summary>
        private SearchHelper _searchHelper;
        private ImageList _imageListRecipients;

        private IContainer components;
        private StatusStrip statusStrip1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem esciToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem informazioniSuSytaNorEnterpriseToolStripMenuItem;
        private ToolStrip toolStrip1;
        private SplitContainer splitContainer1;
        private ToolStripMenuItem inviaMessaggioToolStripMenuItem;
        private ToolStripMenuItem opzioniToolStripMenuItem;
        private ToolStripMenuItem smsToolStripMenuItem;
        private ToolStripMenuItem faxToolStripMenuItem;
        private ToolStripMenuItem messaggioVocaleToolStripMenuItem;
        private ToolStripMenuItem postaIbridaToolStripMenuItem;
        private ToolStripMenuItem creditoToolStripMenuItem;
        private ToolStripMenuItem creditoResiduoToolStripMenuItem;
        private ToolStripMenuItem ricaricaCreditoToolStripMenuItem;
        private NodeIcon _icon;
        private NodeTextBox _name;
        private TreeView tvFolders;
        private ImageList ilFolders;
        private SplitContainer splitContainer2;
        private DataGridView dgvQueuedMessages;
        private Timer timerQueuedMessages;
        private ToolStripMenuItem rubricaToolStripMenuItem;
        private ToolStripMenuItem inserisciContattoToolStripMenuItem;
        private WebBrowser webBrowser1;
        private DataGridView RecipientsGridView;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem eliminaToolStripMenuItem;
        private ToolStripMenuItem btnEditMessage;
        private ToolStripMenuItem inviaToolStripMenuItem;
        private ToolStripMenuItem SendAllMessagesToolStripMenuItem;
        private ToolStripMenuItem btnSendSelectedMessage;
        private ToolStripMenuItem btnDeleteAllMessage;
        private ToolStripMenuItem btnDeleteSingleMessage;
        private ContextMenuStrip ContactsMenuStrip;
        private ToolStripMenuItem eliminaToolStripMenuItem1;
        private ToolStripMenuItem DeleteSelectedContactsToolStripMenuItem;
        private ToolStripMenuItem DeleteAllContactsToolStripMenuItem;
        private ToolStripMenuItem EditContactToolStripMenuItem;
        private ToolStripStatusLabel StatusLabel;
        private ToolStripMenuItem importaToolStripMenuItem;
        private BackgroundWorker SpeditionWorker;
        private ToolStripProgressBar toolStripSpeditionProgressBar;
        private ToolStripMenuItem OptionsToolStripMenuItem;
        private ContextMenuStrip contextTreeMenuStrip;
        private ToolStripMenuItem toolStripNewItem;
        private ToolStripMenuItem ImportaDaExcelToolStripMenuItem;
        private ToolStripMenuItem DeleteAllMessagesToolStripMenuItem;
        private ToolStripMenuItem nuovaCartellaToolStripTreeMenuItem;
        private ToolStripMenuItem eliminaCartellaToolStripMenuItem;
        private ToolStripMenuItem tagliaToolStripMenuItem;
        private ToolStripMenuItem copiaToolStripMenuItem;
        private ToolStripMenuItem incollaToolStripMenuItem;
        private ToolStripMenuItem rinominaToolStripMenuItem;
        private ToolStripMenuItem avanzateToolStripMenuItem;
        private ToolStripMenuItem esportaContattiInMicrosoftExcelToolStripMenuItem;
        private ToolStripMenuItem nuovoContattoToolStripMenuItem;
        private ToolStripMenuItem nuovoMessaggioToolStripMenuItem;
        private ToolStripMenuItem inviaToolStripMenuItem1;
        private ToolStripMenuItem SendsMSToolStripMenuItem1;
        private ToolStripMenuItem SendfaxToolStripMenuItem1;
        private ToolStripMenuItem SendmessaggioVocaleToolStripMenuItem1;
        private ToolStripMenuItem SendletteraToolStripMenuItem;
        private ToolStripMenuItem modalitàDiRicercaToolStripMenuItem;
        private ToolStripMenuItem normaleToolStripMenuItem;
        private ToolStripMenuItem avanzataToolStripMenuItem;
        private PictureBox Home_Pb;
        private ToolStripMenuItem mmsToolStripMenuItem;
        private ToolStripMenuItem SendmMSToolStripMenuItem1;
        private ToolStripStatusLabel tstripContactsnumber;
        private ToolStripMenuItem richiediAssistenzaToolStripMenuItem;
        private ToolStripMenuItem condividiRubricaToolStripMenuItem;
        
        private void _searchTextBox_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resets the text colour to black whenever the box gets focus; the key-press handler and
        /// EndSearch reset it the same way.
        /// </summary>
        private void _searchTextBox_Enter(object sender, EventArgs e)
        {
            _searchTextBox.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Pressing Enter takes the same path as clicking the search button, including its start,
        /// cancel or leave decision. The colour reset below runs for every key, Enter or not.
        /// </summary>
        private void _searchTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                _searchButton_Click(sender, new EventArgs());
            }

            _searchTextBox.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Every edit that leaves text in the box asks for a search, so a search can start on each
        /// keystroke.
        /// </summary>
        private void _searchTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_searchTextBox.Text))
            {
                StartSearchThread();
            }
            else
            {
                // The box was emptied: restore the search label and magnifier icon, then re-run
                // the tree's selection handler for the current node to reload the folder view.
                _searchButton.Text = _localizationManager.GetString("SearchButton_Cerca_Text");
                _searchButton.Image = SettingsManager.GetImage("magnifier.png");
                _searchTextBox.Text = string.Empty;
                _searchTextBox.ReadOnly = false;
                tvFolders_AfterSelect(tvFolders, new TreeViewEventArgs(tvFolders.SelectedNode));
                _searchTextBox.Focus();
            }
        }

        /// <summary>
        /// Starts a search unless the worker is busy. When it is busy, the running job is cancelled
        /// and the status is forced back to Free, but no new search is started on this call.
        /// Example: typing "a" starts a search; typing "b" while that search runs only cancels it,
        /// and searching for "ab" waits for the next change to the text.
        /// </summary>
        private void StartSearchThread()
        {
            if (SpeditionWorker.IsBusy)
            {
                SpeditionWorker.CancelAsync();

                // Setting Free here lets the next call pass the Free check below without waiting
                // for the cancelled job to finish. _searchButton_Click does not reset the status
                // this way.
                SytaNorManagerStatus.EnterpriseStatus =
                    SytaNorManagerStatus.CurrentStatus.Free;
            }
            else
            {
                if (SytaNorManagerStatus.EnterpriseStatus ==
                    SytaNorManagerStatus.CurrentStatus.Free)
                {
                    // The progress bar runs from 0 to 100, matching the 10, 50 and 100 values that
                    // Search reports.
                    toolStripSpeditionProgressBar.Maximum = 100;
                    // The button switches to its cancel state only on the first search of a
                    // sequence, while it still shows the search label. Later keystrokes find the
                    // cancel label already set, skip this block and still start a new search
                    // below.
                    if (!string.IsNullOrEmpty(_searchTextBox.Text) &&
                        _searchButton.Text == _localizationManager.GetString("SearchButton_Cerca_Text"))
                    {
                        _searchButton.Text = _localizationManager.GetString("SearchButton_Annulla_Text");
                        _searchButton.Image = SettingsManager.GetImage("cancel.png");

                        // The browser pane is hidden so the results view can be seen.
                        if (webBrowser1.Visible)
                        {
                            webBrowser1.Visible = false;
                        }

                        toolStripSpeditionProgressBar.Value = 0;
                        toolStripSpeditionProgressBar.Visible = true;
                    }

                    // The task kind must be set before RunWorkerAsync, because the worker reads
                    // _currentTask to decide what to run.
                    _currentTask = SpeditionWorkerTask.Search;
                    SpeditionWorker.RunWorkerAsync();
                }
                else if (SytaNorManagerStatus.EnterpriseStatus == SytaNorManagerStatus.CurrentStatus.Table)
                {
                    System.Windows.Forms.MessageBox.Show(_localizationManager.GetString("Search_Mesage1"),
                        _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(_localizationManager.GetString("Search_Message2"),
                        _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Toggle handler whose state is the button label. When the worker is busy, a click only
        /// requests cancellation and leaves EnterpriseStatus alone. When the status is Free, there
        /// are three cases: text plus the search label starts a search; the cancel label or an
        /// empty box resets the bar and returns to the folder view; anything else does nothing.
        /// </summary>
        private void _searchButton_Click(object sender, EventArgs e)
        {
            // Both labels are read once so that the comparisons and assignments below use the same
            // localized strings.
            var cancelText = _localizationManager.GetString("SearchButton_Annulla_Text");
            var searchText = _localizationManager.GetString("SearchButton_Cerca_Text");
            if (SpeditionWorker.IsBusy)
            {
                SpeditionWorker.CancelAsync();
            }
            else
            {
                if (SytaNorManagerStatus.EnterpriseStatus ==
                    SytaNorManagerStatus.CurrentStatus.Free)
                {
                    toolStripSpeditionProgressBar.Maximum = 100;
                    // Unlike StartSearchThread, this branch starts the worker only when the label
                    // still reads search. A second click therefore never starts a second search.
                    if (!string.IsNullOrEmpty(_searchTextBox.Text) &&
                        _searchButton.Text == searchText)
                    {
                        _searchButton.Text = cancelText;
                        _searchButton.Image = SettingsManager.GetImage("cancel.png");

                        if (webBrowser1.Visible)
                        {
                            webBrowser1.Visible = false;
                        }

                        toolStripSpeditionProgressBar.Value = 0;
                        toolStripSpeditionProgressBar.Visible = true;
                        _currentTask = SpeditionWorkerTask.Search;
                        SpeditionWorker.RunWorkerAsync();
                    }
                    else if (_searchButton.Text == cancelText || string.IsNullOrEmpty(_searchTextBox.Text))
                    {
                        _searchButton.Text = searchText;
                        _searchButton.Image = SettingsManager.GetImage("magnifier.png");
                        _searchTextBox.Text = string.Empty;
                        _searchTextBox.ReadOnly = false;
                        LeaveSearch();
                        _searchTextBox.Focus();
                    }
                    else
                    {
                        // Reached when the box has text but the label matches neither localized
                        // string; the click is ignored.
                        return;
                    }
                }
                else if (SytaNorManagerStatus.EnterpriseStatus == SytaNorManagerStatus.CurrentStatus.Table)
                {
                    System.Windows.Forms.MessageBox.Show(_localizationManager.GetString("Search_Mesage1"),
                        _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(_localizationManager.GetString("Search_Message2"),
                        _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Creates a new SearchHelper, dropping any earlier results, and shows an empty, editable
        /// search bar. It then forces a garbage collection.
        /// </summary>
        private void EnableSearch()
        {
            _searchHelper = null;
            _searchHelper = new SearchHelper();
            _searchTextBox.Text = string.Empty;
            _searchTextBox.ForeColor = System.Drawing.Color.Black;
            _searchButton.Text = _localizationManager.GetString("SearchButton_Cerca_Text");
            _searchButton.Image = SettingsManager.GetImage("magnifier.png");
            _searchButton.Visible = true;
            _searchTextBox.ReadOnly = false;
            _searchTextBox.Visible = true;
            GC.Collect();
        }

        /// <summary>
        /// Hides the search bar and drops the helper, leaving the button in its search state for
        /// the next EnableSearch. Search or EndSearch must not run after this until EnableSearch
        /// runs again.
        /// </summary>
        private void DisableSearch()
        {
            _searchHelper = null;
            _searchTextBox.ForeColor = System.Drawing.Color.Black;
            _searchButton.Text = _localizationManager.GetString("SearchButton_Cerca_Text");
            _searchButton.Image = SettingsManager.GetImage("magnifier.png");
            _searchButton.Visible = false;
            _searchTextBox.Visible = false;
            _searchTextBox.ReadOnly = false;
            GC.Collect();
        }

        /// <summary>
        /// Runs the lookup for the folder named by _searchHelper.FolderName. Each sent/queued pair
        /// of a message type maps to one helper search, and the results stay in the helper for
        /// EndSearch. Because it calls SpeditionWorker.ReportProgress, it reports through the
        /// worker that runs the search.
        /// </summary>
        private void Search(string SearchText)
        {
            var timeBefore = DateTime.Now;
            // Ticks count 100-nanosecond units, so multiplying by 100 expresses the start time in
            // nanoseconds for the timing log.
            var ticks1 = timeBefore.Ticks*100;
            Log.Write("Start Search", ticks1.ToString("F"));
            SpeditionWorker.ReportProgress(10);
            // Message folders report 50% before searching; Contacts goes straight from 10 to 100.
            // A folder name matching no case runs no search, but progress still reaches 100.
            switch (_searchHelper.FolderName)
            {
                case "MessagesSentMms":
                case "MessagesQueuedMms":
                    SpeditionWorker.ReportProgress(50);

                    _searchHelper.SearchMMS(SearchText);
                    break;
                case "MessagesSentSms":
                case "MessagesQueuedSms":
                    SpeditionWorker.ReportProgress(50);

                    _searchHelper.SearchSMS(SearchText);
                    break;
                case "MessagesSentFax":
                case "MessagesQueuedFax":
                    SpeditionWorker.ReportProgress(50);

                    _searchHelper.SearchFAX(SearchText);
                    break;
                case "MessagesSentPhone":
                case "MessagesQueuedPhone":
                    SpeditionWorker.ReportProgress(50);

                    _searchHelper.SearchVoice(SearchText);
                    break;
                case "MessagesSentLetter":
                case "MessagesQueuedLetter":
                    SpeditionWorker.ReportProgress(50);

                    _searchHelper.SearchLetter(SearchText);
                    break;
                // Only the contact search logs how many items it found.
                case "Contacts":
                    _searchHelper.SearchContacts(SearchText);
                    Log.Write("Search", "Found " + _searchHelper.FindRecipientCollection.Count + " Items");
                    break;
            }


            SpeditionWorker.ReportProgress(100);

            var ticks2 = DateTime.Now.Ticks*100;
            // Both values are scaled the same way, so the difference is in nanoseconds. Example: a
            // 1.5 s search spans 15,000,000 ticks, which becomes 1,500,000,000 after scaling;
            // divided by 1e9 it is logged as "1.50 s".
            double timeElapsed = ticks2 - ticks1;

            Log.Write("End Search", (timeElapsed/1000000000.0).ToString("F") + " s");
        }

        /// <summary>
        /// Displays the results of the last Search, choosing the collection by the same FolderName
        /// switch, so it must use the helper that Search filled. It updates form controls, so it
        /// runs on the UI thread.
        /// </summary>
        private void EndSearch()
        {
            _searchTextBox.ForeColor = System.Drawing.Color.Black;
            switch (_searchHelper.FolderName)
            {
                case "MessagesSentMms":
                case "MessagesQueuedMms":
                    // Message results go to ShowList together with the helper's
                    // SearchMessageStatus, which decides how the list is shown.
                    ShowList(_searchHelper.FindMMSCollection, _searchHelper.SearchMessageStatus);
                    break;
                case "MessagesSentSms":
                case "MessagesQueuedSms":
                    ShowList(_searchHelper.FindSMSCollection, _searchHelper.SearchMessageStatus);
                    break;
                case "MessagesSentFax":
                case "MessagesQueuedFax":
                    ShowList(_searchHelper.FindFaxCollection, _searchHelper.SearchMessageStatus);
                    break;
                case "MessagesSentPhone":
                case "MessagesQueuedPhone":
                    ShowList(_searchHelper.FindVoiceCollection, _searchHelper.SearchMessageStatus);
                    break;
                case "MessagesSentLetter":
                case "MessagesQueuedLetter":
                    ShowList(_searchHelper.FindLetterCollection, _searchHelper.SearchMessageStatus);
                    break;
                case "Contacts":
                    // Only a contact search moves EnterpriseStatus to Found; message searches
                    // leave the status unchanged.
                    SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Found;
                    ShowRecipients(_searchHelper.FindRecipientCollection);
                    break;
            }

            _searchTextBox.Focus();
        }

        /// <summary>
        /// Leaves search mode by re-running the tree's selection handler for the current node,
        /// which reloads the unfiltered folder contents.
        /// </summary>
        private void LeaveSearch()
        {
            tvFolders_AfterSelect(tvFolders, new TreeViewEventArgs(tvFolders.SelectedNode));

            // While the status is Table, the status label keeps its current text; otherwise it
            // goes back to the application title.
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Table)
            {
                this.StatusLabel.Text = _appTitle;
            }
        }

        /// <summary>
        /// Shows a wait cursor while it checks for a newer version of the given CurrentVersion. The
        /// check runs only when Internet.Connected reports a connection.
        /// </summary>
        private void CheckForUpdates(string CurrentVersion)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (Internet.Connected())
            {
                var newSoftwareUpdate = new Update();
                newSoftwareUpdate.CheckForSytanorEnterpriseUpdates(CurrentVersion);
                if (newSoftwareUpdate.NewUpdateAvailable)
                {
                    // Asks a yes/no question with Yes as the default button; only Yes starts
                    // DoUpdate.
                    var diag = System.Windows.Forms.MessageBox.Show(_localizationManager.GetString("CheckForUpdates_NewUpdateFound"),
                        _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (diag == DialogResult.Yes)
                    {
                        newSoftwareUpdate.DoUpdate();
                    }
                }
            }

            // The arrow cursor comes back whether or not there was a connection or an update.
            Cursor.Current = Cursors.Arrow;
        }

        private void LoadGuiImages()
        {
            Cursor.Current = Cursors.WaitCursor;
            Icon = SettingsManager.GetIcon(SettingsManager.GetConfiguration("Icon"));
            // The contact-count label starts hidden.
            this.tstripContactsnumber.Visible = false;

            this.Home_Pb.Image = SettingsManager.GetImage(SettingsManager.GetConfiguration("HomeImageFileName"));
            // Opaque light grey (alpha 255, red, green and blue 240) behind the home picture.
            this.Home_Pb.BackColor = System.Drawing.Color.FromArgb(255, 240, 240, 240);
            
            inserisciContattoToolStripMenuItem.Image = SettingsManager.GetImage("user_add.png");
            nuovoContattoToolStripMenuItem.Image = inserisciContattoToolStripMenuItem.Image;
            eliminaToolStripMenuItem.Image = SettingsManager.GetImage("bin_closed.png");
            eliminaToolStripMenuItem1.Image = eliminaToolStripMenuItem.Image;
            btnDeleteSingleMessage.Image = SettingsManager.GetImage("bin.png");
            DeleteSelectedContactsToolStripMenuItem.Image = btnDeleteSingleMessage.Image;
            btnDeleteAllMessage.Image = btnDeleteSingleMessage.Image;
            DeleteAllContactsToolStripMenuItem.Image = btnDeleteSingleMessage.Image;
            DeleteAllMessagesToolStripMenuItem.Image = btnDeleteSingleMessage.Image;
            btnEditMessage.Image = SettingsManager.GetImage("page_white_edit.png");
            EditContactToolStripMenuItem.Image = btnEditMessage.Image;
            importaToolStripMenuItem.Image = SettingsManager.GetImage("page_white_excel.png");
            ImportaDaExcelToolStripMenuItem.Image = importaToolStripMenuItem.Image;
            esportaContattiInMicrosoftExcelToolStripMenuItem.Image = importaToolStripMenuItem.Image;
            modalitàDiRicercaToolStripMenuItem.Image = SettingsManager.GetImage("magnifier.png");
            rinominaToolStripMenuItem.Image = SettingsManager.GetImage("folder_edit.png");
            nuovoMessaggioToolStripMenuItem.Image = SettingsManager.GetImage("email_go.png");
            eliminaCartellaToolStripMenuItem.Image = SettingsManager.GetImage("cross.png");
            nuovaCartellaToolStripTreeMenuItem.Image = SettingsManager.GetImage("folder.png");
            ricaricaCreditoToolStripMenuItem.Image = SettingsManager.GetImage("recharge.bmp");
            creditoResiduoToolStripMenuItem.Image = SettingsManager.GetImage("credit.bmp");
            // The about entry gets localized text as well as its icon; every other line here sets
            // images only.
            informazioniSuSytaNorEnterpriseToolStripMenuItem.Text = _localizationManager.GetString("AboutStrip");
            mmsToolStripMenuItem.Image = SettingsManager.GetImage("mms.png");
            smsToolStripMenuItem.Image = SettingsManager.GetImage("sms.bmp");
            faxToolStripMenuItem.Image = SettingsManager.GetImage("fax.bmp");
            messaggioVocaleToolStripMenuItem.Image = SettingsManager.GetImage("phone.bmp");
            postaIbridaToolStripMenuItem.Image = SettingsManager.GetImage("posta.bmp");
            informazioniSuSytaNorEnterpriseToolStripMenuItem.Image = SettingsManager.GetImage("information.png");
            esciToolStripMenuItem.Image = SettingsManager.GetImage("door_out.png");
            inviaToolStripMenuItem.Image = SettingsManager.GetImage("page_white_go.png");
            inviaToolStripMenuItem1.Image = inviaToolStripMenuItem.Image;
            SendsMSToolStripMenuItem1.Image = SettingsManager.GetImage("sms.bmp");
            SendmMSToolStripMenuItem1.Image = SettingsManager.GetImage("mms.png");
            SendfaxToolStripMenuItem1.Image = SettingsManager.GetImage("fax.bmp");
            SendmessaggioVocaleToolStripMenuItem1.Image = SettingsManager.GetImage("phone.bmp");
            SendletteraToolStripMenuItem.Image = SettingsManager.GetImage("posta.bmp");
            // The context-menu send entries share the icon already loaded for the main send menu
            // item.
            btnSendSelectedMessage.Image = inviaToolStripMenuItem.Image;
            SendAllMessagesToolStripMenuItem.Image = btnSendSelectedMessage.Image;

            StatusLabel.Image = SettingsManager.GetImage(SettingsManager.GetConfiguration("StatusLabelImage"));
            tagliaToolStripMenuItem.Image = SettingsManager.GetImage("cut.png");
            copiaToolStripMenuItem.Image = SettingsManager.GetImage("page_copy.png");
            OptionsToolStripMenuItem.Image = SettingsManager.GetImage("options.bmp");
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Shows or hides each message type, phone, SMS, fax, MMS and letter, in both the message
        /// menu and the send submenu, so the two menus always agree. A configuration value shows
        /// the type only if it equals "True" ignoring case. Example: "true" or "TRUE" shows it;
        /// "1", "yes" or a missing value (null compares as unequal) hides it.
        /// </summary>
        private void EnableMessages()
        {
            Cursor.Current = Cursors.WaitCursor;
            // string.Compare with ignoreCase true returns 0 only for a case-insensitive match with
            // bool.TrueString.
            if (string.Compare(SettingsManager.GetConfiguration("PhoneVisible"), bool.TrueString, true) == 0)
            {
                messaggioVocaleToolStripMenuItem.Visible = true;
                SendmessaggioVocaleToolStripMenuItem1.Visible = true;
            }
            else
            {
                messaggioVocaleToolStripMenuItem.Visible = false;
                SendmessaggioVocaleToolStripMenuItem1.Visible = false;
            }

            if (string.Compare(SettingsManager.GetConfiguration("SmsVisible"), bool.TrueString, true) == 0)
            {
                smsToolStripMenuItem.Visible = true;
                SendsMSToolStripMenuItem1.Visible = true;
            }
            else
            {
                smsToolStripMenuItem.Visible = false;
                SendsMSToolStripMenuItem1.Visible = false;
            }

            if (string.Compare(SettingsManager.GetConfiguration("FaxVisible"), bool.TrueString, true) == 0)
            {
                faxToolStripMenuItem.Visible = true;
                SendfaxToolStripMenuItem1.Visible = true;
            }
            else
            {
                faxToolStripMenuItem.Visible = false;
                SendfaxToolStripMenuItem1.Visible = false;
            }

            if (string.Compare(SettingsManager.GetConfiguration("MmsVisible"), bool.TrueString, true) == 0)
            {
                mmsToolStripMenuItem.Visible = true;
                SendmMSToolStripMenuItem1.Visible = true;
            }
            else
            {
                mmsToolStripMenuItem.Visible = false;
                SendmMSToolStripMenuItem1.Visible = false;
            }

            if (string.Compare(SettingsManager.GetConfiguration("LetterVisible"), bool.TrueString, true) == 0)
            {
                postaIbridaToolStripMenuItem.Visible = true;
                SendletteraToolStripMenuItem.Visible = true;
            }
            else
            {
                postaIbridaToolStripMenuItem.Visible = false;
                SendletteraToolStripMenuItem.Visible = false;
            }

            // The cursor goes back to the arrow once all five types have been set.
            Cursor.Current = Cursors.Arrow;
        }
    }
}
