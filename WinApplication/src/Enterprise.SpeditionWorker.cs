/*
 * Runs a form's background work and the UI updates around it, and binds a recipient list to the
 * contacts grid. SpeditionWorker_DoWork reads _currentTask and sends, deletes, searches or checks
 * for updates, storing a result that the completion handler treats as a boolean.
 * SpeditionWorker_RunWorkerCompleted reads the same _currentTask to decide which folder nodes,
 * grid, status and send button to reset, so the field must keep its value from the start of a run
 * until completion. SpeditionWorker_ProgressChanged moves the status-strip progress bar, whose
 * Maximum ShowRecipients sets to the recipient count. ShowRecipients rebuilds the grid's columns
 * only while the status is Loading or Busy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.Utility;

namespace WinApplication
{
    public partial class Enterprise : Form
    {
        #region Speditions

        /// <summary>
        /// Worker body, chosen by _currentTask. Whatever it stores in e.Result is later unboxed as
        /// bool in the completion handler, so every routine assigned here must return a bool (or
        /// null); any other type would throw there. Tasks that assign nothing leave Result null,
        /// which counts as not succeeded.
        /// </summary>
        private void SpeditionWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // _currentTask is read again in the completion handler, so changing it while the
            // worker runs would send completion down a different branch.
            switch (_currentTask) {
                case SpeditionWorkerTask.SendSingleMMS:
                    // The five single-send tasks share SendMessage and differ only in the
                    // MessageType passed.
                    e.Result = SendMessage(MessageType.MMS);
                    break;
                case SpeditionWorkerTask.SendSingleSMS:
                    e.Result = SendMessage(MessageType.SMS);
                    break;
                case SpeditionWorkerTask.SendSingleFAX:
                    e.Result = SendMessage(MessageType.Fax);
                    break;
                case SpeditionWorkerTask.SendSingleLetter:
                    e.Result = SendMessage(MessageType.TraditionalLetter);
                    break;
                case SpeditionWorkerTask.SendSingleVoice:
                    e.Result = SendMessage(MessageType.VoiceCall);
                    break;

                // Bulk sends use one routine per channel; the voice task maps to SendAllPhone.
                case SpeditionWorkerTask.SendAllMMS:
                    e.Result = SendAllMMS();
                    break;

                case SpeditionWorkerTask.SendAllSMS:
                    e.Result = SendAllSMS();
                    break;

                case SpeditionWorkerTask.SendAllFAX:
                    e.Result = SendAllFAX();
                    break;

                case SpeditionWorkerTask.SendAllLetter:
                    e.Result = SendAllLetter();
                    break;

                case SpeditionWorkerTask.SendAllVoice:
                    e.Result = SendAllPhone();
                    break;

                // Sends every queued type in one run; completion then resets all five queued
                // folders together.
                case SpeditionWorkerTask.SendAll:
                    e.Result = SendAllMessages();
                    break;

                case SpeditionWorkerTask.Upgrade:
                    // Passes the product version from the running assembly's file version
                    // resource. No Result is set, so succeeded is false, but the Upgrade
                    // completion branch does not check it.
                    CheckForUpdates(FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion);
                    break;

                case SpeditionWorkerTask.Search:
                    // The search text is read through Invoke because this code runs off the UI
                    // thread; Invoke blocks the worker until the UI thread returns the text box
                    // value. No Result is set, and the Search completion branch ignores success.
                    Search((string)this.Invoke(new Func<string>(() => _searchTextBox.Text)));
                    break;

                case SpeditionWorkerTask.DeleteSingleQueuedMMS:
                    // e.Argument is the object handed to RunWorkerAsync; for single deletes it
                    // identifies the message to remove and is passed through unchanged with the
                    // status and type.
                    e.Result = DeleteMessage(MessageStatus.Queued, MessageType.MMS, e.Argument);
                    break;
                case SpeditionWorkerTask.DeleteSingleQueuedSMS:
                    e.Result = DeleteMessage(MessageStatus.Queued, MessageType.SMS, e.Argument);
                    break;
                case SpeditionWorkerTask.DeleteSingleQueuedFAX:
                    e.Result = DeleteMessage(MessageStatus.Queued, MessageType.Fax, e.Argument);
                    break;
                case SpeditionWorkerTask.DeleteSingleQueuedLetter:
                    e.Result = DeleteMessage(MessageStatus.Queued, MessageType.TraditionalLetter, e.Argument);
                    break;
                case SpeditionWorkerTask.DeleteSingleQueuedVoice:
                    e.Result = DeleteMessage(MessageStatus.Queued, MessageType.VoiceCall, e.Argument);
                    break;
                case SpeditionWorkerTask.DeleteSingleSentMMS:
                    e.Result = DeleteMessage(MessageStatus.Sent, MessageType.MMS, e.Argument);
                    break;
                case SpeditionWorkerTask.DeleteSingleSentSMS:
                    e.Result = DeleteMessage(MessageStatus.Sent, MessageType.SMS, e.Argument);
                    break;
                case SpeditionWorkerTask.DeleteSingleSentFAX:
                    e.Result = DeleteMessage(MessageStatus.Sent, MessageType.Fax, e.Argument);
                    break;
                case SpeditionWorkerTask.DeleteSingleSentLetter:
                    e.Result = DeleteMessage(MessageStatus.Sent, MessageType.TraditionalLetter, e.Argument);
                    break;
                case SpeditionWorkerTask.DeleteSingleSentVoice:
                    e.Result = DeleteMessage(MessageStatus.Sent, MessageType.VoiceCall, e.Argument);
                    break;

                // Delete-all tasks take no argument and are keyed only by status (Queued or Sent)
                // and message type.
                case SpeditionWorkerTask.DeleteAllQueuedMMS:
                    e.Result = DeleteAllMessages(MessageStatus.Queued, MessageType.MMS);
                    break;
                case SpeditionWorkerTask.DeleteAllQueuedSMS:
                    e.Result = DeleteAllMessages(MessageStatus.Queued, MessageType.SMS);
                    break;
                case SpeditionWorkerTask.DeletedAllQueuedFAX:
                    e.Result = DeleteAllMessages(MessageStatus.Queued, MessageType.Fax);
                    break;
                case SpeditionWorkerTask.DeleteAllQueuedLetter:
                    e.Result = DeleteAllMessages(MessageStatus.Queued, MessageType.TraditionalLetter);
                    break;
                case SpeditionWorkerTask.DeleteAllQueuedVoice:
                    e.Result = DeleteAllMessages(MessageStatus.Queued, MessageType.VoiceCall);
                    break;
                case SpeditionWorkerTask.DeleteAllSentMMS:
                    e.Result = DeleteAllMessages(MessageStatus.Sent, MessageType.MMS);
                    break;
                case SpeditionWorkerTask.DeleteAllSentSMS:
                    e.Result = DeleteAllMessages(MessageStatus.Sent, MessageType.SMS);
                    break;
                case SpeditionWorkerTask.DeletedAllSentFAX:
                    e.Result = DeleteAllMessages(MessageStatus.Sent, MessageType.Fax);
                    break;
                case SpeditionWorkerTask.DeleteAllSentLetter:
                    e.Result = DeleteAllMessages(MessageStatus.Sent, MessageType.TraditionalLetter);
                    break;
                case SpeditionWorkerTask.DeleteAllSentVoice:
                    e.Result = DeleteAllMessages(MessageStatus.Sent, MessageType.VoiceCall);
                    break;

                // Contact deletion: all contacts need no argument, while selected contacts take
                // their selection from e.Argument.
                case SpeditionWorkerTask.DelteAllContacts:
                    e.Result = DeleteAllContacts();
                    break;

                case SpeditionWorkerTask.DeleteSelectedContacts:
                    e.Result = DeleteSelectedContacts(e.Argument);
                    break;

                // Unknown tasks do nothing and leave Result null.
                default:
                    break;
            }
        }

        /// <summary>
        /// Completion handler; it touches controls directly, so it relies on being raised on the UI
        /// thread. The wait cursor set here lasts only while this handler runs.
        /// </summary>
        private void SpeditionWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The order matters: RunWorkerCompleted's Result property throws if the worker failed
            // or was cancelled, and the short-circuit stops Result being read in those cases. A
            // null Result becomes false. Example: DoWork throws, so Error is set and succeeded is
            // false without touching Result.
            bool succeeded = e.Error == null && !e.Cancelled && (bool)(e.Result ?? false);

            // Status text and progress bar are reset for every task, before and regardless of
            // success.
            StatusLabel.Text = _appTitle;
            toolStripSpeditionProgressBar.Visible = false;
            toolStripSpeditionProgressBar.Value = 0;

            switch (_currentTask) {
                case SpeditionWorkerTask.SendSingleSMS:
                case SpeditionWorkerTask.SendSingleFAX:
                case SpeditionWorkerTask.SendSingleLetter:
                case SpeditionWorkerTask.SendSingleVoice:
                case SpeditionWorkerTask.SendSingleMMS:
                    // On failure nothing in any of these success-guarded branches runs, so
                    // EnterpriseStatus stays as it was.
                    if (succeeded) {
                        EndSendSingle();
                    }
                    break;

                case SpeditionWorkerTask.SendAllMMS:
                    if (succeeded) {
                        // After a successful bulk send the status returns to Ready, the queued
                        // grid is cleared only when the user is viewing this type's folder, and
                        // the folder node goes back to regular 8pt Segoe UI.
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Ready;
                        if (tvFolders.SelectedNode.Name == "MessagesQueuedMms") {
                            CleardgvQueuedMessagesTable();
                        }
                        tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedMms"].NodeFont = new Font("Segoe UI", 8F, FontStyle.Regular);
                    }
                    break;

                case SpeditionWorkerTask.SendAllSMS:
                    if (succeeded) {
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Ready;
                        if (tvFolders.SelectedNode.Name == "MessagesQueuedSms") {
                            CleardgvQueuedMessagesTable();
                        }
                        tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedSms"].NodeFont = new Font("Segoe UI", 8F, FontStyle.Regular);
                    }
                    break;

                case SpeditionWorkerTask.SendAllFAX:
                    if (succeeded) {
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Ready;
                        if (tvFolders.SelectedNode.Name == "MessagesQueuedFax") {
                            CleardgvQueuedMessagesTable();
                        }
                        tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedFax"].NodeFont = new Font("Segoe UI", 8F, FontStyle.Regular);
                    }
                    break;

                case SpeditionWorkerTask.SendAllLetter:
                    if (succeeded) {
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Ready;
                        if (tvFolders.SelectedNode.Name == "MessagesQueuedLetter") {
                            CleardgvQueuedMessagesTable();
                        }
                        tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedLetter"].NodeFont = new Font("Segoe UI", 8F, FontStyle.Regular);
                    }
                    break;

                case SpeditionWorkerTask.SendAllVoice:
                    if (succeeded) {
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Ready;
                        // The voice task uses the folder node named with Phone rather than Voice.
                        if (tvFolders.SelectedNode.Name == "MessagesQueuedPhone") {
                            CleardgvQueuedMessagesTable();
                        }
                        tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedPhone"].NodeFont = new Font("Segoe UI", 8F, FontStyle.Regular);
                    }
                    break;

                // When SendAll succeeds it resets all five queued folders,
                // removes the send button and clears the grid.
                case SpeditionWorkerTask.SendAll:
                    if (!succeeded) break;
                    SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Ready;
                    // One Font instance is shared by all five nodes. Unlike the per-type branches,
                    // the grid is cleared whichever folder is selected.
                    Font font = new Font("Segoe UI", 8F, FontStyle.Regular);                    
                    tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedPhone"].NodeFont = font;
                    tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedLetter"].NodeFont = font;
                    tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedFax"].NodeFont = font;
                    tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedSms"].NodeFont = font;
                    tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedMms"].NodeFont = font;
                    // After removal the field no longer refers to the menu item, so any later use
                    // of _sendButton sees null.
                    menuStrip1.Items.Remove(_sendButton);
                    _sendButton = null;
                    CleardgvQueuedMessagesTable();
                    break;


                // Upgrade always resets the title and sets Ready, since it never stores a result
                // to check.
                case SpeditionWorkerTask.Upgrade:
                    StatusLabel.Text = _appTitle;
                    SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Ready;
                    break;

                case SpeditionWorkerTask.Search:
                    // EndSearch runs whether or not the search succeeded.
                    EndSearch();
                    break;

                // These stacked labels, together with the MMS labels below, all reach the
                // single-delete block.
                case SpeditionWorkerTask.DeleteSingleQueuedSMS:
                case SpeditionWorkerTask.DeleteSingleQueuedFAX:
                case SpeditionWorkerTask.DeleteSingleQueuedLetter:
                case SpeditionWorkerTask.DeleteSingleQueuedVoice:
                case SpeditionWorkerTask.DeleteSingleSentSMS:
                case SpeditionWorkerTask.DeleteSingleSentFAX:
                case SpeditionWorkerTask.DeleteSingleSentLetter:
                case SpeditionWorkerTask.DeleteSingleSentVoice:

                case SpeditionWorkerTask.DeleteSingleQueuedMMS:
                case SpeditionWorkerTask.DeleteSingleSentMMS:
                    if (succeeded) {
                        EndDeleteSelected();
                    }
                    break;

                // These labels, with the MMS ones below, share the delete-all block.
                case SpeditionWorkerTask.DeleteAllQueuedSMS:
                case SpeditionWorkerTask.DeletedAllQueuedFAX:
                case SpeditionWorkerTask.DeleteAllQueuedLetter:
                case SpeditionWorkerTask.DeleteAllQueuedVoice:
                case SpeditionWorkerTask.DeleteAllSentSMS:
                case SpeditionWorkerTask.DeletedAllSentFAX:
                case SpeditionWorkerTask.DeleteAllSentLetter:
                case SpeditionWorkerTask.DeleteAllSentVoice:

                case SpeditionWorkerTask.DeleteAllQueuedMMS:
                case SpeditionWorkerTask.DeleteAllSentMMS:
                    if (succeeded) {
                        EndDeleteAll();
                    }
                    break;

                // Contact deletion follow-ups run only on success.
                case SpeditionWorkerTask.DelteAllContacts:
                    if (succeeded) {
                        EndDeleteAllContacts();
                    }
                    break;

                case SpeditionWorkerTask.DeleteSelectedContacts:
                    if (succeeded) {
                        EndDeleteSelectedContacts();
                    }
                    break;

                default:
                    break;
            }

            // A full collection is forced after every task, then the cursor returns to the arrow.
            GC.Collect();
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Reports are ignored while the bar is hidden. Values above Maximum are clamped: with
        /// Maximum 50 (say, 50 recipients set by ShowRecipients) a report of 75 sets 50. A value
        /// below Minimum would throw, and that exception is swallowed by the empty catch.
        /// </summary>
        private void SpeditionWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                if (toolStripSpeditionProgressBar.Visible)
                {
                    if (e.ProgressPercentage > toolStripSpeditionProgressBar.Maximum)
                    {
                        toolStripSpeditionProgressBar.Value = toolStripSpeditionProgressBar.Maximum;
                    }
                    else
                    {
                        toolStripSpeditionProgressBar.Value = Convert.ToInt32(e.ProgressPercentage);
                    }
                }
            }
            catch (Exception)
            {
            }

        }
        #endregion

        /// <summary>
        /// Any status other than Busy shows the upgrade-in-progress text, so callers should reach
        /// this only while one of those two operations runs.
        /// </summary>
        private void ShowBusyMessage()
        {
            string Message = string.Empty;

            if (SytaNorManagerStatus.EnterpriseStatus == SytaNorManagerStatus.CurrentStatus.Busy)
            {
                Message = _localizationManager.GetString("SytaNorManager_SendingInProgress_Status");
            }
            else
            {
                Message = _localizationManager.GetString("SytaNorManager_UpgradeInProgress_Status");
            }

            // Shown modally with the application title as caption.
            MessageBox.Show(Message, _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }


        /// <summary>
        /// Stores the list as _allRecipientsSorted and, while loading or busy, rebinds it to
        /// RecipientsGridView with a fixed column set. Otherwise it only marks the status Ready and
        /// shows the grid without rebinding.
        /// </summary>
        private void ShowRecipients(List<Recipient> Recipients)
        {
            // _allRecipients is emptied in place when it exists, and _allRecipientsSorted then
            // refers to the caller's list object itself.
            if (_allRecipients != null)
            {
                _allRecipients.Clear();
            }
            _allRecipientsSorted = Recipients;

            if (SytaNorManagerStatus.EnterpriseStatus == SytaNorManagerStatus.CurrentStatus.Loading || SytaNorManagerStatus.EnterpriseStatus == SytaNorManagerStatus.CurrentStatus.Busy)
            {
                // A Loading status becomes Ready here, while Busy is kept so a send in progress
                // keeps its status and progress bar.
                if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Busy)
                {
                    SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Ready;
                }
                try
                {
                    int x = string.Compare(SettingsManager.GetConfiguration("ContactsListViewImages"), bool.TrueString, true);
                }
                catch (Exception)
                {
                }

                DateTime ss = DateTime.Now;
                long start = ss.Ticks * 100;
                // Writes a start marker; the matching end entry with the elapsed seconds is
                // written after the columns are rebuilt.
                Log.Write("Start ShowRecipients", start.ToString());

                // The grid stays hidden while its columns are rebuilt and is shown again once
                // HideColumns has run.
                RecipientsGridView.Visible = false;

                // The progress bar is set up for the recipient count only when not Busy, so a
                // running send's bar settings are not overwritten.
                if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Busy)
                {
                    toolStripSpeditionProgressBar.Visible = true;
                    toolStripSpeditionProgressBar.Maximum = Recipients.Count;
                    toolStripSpeditionProgressBar.Value = 0;
                }

                // Any columns generated by binding are discarded by the Columns.Clear below, and
                // every column is then added by hand.
                RecipientsGridView.DataSource = Recipients;
                RecipientsGridView.AutoGenerateColumns = false;

                string nomeColText = _localizationManager.GetString("RecipientGrid_Col_Nome");
                string cognomeColText = _localizationManager.GetString("RecipientGrid_Col_Cognome");
                string societaColText = _localizationManager.GetString("RecipientGrid_Col_Societa");
                // A case-insensitive match of the setting against "True" selects image headers.
                // When it is true, the six flag columns get empty header text; otherwise their
                // headers come from SettingsManager.GetString.
                bool Images = (string.Compare(SettingsManager.GetConfiguration("ContactsGridHeaderAreImages"), bool.TrueString, true) == 0);

                RecipientsGridView.Columns.Clear();

                // UserCode is added but hidden; the name and header are both the literal key.
                RecipientsGridView.Columns.Add("UserCode", "UserCode");
                RecipientsGridView.Columns["UserCode"].Visible = false;

                RecipientsGridView.Columns.Add("CompanyName", societaColText);
                RecipientsGridView.Columns["CompanyName"].ToolTipText = societaColText;

                // The column is named LastaName, so any lookup of this column must use that exact
                // spelling.
                RecipientsGridView.Columns.Add("LastaName", cognomeColText);
                RecipientsGridView.Columns["LastaName"].ToolTipText = cognomeColText;

                RecipientsGridView.Columns.Add("FirstName", nomeColText);
                RecipientsGridView.Columns["FirstName"].ToolTipText = nomeColText;

                // Passing false makes the column treat cell values as Image rather than Icon. Each
                // of the six flag columns below is 60 pixels wide with a localized tooltip.
                DataGridViewImageColumn col = new DataGridViewImageColumn(false);
                col.Name = "HasMobilePhone";
                RecipientsGridView.Columns.Add(col);
                RecipientsGridView.Columns["HasMobilePhone"].Width = 60;
                RecipientsGridView.Columns["HasMobilePhone"].ToolTipText = _localizationManager.GetString("RecipientGrid_Col_SMS");
                if (!Images)
                {
                    RecipientsGridView.Columns["HasMobilePhone"].HeaderText = SettingsManager.GetString("ContactsGridHeaderSms");
                }
                else
                {
                    RecipientsGridView.Columns["HasMobilePhone"].HeaderText = string.Empty;                   
                }

                col = new DataGridViewImageColumn(false);
                col.Name = "HasVoipPhone";
                RecipientsGridView.Columns.Add(col);
                RecipientsGridView.Columns["HasVoipPhone"].Width = 60;
                RecipientsGridView.Columns["HasVoipPhone"].ToolTipText = _localizationManager.GetString("RecipientGrid_Col_Voip");
                if (!Images)
                {
                    RecipientsGridView.Columns["HasVoipPhone"].HeaderText = SettingsManager.GetString("ContactsGridHeaderVoip");
                }
                else
                {
                    RecipientsGridView.Columns["HasVoipPhone"].HeaderText = string.Empty;
                }

                col = new DataGridViewImageColumn(false);
                col.Name = "HasVoicePhone";
                RecipientsGridView.Columns.Add(col);
                RecipientsGridView.Columns["HasVoicePhone"].Width = 60;
                RecipientsGridView.Columns["HasVoicePhone"].ToolTipText = _localizationManager.GetString("RecipientGrid_Col_Phone");
                if (!Images)
                {
                    RecipientsGridView.Columns["HasVoicePhone"].HeaderText = SettingsManager.GetString("ContactsGridHeaderPhone");
                }
                else
                {
                    RecipientsGridView.Columns["HasVoicePhone"].HeaderText = string.Empty;
                }

                col = new DataGridViewImageColumn(false);
                col.Name = "HasFaxNumber";
                RecipientsGridView.Columns.Add(col);
                RecipientsGridView.Columns["HasFaxNumber"].Width = 60;
                RecipientsGridView.Columns["HasFaxNumber"].ToolTipText = _localizationManager.GetString("RecipientGrid_Col_FAX");
                if (!Images)
                {
                    RecipientsGridView.Columns["HasFaxNumber"].HeaderText = SettingsManager.GetString("ContactsGridHeaderFax");
                }
                else
                {
                    RecipientsGridView.Columns["HasFaxNumber"].HeaderText = string.Empty;
                }

                col = new DataGridViewImageColumn(false);
                col.Name = "HasMmsNumber";
                RecipientsGridView.Columns.Add(col);
                RecipientsGridView.Columns["HasMmsNumber"].Width = 60;
                RecipientsGridView.Columns["HasMmsNumber"].ToolTipText = _localizationManager.GetString("RecipientGrid_Col_MMS");
                if (!Images)
                {
                    RecipientsGridView.Columns["HasMmsNumber"].HeaderText = SettingsManager.GetString("ContactsGridHeaderMms");
                }
                else
                {
                    RecipientsGridView.Columns["HasMmsNumber"].HeaderText = string.Empty;
                }

                col = new DataGridViewImageColumn(false);
                col.Name = "HasValidAddress";
                RecipientsGridView.Columns.Add(col);
                RecipientsGridView.Columns["HasValidAddress"].Width = 60;
                RecipientsGridView.Columns["HasValidAddress"].ToolTipText = _localizationManager.GetString("RecipientGrid_Col_Lettera");
                if (!Images)
                {
                    RecipientsGridView.Columns["HasValidAddress"].HeaderText = SettingsManager.GetString("ContactsGridHeaderLetter");
                }
                else
                {
                    RecipientsGridView.Columns["HasValidAddress"].HeaderText = string.Empty;
                }

                // Runs after all ten columns exist, so it can hide any of them by name.
                HideColumns();

                // The grid sizes itself to its content and becomes visible again.
                RecipientsGridView.AutoSize = true;
                RecipientsGridView.Visible = true;

                DateTime se = DateTime.Now;
                long end = se.Ticks * 100;
                double diff = (end - start);
                // Elapsed time is logged in seconds with default fixed-point formatting.
                Log.Write("End ShowRecipients", (diff / 1000000000).ToString("F") + " s");
            }
            else
            {
                // Outside Loading and Busy the grid keeps its current binding and columns; only
                // the status is set to Ready and the grid shown.
                SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Ready;
                RecipientsGridView.Visible = true;
            }

            // In the Loading path the status has already become Ready, so the progress bar shown
            // above is hidden again here before the method returns. While Busy, the label and bar
            // are left to the running task.
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Busy)
            {
                StatusLabel.Text = _appTitle;
                toolStripSpeditionProgressBar.Visible = false;
                toolStripSpeditionProgressBar.Value = 0;
            }
            // Forces a collection after rebinding, as the completion handler does after each task.
            GC.Collect();
        }

    }
}
