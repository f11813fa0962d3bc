/*
 * Handles the main window's folder tree and opens single messages in a partial of the Enterprise
 * form. When a folder node is selected, tvFolders_AfterSelect branches on the node's Name. Queued
 * and sent message folders load their items from a SytaNorManager into the grid, report folders
 * render HTML into the browser, and contact folders go to ShowContacts. The search helper is
 * pointed at whichever message folder is shown. The ShowXMessage helpers depend on that same
 * selection: they read an id from the grid row and decide between the queued and the sent lookup
 * by the selected node's Name. Folder deletion asks for confirmation, moves the stored
 * contacts-folder setting off the folder being removed, then deletes the node from the store and
 * from the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using SytaNor.Clients.CommonForms;
using SytaNor.Clients.CommonForms.Utility;
using SytaNor.Clients.ExtendedControls;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using SytaNor.Framework.Utility.Messaging;

using System.Drawing.Drawing2D;






namespace WinApplication
{
    public partial class Enterprise : Form
    {
        #region Events


        /// <summary>
        /// Rebuilds the right-hand view for the selected folder node. Each case depends on node
        /// Names exactly matching the string literals below, and on the queued nodes sitting under
        /// Root &gt; MessagesQueued, because their fonts are looked up by that path.
        /// </summary>
        private void tvFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {

            // If the background worker is still running, the handler only shows a busy notice and
            // resets cursor and status text. It returns before any grid, panel or search state is
            // touched, so the previous view stays as it was.
            if (SpeditionWorker.IsBusy)
            {
                ShowBusyMessage();
                Cursor.Current = Cursors.Arrow;
                StatusLabel.Text = _appTitle;
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            // One manager serves every message case. The contacts cases and the default case null
            // it out because they do not load messages through it.
            SytaNorManager msgManager = new SytaNorManager();

            ManageGlobalResources();

            tstripContactsnumber.Visible = false;

            switch (e.Node.Name)
            {
                #region FOLDERS

                #region ROOT
                // The root node shows the home picture filling the area, collapses the lower split
                // panel, hides the browser and both grids, and turns search off.
                case ("Root"):
                    dgvQueuedMessages.Visible = false;
                    RecipientsGridView.Visible = false;
                    Home_Pb.Dock = DockStyle.Fill;
                    Home_Pb.SizeMode = PictureBoxSizeMode.CenterImage;
                    Home_Pb.Visible = true;

                    splitContainer2.Panel2Collapsed = true;
                    webBrowser1.Visible = false;
                    DisableSearch();
                    break;
                #endregion

                #region MESSAGES QUEUED MMS
                case ("MessagesQueuedMms"):

                    // The folder-specific status text is written only while the enterprise status
                    // is not Disconnected. Otherwise the label keeps whatever text it already had.
                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Disconnected)
                    {
                        StatusLabel.Text = _localizationManager.GetString("StatusLabel_Text_MMS");

                    }
                    MMSCollection mmsQueued = msgManager.GetQueuedMMS();
                    Font mmsQueuedfont = null;

                    // The tree node is set to a bold font when anything is waiting and to a
                    // regular font when the folder is empty. For example, 3 queued MMS make the
                    // node bold, and 0 make it regular. Only queued folders get this treatment;
                    // the sent cases leave their fonts unchanged.
                    if (mmsQueued.Count > 0)
                    {
                        mmsQueuedfont = new Font("Segoe UI", 8f, FontStyle.Bold);
                    }
                    else
                    {
                        mmsQueuedfont = new Font("Segoe UI", 8f, FontStyle.Regular);
                    }

                    tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedMms"].NodeFont = mmsQueuedfont;
                    // The toolbar counter is a localized prefix followed by the item count, so an
                    // empty folder reads as that prefix plus 0.
                    tstripContactsnumber.Text = _localizationManager.GetString("StripQueuedMMSCount") + mmsQueued.Count;
                    ShowList(mmsQueued, MessageStatus.Queued);
                    tstripContactsnumber.Visible = true;

                    // Search is enabled first. Then the helper is given the queued status and this
                    // node's Name, so later searches are scoped to the folder being shown.
                    EnableSearch();
                    _searchHelper.SearchMessageStatus = MessageStatus.Queued;
                    _searchHelper.FolderName = "MessagesQueuedMms";

                    break;
                #endregion

                #region MESSAGES QUEUED SMS
                case ("MessagesQueuedSms"):

                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Disconnected)
                    {
                        StatusLabel.Text = _localizationManager.GetString("StatusLabel_Text_SMS");

                    }
                    SmsCollection smsQueued = msgManager.GetQueuedSMS();
                    Font smsQueuedfont = null;
                    if (smsQueued.Count > 0)
                    {
                        smsQueuedfont = new Font("Segoe UI", 8f, FontStyle.Bold);
                    }
                    else
                    {
                        smsQueuedfont = new Font("Segoe UI", 8f, FontStyle.Regular);
                    }

                    // The same bold-when-non-empty rule as the MMS case, applied to the SMS node
                    // under MessagesQueued.
                    tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedSms"].NodeFont = smsQueuedfont;
                    tstripContactsnumber.Text = _localizationManager.GetString("StripQueuedSMSCount") + smsQueued.Count;
                    ShowList(smsQueued, MessageStatus.Queued);
                    tstripContactsnumber.Visible = true;

                    EnableSearch();
                    _searchHelper.SearchMessageStatus = MessageStatus.Queued;
                    _searchHelper.FolderName = "MessagesQueuedSms";

                    break;
                #endregion

                #region MESSAGES QUEUED FAX
                case ("MessagesQueuedFax"):

                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Disconnected)
                    {
                        StatusLabel.Text = _localizationManager.GetString("StatusLabel_Text_FAX");
                    }
                    FaxCollection faxQueued = msgManager.GetQueuedFAX();

                    Font faxQueuedfont = null;
                    // Fax folder: bold when at least one fax is queued, regular when none are.
                    if (faxQueued.Count > 0)
                    {
                        faxQueuedfont = new Font("Segoe UI", 8f, FontStyle.Bold);
                    }
                    else
                    {
                        faxQueuedfont = new Font("Segoe UI", 8f, FontStyle.Regular);
                    }

                    tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedFax"].NodeFont = faxQueuedfont;
                    tstripContactsnumber.Text = _localizationManager.GetString("StripQueuedFAXCount") + faxQueued.Count;
                    ShowList(faxQueued, MessageStatus.Queued);
                    tstripContactsnumber.Visible = true;

                    EnableSearch();
                    _searchHelper.SearchMessageStatus = MessageStatus.Queued;
                    _searchHelper.FolderName = "MessagesQueuedFax";

                    break;
                #endregion

                #region MESSAGES QUEUED PHONE

                case ("MessagesQueuedPhone"):
                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Disconnected)
                    {
                        StatusLabel.Text = _localizationManager.GetString("StatusLabel_Text_Phone");
                    }
                    VoiceCollection voiceQueued = msgManager.GetQueuedVoice();

                    Font voiceQueuedfont = null;
                    // Phone folder uses the same font rule as the other queued folders. In
                    // addition, EnsureVisible expands and scrolls the tree so this node can be
                    // seen.
                    if (voiceQueued.Count > 0)
                    {
                        voiceQueuedfont = new Font("Segoe UI", 8f, FontStyle.Bold);
                    }
                    else
                    {
                        voiceQueuedfont = new Font("Segoe UI", 8f, FontStyle.Regular);
                    }

                    tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedPhone"].NodeFont = voiceQueuedfont;
                    tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedPhone"].EnsureVisible();
                    tstripContactsnumber.Text = _localizationManager.GetString("StripQueuedPhoneCount") + voiceQueued.Count;
                    ShowList(voiceQueued, MessageStatus.Queued);
                    tstripContactsnumber.Visible = true;

                    EnableSearch();
                    _searchHelper.SearchMessageStatus = MessageStatus.Queued;
                    _searchHelper.FolderName = "MessagesQueuedPhone";

                    break;

                #endregion

                #region  MESSAGES QUEUED LETTER

                case ("MessagesQueuedLetter"):
                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Disconnected)
                    {
                        StatusLabel.Text = _localizationManager.GetString("StatusLabel_Text_Contacts");
                    }
                    LetterCollection letterQueued = msgManager.GetQueuedLetter();
                    Font letterQueuedfont = null;
                    // The letter folder follows the phone case, including EnsureVisible. Its
                    // status text uses the contacts status key.
                    if (letterQueued.Count > 0)
                    {
                        letterQueuedfont = new Font("Segoe UI", 8f, FontStyle.Bold);
                    }
                    else
                    {
                        letterQueuedfont = new Font("Segoe UI", 8f, FontStyle.Regular);
                    }

                    tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedLetter"].NodeFont = letterQueuedfont;
                    tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedLetter"].EnsureVisible();
                    tstripContactsnumber.Text = _localizationManager.GetString("StripQueuedLetterCount") + letterQueued.Count;
                    ShowList(letterQueued, MessageStatus.Queued);
                    tstripContactsnumber.Visible = true;

                    EnableSearch();
                    _searchHelper.SearchMessageStatus = MessageStatus.Queued;
                    _searchHelper.FolderName = "MessagesQueuedLetter";

                    break;
                #endregion
                #region MESSAGES SENT SMS
                case ("MessagesSentSms"):
                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Disconnected)
                    {
                        StatusLabel.Text = _localizationManager.GetString("StatusLabel_Text_SMS");
                    }

                    // Sent folders load with MessageStatus.Sended and only set the counter, list
                    // and search scope. Their node fonts are not touched.
                    SmsCollection smsSent = msgManager.GetSentSMS();
                    tstripContactsnumber.Text = _localizationManager.GetString("StripSentSMSCount") + smsSent.Count;
                    ShowList(smsSent, MessageStatus.Sended);

                    tstripContactsnumber.Visible = true;
                    EnableSearch();
                    _searchHelper.SearchMessageStatus = MessageStatus.Sended;
                    _searchHelper.FolderName = "MessagesSentSms";
                    break;
                #endregion

                #region MESSAGES SENT MMS
                case ("MessagesSentMms"):
                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Disconnected)
                    {
                        StatusLabel.Text = _localizationManager.GetString("StatusLabel_Text_MMS");
                    }
                    MMSCollection mmsSent = msgManager.GetSentMMS();

                    tstripContactsnumber.Text = _localizationManager.GetString("StripSentMMSCount") + mmsSent.Count;
                    ShowList(mmsSent, MessageStatus.Sended);

                    tstripContactsnumber.Visible = true;
                    EnableSearch();
                    _searchHelper.SearchMessageStatus = MessageStatus.Sended;
                    _searchHelper.FolderName = "MessagesSentMms";
                    break;
                #endregion

                #region MESSAGES SENT FAX
                case ("MessagesSentFax"):
                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Disconnected)
                    {
                        StatusLabel.Text = _localizationManager.GetString("StatusLabel_Text_FAX");
                    }
                    FaxCollection faxSent = msgManager.GetSentFAX();

                    tstripContactsnumber.Text = _localizationManager.GetString("StripSentFAXCount") + faxSent.Count;
                    ShowList(faxSent, MessageStatus.Sended);
                    tstripContactsnumber.Visible = true;

                    EnableSearch();
                    _searchHelper.SearchMessageStatus = MessageStatus.Sended;
                    _searchHelper.FolderName = "MessagesSentFax";
                    break;
                #endregion

                #region MESSAGES SENT PHONE
                case ("MessagesSentPhone"):
                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Disconnected)
                    {
                        StatusLabel.Text = _localizationManager.GetString("StatusLabel_Text_Phone");

                    }
                    VoiceCollection voiceSent = msgManager.GetSentVoice();

                    tstripContactsnumber.Text = _localizationManager.GetString("StripSentPhoneCount") + voiceSent.Count;
                    ShowList(voiceSent, MessageStatus.Sended);
                    tstripContactsnumber.Visible = true;

                    EnableSearch();
                    _searchHelper.SearchMessageStatus = MessageStatus.Sended;
                    _searchHelper.FolderName = "MessagesSentPhone";
                    break;

                #endregion

                #region  MESSAGES SENT LETTER
                case ("MessagesSentLetter"):
                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Disconnected)
                    {
                        StatusLabel.Text = _localizationManager.GetString("StatusLabel_Text_Contacts");
                    }
                    LetterCollection letterSent = msgManager.GetSentLetter();

                    tstripContactsnumber.Text = _localizationManager.GetString("StripSentLetterCount") + letterSent.Count;
                    ShowList(letterSent, MessageStatus.Sended);
                    tstripContactsnumber.Visible = true;

                    EnableSearch();
                    _searchHelper.SearchMessageStatus = MessageStatus.Sended;
                    _searchHelper.FolderName = "MessagesSentLetter";
                    break;
                #endregion

                #region MESSAGES QUEUED
                // This parent node shows a summary rather than a list. It collapses the upper
                // split panel, hides both grids and fills the browser with the HTML
                // queued-messages report. Search is turned off because no folder list is showing.
                case ("MessagesQueued"):// element to get a report of queued messages
                    dgvQueuedMessages.Visible = false;
                    RecipientsGridView.Visible = false;

                    splitContainer2.Panel1Collapsed = true;
                    webBrowser1.Visible = true;

                    HtmlView queuedView = new HtmlView();
                    webBrowser1.DocumentText = queuedView.GetQueuedReport(_localizationManager);
                    DisableSearch();

                    break;

                #region MESSAGES SENT
                // Works like the queued report, but fills the browser with the sent-messages
                // report built by HtmlView.
                case ("MessagesSent"):// element to get a report of sent messages
                    dgvQueuedMessages.Visible = false;
                    RecipientsGridView.Visible = false;

                    splitContainer2.Panel1Collapsed = true;
                    webBrowser1.Visible = true;

                    HtmlView sentView = new HtmlView();
                    webBrowser1.DocumentText = sentView.GetSentReport(_localizationManager);
                    DisableSearch();

                    break;
                #endregion


                #endregion

                #endregion
                #region CONTACTS

                #region CONTACTS FOLDER

                // The contacts root passes its own Name to ShowContacts, which fills the view with
                // that folder's contacts. Unlike the message folders, this case does not call
                // EnableSearch here.
                case "Contacts":

                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Disconnected)
                        StatusLabel.Text = _localizationManager.GetString("StatusLabel_Text_Contacts");

                    msgManager = null;
                    ShowContacts(e.Node.Name);
            
                    tstripContactsnumber.Visible = true;
                    
                    break;

                #endregion

                #region SINGLE CONTACT

                // Any other node counts as a contacts subfolder when its FullPath contains the
                // configured default contacts folder name anywhere. The match ignores case using
                // the current culture. A node whose path has no such text just hides both grids
                // and turns search off.
                default:
                    msgManager = null;

                    if (tvFolders.SelectedNode.FullPath.IndexOf(
                        SettingsManager.GetConfiguration("DefaultContactsFolderName"), 
                        StringComparison.CurrentCultureIgnoreCase) > -1)
                    {
                        if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Disconnected)
                            StatusLabel.Text = _localizationManager.GetString("StatusLabel_Text_Contacts");
                        ShowContacts(e.Node.Name);
                        tstripContactsnumber.Visible = true;
                    }
                    else
                    {
                        dgvQueuedMessages.Visible = false;
                        RecipientsGridView.Visible = false;
                        DisableSearch();
                    }

                    break;

                #endregion

                #endregion
            }

            // After any case, the status label is set to the application title and the cursor goes
            // back to the arrow, whatever folder-specific text a case wrote earlier.
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Disconnected)
                StatusLabel.Text = _appTitle;

            msgManager = null;
            Cursor.Current = Cursors.Arrow;
            StatusLabel.Text = _appTitle;
        }



        /// <summary>
        /// Deletes the selected contacts folder once the user answers Yes to the warning. A No
        /// answer changes nothing.
        /// </summary>
        private void eliminaCartellaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string SelectedNodeId = tvFolders.SelectedNode.Name;
            string SelectedNodeName = tvFolders.SelectedNode.Text;


            string AlertMessagePart1 = _localizationManager.GetString("TreeView_DeleteContactsFolder_Alert_Part1");
            string AlertMessagePart2 = _localizationManager.GetString("TreeView_DeleteContactsFolder_Alert_Part2");
            string AlertMessageTitle = _localizationManager.GetString("TreeView_DeleteContactsFolder_Alert_Title");



            // The prompt is localized part 1, then the folder's display text in quotes followed by
            // a question mark and a line break, then localized part 2.
            if (MessageBox.Show(AlertMessagePart1 + "\"" + SelectedNodeName + "\" ?\n" + AlertMessagePart2, AlertMessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                TreeViewHelper treeHelper = new TreeViewHelper();


                // The stored name of the current contacts folder, which is searched for among the
                // deleted folder's children below.
                string defaultContactsFolderName = SettingsManager.GetSetting("settings/contactsfolder/name");



                // Checks whether the folder chosen as the current contacts folder is the folder being
                // deleted or among its children. If it is, the setting falls back to the
                // root "Contacts" node and its configured default name, so the setting never
                // points at a deleted folder.
                TreeNodeItem contactsFolder = treeHelper.GetChildNodes(SelectedNodeId).Find(defaultContactsFolderName, true);
                // The fallback also fires when the selected folder is itself the current contacts
                // folder, compared by id. It resets both the stored id and name to the root
                // Contacts node.
                if (SelectedNodeId == SettingsManager.GetSetting("settings/contactsfolder/id") || !String.IsNullOrEmpty(contactsFolder.Name))
                {
                    SettingsManager.SetSetting("settings/contactsfolder/id", "Contacts");
                    SettingsManager.SetSetting("settings/contactsfolder/name", SettingsManager.GetConfiguration("DefaultContactsFolderName"));
                }


                // The node record carries the parent's Name, the node's own Name and its display
                // text, so the helper can locate the entry to remove from its store.
                TreeNodeItem node = new TreeNodeItem();
                node.ParentName = tvFolders.SelectedNode.Parent.Name;
                node.Name = SelectedNodeId;
                node.DisplayName = tvFolders.SelectedNode.Text;

                // The stored entry is deleted first. Then the tree node's children are cleared and
                // the node is removed, which keeps the visible tree in step with the store.
                // Refresh repaints the tree after the removal.
                treeHelper.DeleteNode(node);

                tvFolders.SelectedNode.Nodes.Clear();
                tvFolders.SelectedNode.Remove();
                tvFolders.Refresh();




                treeHelper = null;
                node = null;
            }

        }

        /// <summary>
        /// Builds a flat list for choosing a contacts folder. The root Contacts node comes first,
        /// followed by the nodes GetChildNodes returns for "Contacts".
        /// </summary>
        private TreeNodesCollection GetContactsFolder()
        {
            TreeViewHelper ripFolder = new TreeViewHelper();
            TreeNodesCollection folderChilds = new TreeNodesCollection();

            TreeNodeItem foldernode = ripFolder.GetSingleNode("Contacts");

            //assegna alla cartella di root dei contatti il nome dettato dalla configurazione
            foldernode.DisplayName = SettingsManager.GetConfiguration("DefaultContactsFolderName");

            folderChilds.Add(foldernode);
            folderChilds.AddRange(ripFolder.GetChildNodes("Contacts"));
            return folderChilds;

        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Enables the paste menu item and gives it the paste icon. DisablePasteButton does the
        /// reverse, clearing the image so the disabled item shows no icon.
        /// </summary>
        private void EnablePasteButton()
        {
            Cursor.Current = Cursors.WaitCursor;

            incollaToolStripMenuItem.Enabled = true;
            incollaToolStripMenuItem.Image = SettingsManager.GetImage("page_paste.png");

            Cursor.Current = Cursors.Arrow;
        }

        private void DisablePasteButton()
        {
            Cursor.Current = Cursors.WaitCursor;

            incollaToolStripMenuItem.Image = null;
            incollaToolStripMenuItem.Enabled = false;

            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Opens the voice message on the given grid row. The id is read from the row's second cell
        /// (index 1) as text. The selected node's Name decides whether it is fetched from the
        /// queued or the sent store. If the selected node is neither phone folder, nothing is shown
        /// and only the cursor is reset.
        /// </summary>
        private void ShowVoiceMessage(int RowIndex)
        {
            Cursor.Current = Cursors.WaitCursor;

            string id = dgvQueuedMessages.Rows[RowIndex].Cells[1].Value.ToString();
            SytaNorManager msgManager = new SytaNorManager();
            // The message entity is turned into a MailItem using the entry assembly's
            // localization. Only its HTMLBody is passed on to ShowMessageInfo.
            MailItemCreator creator = new MailItemCreator(new LocalizationManager(Assembly.GetEntryAssembly()));
            MailItem mail = null;

            if (tvFolders.SelectedNode.Name == "MessagesQueuedPhone")
            {
                Voice voice = msgManager.GetQueuedVoice(id);
                mail = creator.PrepareMailItem(voice, _userAccount);
                ShowMessageInfo(mail.HTMLBody);
            }
            else if (tvFolders.SelectedNode.Name == "MessagesSentPhone")
            {
                Voice voice = msgManager.GetSentVoice(id);
                mail = creator.PrepareMailItem(voice, _userAccount);
                ShowMessageInfo(mail.HTMLBody);
            }

            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// SMS counterpart of ShowVoiceMessage. It takes the id from cell 1 of the row and picks
        /// the queued or the sent lookup by the selected node's Name. Any other selection shows
        /// nothing.
        /// </summary>
        private void ShowSMSMessage(int RowIndex)
        {
            Cursor.Current = Cursors.WaitCursor;

            string id = dgvQueuedMessages.Rows[RowIndex].Cells[1].Value.ToString();
            SytaNorManager msgManager = new SytaNorManager();
            MailItemCreator creator = new MailItemCreator(new LocalizationManager(Assembly.GetEntryAssembly()));
            MailItem mail = null;

            if (tvFolders.SelectedNode.Name == "MessagesQueuedSms")
            {
                Sms sms = msgManager.GetQueuedSMS(id);
                mail = creator.PrepareMailItem(sms, _userAccount);
                ShowMessageInfo(mail.HTMLBody);
            }
            else if (tvFolders.SelectedNode.Name == "MessagesSentSms")
            {
                Sms sms = msgManager.GetSentSMS(id);
                mail = creator.PrepareMailItem(sms, _userAccount);
                ShowMessageInfo(mail.HTMLBody);
            }
            Cursor.Current = Cursors.Arrow;

        }

        /// <summary>
        /// MMS counterpart. It reads the same cell-1 id and takes the queued branch only for
        /// MessagesQueuedMms and the sent branch only for MessagesSentMms.
        /// </summary>
        private void ShowMMSMessage(int RowIndex)
        {
            Cursor.Current = Cursors.WaitCursor;
            string id = dgvQueuedMessages.Rows[RowIndex].Cells[1].Value.ToString();
            SytaNorManager msgManager = new SytaNorManager();
            MailItemCreator creator = new MailItemCreator(new LocalizationManager(Assembly.GetEntryAssembly()));
            MailItem mail = null;

            if (tvFolders.SelectedNode.Name == "MessagesQueuedMms")
            {
                MMS mms = msgManager.GetQueuedMMS(id);
                mail = creator.PrepareMailItem(mms, _userAccount);
                ShowMessageInfo(mail.HTMLBody);
            }
            else if (tvFolders.SelectedNode.Name == "MessagesSentMms")
            {
                MMS mms = msgManager.GetSentMMS(id);
                mail = creator.PrepareMailItem(mms, _userAccount);
                ShowMessageInfo(mail.HTMLBody);
            }
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Fax counterpart. The row id is looked up in the queued or the sent fax store depending
        /// on which fax folder is selected.
        /// </summary>
        private void ShowFAXMessage(int RowIndex)
        {
            Cursor.Current = Cursors.WaitCursor;

            string id = dgvQueuedMessages.Rows[RowIndex].Cells[1].Value.ToString();
            SytaNorManager msgManager = new SytaNorManager();
            MailItemCreator creator = new MailItemCreator(new LocalizationManager(Assembly.GetEntryAssembly()));
            MailItem mail = null;

            if (tvFolders.SelectedNode.Name == "MessagesQueuedFax")
            {
                Fax fax = msgManager.GetQueuedFAX(id);
                mail = creator.PrepareMailItem(fax, _userAccount);
                ShowMessageInfo(mail.HTMLBody);
            }
            else if (tvFolders.SelectedNode.Name == "MessagesSentFax")
            {
                Fax fax = msgManager.GetSentFAX(id);
                mail = creator.PrepareMailItem(fax, _userAccount);
                ShowMessageInfo(mail.HTMLBody);
            }
            Cursor.Current = Cursors.Arrow;

        }

        /// <summary>
        /// Letter counterpart. It only shows something when MessagesQueuedLetter or
        /// MessagesSentLetter is the selected node.
        /// </summary>
        private void ShowLetterMessage(int RowIndex)
        {
            Cursor.Current = Cursors.WaitCursor;

            string id = dgvQueuedMessages.Rows[RowIndex].Cells[1].Value.ToString();
            SytaNorManager msgManager = new SytaNorManager();
            MailItemCreator creator = new MailItemCreator(new LocalizationManager(Assembly.GetEntryAssembly()));
            MailItem mail = null;

            if (tvFolders.SelectedNode.Name == "MessagesQueuedLetter")
            {
                Letter letter = msgManager.GetQueuedLetter(id);

                mail = creator.PrepareMailItem(letter, _userAccount);
                ShowMessageInfo(mail.HTMLBody);
            }
            else if (tvFolders.SelectedNode.Name == "MessagesSentLetter")
            {
                Letter letter = msgManager.GetSentLetter(id);

                mail = creator.PrepareMailItem(letter, _userAccount);
                ShowMessageInfo(mail.HTMLBody);
            }
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Removes every carriage return, line feed and tab, keeping spaces. For example,
        /// "a\r\nb\tc" becomes "abc". Text must not be null, because Replace is called on it
        /// directly.
        /// </summary>
        private string RemoveSpecialChar(string Text)
        {
            return Text.Replace("\r", "").Replace("\n", "").Replace("\t", "");
        }


        #endregion
    }
}
