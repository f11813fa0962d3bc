/*
 * Handles the main window's menu commands and the message and contact grid it shows. UpgradeTable
 * is the central refresh: it reads the selected folder node and fills the grid or the HTML report
 * view, and most dialog and delete handlers call it again once their work succeeds. Many menu
 * items simply forward to shared button handlers, so one action has one code path. Contact
 * deletion is split into three steps: a Start method checks and sets up the shared SpeditionWorker
 * and records _currentTask; a worker-side method asks for confirmation and deletes; an End method
 * resets the progress bar and refreshes the grid. Copy, cut and paste of contacts share state in
 * _contactsManager.
 */
namespace WinApplication
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Diagnostics;
  using System.Windows.Forms;
  using System.Windows.Forms.VisualStyles;
  using SytaNor.Clients.CommonForms;
  using SytaNor.Clients.CommonForms.Utility;
  using SytaNor.Framework.BusinessLogic;
  using SytaNor.Framework.EntitiesAndCollections.Collections;
  using SytaNor.Framework.EntitiesAndCollections.Entities;
  using SytaNor.Framework.Utility;
  public partial class Enterprise : Form
  {
        /// <summary>
        /// Chooses what the right-hand area shows from the selected tree node's Name, so
        /// SelectedNode must not be null. Each call begins by showing dgvQueuedMessages and hiding
        /// the recipients grid and browser; individual cases then change this. For queued MMS, SMS,
        /// fax, phone and letter folders it fetches the queue, sets that node's font to bold when
        /// the queue has at least one item and to regular when it is empty, then lists it as
        /// InQueue. Sent folders list their items as Sent and never change the font.
        /// </summary>
        private void UpgradeTable()
    {
      // A fresh manager is created on every refresh; none is kept between calls.
      var emMan = new SytaNorManager();
      this.dgvQueuedMessages.Visible = true;
      this.RecipientsGridView.Visible = false;
      this.webBrowser1.Visible = false;
      switch (this.tvFolders.SelectedNode.Name)
      {
          case "MessagesQueuedMms":
            // The status label is rewritten only when the enterprise is not in the receiving
            // state, so a receiving message already on the label stays in place.
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.EnterpriseIsReceiving)
            {
              this.StatusLabel.Text = this._localizationManager.GetString("StatusLabel_Text_MMS");
            }

            var mmsList = emMan.GetQueuedMMS();
            if (mmsList.Count > 0)
            {
              // The node is found by key through Root, MessagesQueued and the child key; a string
              // key with no match gives null, so this line needs the tree to keep that exact
              // structure and those keys.
              this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedMms"].NodeFont = new System.Drawing.Font("Segoe UI", 8f, System.Drawing.FontStyle.Bold);
            }
            else
            {
              this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedMms"].NodeFont = new System.Drawing.Font("Segoe UI", 8f, System.Drawing.FontStyle.Regular);
            }

            this.ShowList(mmsList, MessageStatus.InQueue);
            break;
          case "MessagesQueuedSms":
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.EnterpriseIsReceiving)
            {
              this.StatusLabel.Text = this._localizationManager.GetString("StatusLabel_Text_SMS");
            }

            var smsList = emMan.GetQueuedSMS();
            if (smsList.Count > 0)
            {
              this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedSms"].NodeFont = new System.Drawing.Font("Segoe UI", 8f, System.Drawing.FontStyle.Bold);
            }
            else
            {
              this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedSms"].NodeFont = new System.Drawing.Font("Segoe UI", 8f, System.Drawing.FontStyle.Regular);
            }

            this.ShowList(smsList, MessageStatus.InQueue);
            break;
          case "MessagesQueuedFax":
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.EnterpriseIsReceiving)
            {
              this.StatusLabel.Text = this._localizationManager.GetString("StatusLabel_Text_FAX");
            }

            var faxList = emMan.GetQueuedFAX();
            if (faxList.Count > 0)
            {
              this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedFax"].NodeFont = new System.Drawing.Font("Segoe UI", 8f, System.Drawing.FontStyle.Bold);
            }
            else
            {
              this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedFax"].NodeFont = new System.Drawing.Font("Segoe UI", 8f, System.Drawing.FontStyle.Regular);
            }

            this.ShowList(faxList, MessageStatus.InQueue);
            break;
          case "MessagesQueuedPhone":
              if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.EnterpriseIsReceiving)
              {
                  this.StatusLabel.Text = this._localizationManager.GetString("StatusLabel_Text_Phone");
              }

              var voiceList = emMan.GetQueuedVoice();
            if (voiceList.Count > 0)
            {
              this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedPhone"].NodeFont = new System.Drawing.Font("Segoe UI", 8f, System.Drawing.FontStyle.Bold);
            }
            else
            {
              this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedPhone"].NodeFont = new System.Drawing.Font("Segoe UI", 8f, System.Drawing.FontStyle.Regular);
            }

            this.ShowList(voiceList, MessageStatus.InQueue);
            break;
          case "MessagesQueuedLetter":
              if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.EnterpriseIsReceiving)
              {
                  this.StatusLabel.Text = this._localizationManager.GetString("StatusLabel_Text_Letters");
              }

              var letterList = emMan.GetQueuedLetter();
            if (letterList.Count > 0)
            {
              this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedLetter"].NodeFont = new System.Drawing.Font("Segoe UI", 8f, System.Drawing.FontStyle.Bold);
            }
            else
            {
              this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedLetter"].NodeFont = new System.Drawing.Font("Segoe UI", 8f, System.Drawing.FontStyle.Regular);
            }

            this.ShowList(letterList, MessageStatus.InQueue);
            break;
          case "MessagesSentMms":
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.EnterpriseIsReceiving)
            {
              this.StatusLabel.Text = this._localizationManager.GetString("StatusLabel_Text_MMS");
            }

            var mmsSentList = emMan.GetSentMMS();
            this.ShowList(mmsSentList, MessageStatus.Sent);
            break;
          case "MessagesSentSms":
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.EnterpriseIsReceiving)
            {
              this.StatusLabel.Text = this._localizationManager.GetString("StatusLabel_Text_SMS");
            }

            var smsSentList = emMan.GetSentSMS();
            this.ShowList(smsSentList, MessageStatus.Sent);
            break;
          case "MessagesSentFax":
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.EnterpriseIsReceiving)
            {
              this.StatusLabel.Text = this._localizationManager.GetString("StatusLabel_Text_FAX");
            }

            var faxSentList = emMan.GetSentFAX();
            this.ShowList(faxSentList, MessageStatus.Sent);
            break;
          case "MessagesSentPhone":
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.EnterpriseIsReceiving)
            {
              this.StatusLabel.Text = this._localizationManager.GetString("StatusLabel_Text_Phone");
            }

            var voiceSentList = emMan.GetSentVoice();
            this.ShowList(voiceSentList, MessageStatus.Sent);
            break;
          case "MessagesSentLetter":
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.EnterpriseIsReceiving)
            {
              this.StatusLabel.Text = this._localizationManager.GetString("StatusLabel_Text_Letters");
            }

            var letterSentList = emMan.GetSentLetter();
            this.ShowList(letterSentList, MessageStatus.Sent);
            break;
          // The parent folder nodes show an HTML summary instead of a grid. Panel1 is collapsed
          // here, and nothing in this method sets it back to expanded.
          case "MessagesQueued":
            this.dgvQueuedMessages.Visible = false;
            this.RecipientsGridView.Visible = false;
            this.splitContainer2.Panel1Collapsed = true;
            this.webBrowser1.Visible = true;
            var htmlQueued = new HtmlView();
            this.webBrowser1.DocumentText = htmlQueued.GetQueuedReport(this._localizationManager);
            break;
          case "MessagesSent":
            this.dgvQueuedMessages.Visible = false;
            this.RecipientsGridView.Visible = false;
            this.splitContainer2.Panel1Collapsed = true;
            this.webBrowser1.Visible = true;
            var htmlSent = new HtmlView();
            this.webBrowser1.DocumentText = htmlSent.GetSentReport(this._localizationManager);
            break;
          // Only the node whose Name is exactly Contacts reaches this case; its subfolders have
          // other names and are handled under default.
          case "Contacts":
            this.UpgradeContacts(this.tvFolders.SelectedNode.Name);
            break;
          default:
              // Any node whose full path contains the configured contacts folder name, compared
              // with current culture and ignoring case, is treated as a contacts folder. For
              // example, with the setting "Rubrica", a path such as "Root\Rubrica\Clienti"
              // matches. Nodes that match neither a case nor this test change only the visibility
              // set at the top of the method.
              if (this.tvFolders.SelectedNode.FullPath.IndexOf(SettingsManager.GetConfiguration("DefaultContactsFolderName"), StringComparison.CurrentCultureIgnoreCase) > -1)
              {
                  this.UpgradeContacts(this.tvFolders.SelectedNode.Name);
              }

              break;
      }
    }
    
        /// <summary>
        /// Only a left-button double click opens the editor; the edit handler gets a plain
        /// EventArgs, not the mouse event data.
        /// </summary>
        private void dgvQueuedMessages_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.btnEditMessage_Click(sender, new EventArgs());
            }
        }

        private void messaggioVocaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OnNewPhoneButtonClick(sender, e);
        }

        private void mmsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OnNewMmsButtonClick(sender, e);
        }

        private void smsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OnNewSmsButtonClick(sender, e);
        }

        private void faxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OnNewFaxButtonClick(sender, e);
        }

        private void postaIbridaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OnNewPostalButtonClick(sender, e);
        }

        private void ricaricaCreditoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OnNewRechargeButtonClick(sender, e);
        }

        private void creditoResiduoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OnNewCreditButtonClick(sender, e);
        }

        private void configuraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OnNewSettingsButtonClick(sender, e);
        }

        private void nuovoContattoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.inserisciContattoToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Opens the new-contact dialog modally for the current contacts folder, using the selected
        /// node's text as the folder label. The view is rebuilt only when the dialog returns OK, so
        /// a cancelled dialog leaves the grid as it was.
        /// </summary>
        private void inserisciContattoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewRecipientForm newRecipientForm = new NewRecipientForm(this.GetContactsFolder(), this.tvFolders.SelectedNode.Text, this._localizationManager);
            if (newRecipientForm.ShowDialog() == DialogResult.OK)
            {
                this.UpgradeTable();
            }
        }

        private void esportaContattiInMicrosoftExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportToExcel exportToExcel = new ExportToExcel(_localizationManager);
            exportToExcel.Show();
        }

        /// <summary>
        /// Exit is refused while SpeditionWorker is busy; the user sees a warning and the
        /// application keeps running.
        /// </summary>
        private void esciToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Controllo se è in corso una spedizione
            if (this.SpeditionWorker.IsBusy)
            {
                MessageBox.Show(this._localizationManager.GetString("SytaNorManager_SendingInProgress_Status"), this._appTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            Application.Exit();
        }

        /// <summary>
        /// Opens one modal edit dialog for each selected row in turn, taking the contact code from
        /// the first cell. UpgradeTable runs after each dialog that returns OK, not once at the
        /// end.
        /// </summary>
        private void EditContactToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string code = string.Empty;
            SytaNorManager emanager = new SytaNorManager();
            foreach (DataGridViewRow dgvRow in this.RecipientsGridView.SelectedRows)
            {
                // The first cell must hold a value; a null cell would throw on ToString.
                code = dgvRow.Cells[0].Value.ToString();
                NewRecipientForm newRecipientForm = new NewRecipientForm(emanager.LoadRecipient(code), GetContactsFolder(), this.tvFolders.SelectedNode.Text, _localizationManager);
                if (newRecipientForm.ShowDialog() == DialogResult.OK)
                {
                    this.UpgradeTable();
                }
            }
        }

        private void importaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Import follows the same pattern as adding one contact: a modal dialog for the
            // current folder, with a refresh only on OK.
            ImportContacts importForm = new ImportContacts(this.GetContactsFolder(), this.tvFolders.SelectedNode.Text, _localizationManager);
            if (importForm.ShowDialog() == DialogResult.OK)
            {
                this.UpgradeTable();
            }
        }

        /// <summary>
        /// Creates an item that fits the selected folder. The contacts path test comes first, so
        /// any contacts folder opens the new-contact dialog whatever its Name. Otherwise a sent
        /// folder and the queued folder of the same type open the same composer; any other node,
        /// such as Root, does nothing.
        /// </summary>
        private void toolStripNewItem_Click(object sender, EventArgs e)
        {
            if (this.tvFolders.SelectedNode.FullPath.IndexOf(SettingsManager.GetConfiguration("DefaultContactsFolderName"), StringComparison.CurrentCultureIgnoreCase) > -1)
            {
                this.inserisciContattoToolStripMenuItem_Click(sender, e);
                return;
            }

            switch (this.tvFolders.SelectedNode.Name)
            {
                case "MessagesSentMms":
                case "MessagesQueuedMms":
                    this.OnNewMmsButtonClick(sender, e);
                    break;
                case "MessagesSentSms":
                case "MessagesQueuedSms":
                    this.OnNewSmsButtonClick(sender, e);
                    break;
                case "MessagesSentFax":
                case "MessagesQueuedFax":
                    this.OnNewFaxButtonClick(sender, e);
                    break;
                case "MessagesSentPhone":
                case "MessagesQueuedPhone":
                    this.OnNewPhoneButtonClick(sender, e);
                    break;
                case "MessagesSentLetter":
                case "MessagesQueuedLetter":
                    this.OnNewPostalButtonClick(sender, e);
                    break;
            }
        }

        private void ImportaDaExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.importaToolStripMenuItem_Click(sender, e);
        }

        private void DeleteAllMessagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.btnDeleteAllMessage_Click(sender, e);
        }

        /// <summary>
        /// Adds a child keyed NewFolder with the "rubrica" image, turns on label editing and
        /// expands the parent so the new node is visible when editing begins. The key lookup
        /// returns the first child keyed NewFolder, so if one already exists, editing starts on
        /// that earlier node.
        /// </summary>
        private void nuovaCartellaToolStripTreeMenuItem_Click(object sender, EventArgs e)
        {
            this.tvFolders.SelectedNode.Nodes.Add("NewFolder", this._localizationManager.GetString("NewFolderText"), "rubrica", "rubrica");
            this.tvFolders.LabelEdit = true;
            this.tvFolders.SelectedNode.Expand();
            this.tvFolders.SelectedNode.Nodes["NewFolder"].BeginEdit();
        }

        /// <summary>
        /// Copy records the source folder and the operation, then takes a snapshot of the selected
        /// grid rows into _contactsManager; the data is read at this point, not when pasting.
        /// </summary>
        private void copiaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EnablePasteButton();
            this._contactsManager.SourceFolder = this.tvFolders.SelectedNode.Name;
            this._contactsManager.ContactsOperation = ContactsManager.Operation.Copy;
            this._contactsManager.LoadSelectedData(this.RecipientsGridView);
        }

        /// <summary>
        /// Paste sets the destination to the current node before calling Paste, then reloads that
        /// folder so the moved or copied contacts appear.
        /// </summary>
        private void incollaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DisablePasteButton();
            this._contactsManager.DestinationFolder = this.tvFolders.SelectedNode.Name;
            this._contactsManager.Paste();
            this.ShowContacts(this.tvFolders.SelectedNode.Name);
        }

        /// <summary>
        /// Cut stores the same state as copy but with the Cut operation, so the effect on the
        /// source folder is left to _contactsManager when it pastes.
        /// </summary>
        private void tagliaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EnablePasteButton();
            this._contactsManager.SourceFolder = this.tvFolders.SelectedNode.Name;
            this._contactsManager.ContactsOperation = ContactsManager.Operation.Cut;
            this._contactsManager.LoadSelectedData(this.RecipientsGridView);
        }

        /// <summary>
        /// The current label text is saved in _oldContactsFolderName before editing begins, because
        /// the edit replaces the node text.
        /// </summary>
        private void rinominaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this._oldContactsFolderName = this.tvFolders.SelectedNode.Text;
            this.tvFolders.LabelEdit = true;
            this.tvFolders.SelectedNode.BeginEdit();
        }

        private void informazioniSuSytaNorEnterpriseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm newAboutForm = new AboutForm(this._localizationManager);
            newAboutForm.Show();
        }

        private void nuovoMessaggioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.toolStripNewItem_Click(sender, e);
        }

        /// <summary>
        /// The two search-mode items act as a pair: checking one unchecks the other, and the choice
        /// is stored in the shared SytaNorManagerStatus so other code sees it.
        /// </summary>
        private void normaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.normaleToolStripMenuItem.Checked = true;
            this.avanzataToolStripMenuItem.Checked = false;
            SytaNorManagerStatus.SytanorContactsSearchMode = SytaNorManagerStatus.CurrentSearchMode.Standard;
        }

        private void avanzataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.avanzataToolStripMenuItem.Checked = true;
            this.normaleToolStripMenuItem.Checked = false;
            SytaNorManagerStatus.SytanorContactsSearchMode = SytaNorManagerStatus.CurrentSearchMode.Advanced;
        }
        /// <summary>
        /// The support page is opened through the shell only when Internet.Connected reports a
        /// connection; otherwise a localized message is shown and nothing is launched.
        /// </summary>
        private void richiediAssistenzaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Internet.Connected())
            {
                System.Diagnostics.Process.Start("http://eu.ntrsupport.com/inquiero/anonymous2.asp?skclient=&lang=it&con=0&online=0&bonline=0&hdcli=&usrrand=1532553000494726837&login=YOUR_LOGIN_ID&surpre=&sur=&oper=YOUR_OPERATOR&cat=&cob=&txtcolor=&bgcolor=&buttoncolor=&ref=&ref2=&tframe=&url=http%3A//eu.ntrsupport.com/web/button.asp&hd=&hduser=&URLOffline=&URLbusy=&TransferMsg=1&disableRD=&t=&k=");
            }
            else
            {
                MessageBox.Show(_localizationManager.GetString("RemoteAssistance"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Picks the delete path by comparing the number of selected rows with the number of
        /// recipients loaded for the folder. When they are equal, for example 12 of 12, the whole
        /// folder is deleted in one call; otherwise, say 3 of 12, each selected code is deleted one
        /// at a time.
        /// </summary>
        private void DeleteSelectedContactsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SytaNorManager emanager = new SytaNorManager();
            if (this.RecipientsGridView.SelectedRows.Count == emanager.LoadRecipientsLazy(this.tvFolders.SelectedNode.Name).Count)
            {
                this.StartDeleteAllContacts();
            }
            else
            {
                this.StartDeleteSelectedContacts();
            }
        }

        /// <summary>
        /// Prepares a background deletion of the selected contacts. It stops early with a busy
        /// message if the worker is already running, because RunWorkerAsync cannot start a second
        /// job at the same time.
        /// </summary>
        private void StartDeleteSelectedContacts()
        {
            if (this.SpeditionWorker.IsBusy)
            {
                this.ShowBusyMessage();
                return;
            }

            this.webBrowser1.Visible = false;
            // The progress bar is set up only when the enterprise is not receiving; in the
            // receiving state it is not touched.
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.EnterpriseIsReceiving)
            {
                this.toolStripSpeditionProgressBar.Maximum = 100;
                this.toolStripSpeditionProgressBar.Visible = true;
            }

            // Codes are copied into a list on the UI thread before the worker starts, so the
            // deletion does not read the grid while it runs.
            List<string> _codesForSelectedRows = new List<string>();
            foreach (DataGridViewRow dgvRow in this.RecipientsGridView.SelectedRows)
            {
                _codesForSelectedRows.Add(this.RecipientsGridView.Rows[dgvRow.Index].Cells[0].Value.ToString());
            }

            // _currentTask is set before RunWorkerAsync so it already names this job when the
            // worker starts.
            this._currentTask = SpeditionWorkerTask.DeleteSelectedContacts;
            this.SpeditionWorker.RunWorkerAsync(_codesForSelectedRows);
        }

        /// <summary>
        /// Asks for confirmation, then deletes each code and reports progress after each one. Codes
        /// must be a List&lt;string&gt;; any other object gives null from the cast and the Count
        /// call throws. It returns true only when the user answers Yes and at least one code was
        /// processed.
        /// </summary>
        private bool DeleteSelectedContacts(object Codes)
        {
            bool result = false;
            string bufferMessage = string.Empty;
            // The wording switches between singular and plural by the number of codes passed in.
            if ((Codes as List<string>).Count == 1)
            {
                bufferMessage = this._localizationManager.GetString("DeleteSelectedContacts_Message1");
            }
            else
            {
              bufferMessage = this._localizationManager.GetString("DeleteSelectedContacts_Message2");
            }

            if (MessageBox.Show(bufferMessage, this._appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SytaNorManager emanager = new SytaNorManager();
                int i = 0;
                // Integer division: with 3 selected rows each step is 33, so progress reports 33,
                // 66, 99 before the final 100. With more than 100 rows the step is 0 and the bar
                // stays empty until the end. An empty code list would throw here, so the list
                // must not be empty when this runs.
                int completion = 100 / (Codes as List<string>).Count;

                foreach (string code in Codes as List<string>)
                {
                    // Each deletion is a separate manager call, so a failure partway through
                    // leaves the earlier contacts already deleted.
                    emanager.DeleteRecipeint(code);
                    this.SpeditionWorker.ReportProgress((completion * i) + completion);
                    i++;
                    result = true;
                }

                // A final 100 is reported so the bar fills even when integer division left it
                // short.
                this.SpeditionWorker.ReportProgress(100);
            }

            return result;
        }

        /// <summary>
        /// Hides the progress bar again and resets it to zero, mirroring the receiving-state check
        /// used at start. The selected rows are removed from the grid, then UpgradeTable reloads
        /// the view from the manager.
        /// </summary>
        private void EndDeleteSelectedContacts()
        {
            this.webBrowser1.Visible = false;
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.EnterpriseIsReceiving)
            {
                this.toolStripSpeditionProgressBar.Visible = false;
                this.toolStripSpeditionProgressBar.Value = 0;
            }

            foreach (DataGridViewRow dgvRow in this.RecipientsGridView.SelectedRows)
            {
                this.RecipientsGridView.Rows.RemoveAt(dgvRow.Index);
            }

            this.RecipientsGridView.Refresh();
            this.UpgradeTable();
        }

        private void DeleteAllContactsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.StartDeleteAllContacts();
        }

        /// <summary>
        /// Same setup as the selected-contacts path, but the worker gets no argument. The folder
        /// name is stored in _currentDeleteFolder so the deletion uses the folder that was selected
        /// when the job began, even if the selection changes while it runs.
        /// </summary>
        private void StartDeleteAllContacts()
        {
            if (this.SpeditionWorker.IsBusy)
            {
                this.ShowBusyMessage();
                return;
            }
            this.webBrowser1.Visible = false;
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.EnterpriseIsReceiving)
            {
                this.toolStripSpeditionProgressBar.Maximum = 100;
                this.toolStripSpeditionProgressBar.Visible = true;
            }

            this._currentDeleteFolder = this.tvFolders.SelectedNode.Name;
            this._currentTask = SpeditionWorkerTask.DelteAllContacts;
            this.SpeditionWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Asks once for confirmation, then removes every recipient in the stored folder with one
        /// manager call. It returns false when the user answers No, and nothing is deleted.
        /// </summary>
        private bool DeleteAllContacts()
        {
            bool result = false;
            if (MessageBox.Show(this._localizationManager.GetString("DeleteAllContacts_Message1"), this._appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SytaNorManager emanager = new SytaNorManager();
                emanager.DeleteAllRecipeintsInFolder(this._currentDeleteFolder);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Resets the progress bar under the same status check as at start, then empties the
        /// recipients grid without reloading the folder.
        /// </summary>
        private void EndDeleteAllContacts()
        {
            this.webBrowser1.Visible = false;
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.EnterpriseIsReceiving)
            {
                this.toolStripSpeditionProgressBar.Visible = false;
                this.toolStripSpeditionProgressBar.Value = 0;
            }

            this.ClearRecipeintsGridViewTable();
        }
    }
}
