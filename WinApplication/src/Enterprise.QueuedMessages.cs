using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.Utility;
using SytaNor.Clients.ExtendedControls;

namespace WinApplication
{
    public partial class Enterprise : Form
    {
        /// <summary>
        /// Reads every queued fax through a new SytaNorManager, asks for confirmation, then sends
        /// them in collection order. It returns true only when the user said Yes and no send came
        /// back as ErrorMessage. An empty queue, a No answer or a failed send all return false.
        /// </summary>
        private bool SendAllFAX()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Marks the shared status before any sending, so the send handlers stop overwriting
            // StatusLabel while this run is in progress.
            SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.AskForClicks;
            bool bUserClick = false;
            SytaNorManager eManager = new SytaNorManager();
            FaxCollection coll = new FaxCollection();
            coll = eManager.GetQueuedFAX();
            // This count check is what keeps the division and modulo below from running with zero.
            // An empty queue skips the prompt and falls through to return false.
            if (coll.Count > 0)
            {
                if (MessageBox.Show(_localizationManager.GetString("SendAllFax_Message1"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    String description = string.Empty;
                    Result manageResult = null;
                    int iter = 0;
                    // Each sent item moves the bar by this step. For 4 queued faxes the step is 25
                    // + 0 = 25, so the reports are 25, 50, 75 and 100.
                    int oneOperationProgress = (100 / coll.Count) + (100 % coll.Count);
                    foreach (Fax sms in coll)
                    {
                        manageResult = eManager.Send(sms, _userAccount);
                        // iter is still zero-based here, so item k (from 0) reports
                        // oneOperationProgress * (k + 1), and the first report is one full step
                        // rather than 0.
                        SpeditionWorker.ReportProgress(oneOperationProgress * iter + oneOperationProgress);
                        iter++;
                        // The first ErrorMessage result stops the loop; later faxes are not
                        // attempted, and the ones already sent before it are not undone.
                        if (manageResult.JobDone == Result.SpeditionResultType.ErrorMessage)
                        {
                            description = manageResult.Description;
                            break;
                        }
                    }

                    // Success is decided by description staying empty, and description is only
                    // filled from the result that stopped the loop.
                    if (string.IsNullOrEmpty(description))
                    {
                        MessageBox.Show(_localizationManager.GetString("SendAllFax_Message2"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        bUserClick = true;
                        // bUserClick becomes true only on this path, after the success dialog; a
                        // final report of 100 follows it.
                        SpeditionWorker.ReportProgress(100);   
                    }
                    else
                    {
                        // The stop dialog shows the failing result's own description. The early
                        // return resets the cursor itself because it skips the reset at the end.
                        MessageBox.Show(manageResult.Description, _localizationManager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        Cursor.Current = Cursors.Arrow;
                        return false;
                    }
                }
            }
            Cursor.Current = Cursors.Arrow;
            return bUserClick;
        }


        /// <summary>
        /// Same flow as SendAllFAX, applied to the queued SMS collection with the SendAllSms_*
        /// strings. It returns true only after a confirmed run in which every message was sent
        /// without an ErrorMessage result.
        /// </summary>
        private bool SendAllSMS()
        {
            Cursor.Current = Cursors.WaitCursor;
            SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.AskForClicks;
            bool bUserClick = false;
            SytaNorManager eManager = new SytaNorManager();
            SmsCollection coll = new SmsCollection();
            coll = eManager.GetQueuedSMS();
            if (coll.Count > 0)
            {
                if (MessageBox.Show(_localizationManager.GetString("SendAllSms_Message1"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    String description = string.Empty;
                    Result manageResult = null;
                    int iter = 0;
                    // The count check just above guards this division; with 2 queued SMS the step
                    // is 50 + 0 = 50, giving reports of 50 and 100.
                    int oneOperationProgress = (100 / coll.Count) + (100 % coll.Count);
                    foreach (Sms sms in coll)
                    {
                        manageResult = eManager.Send(sms, _userAccount);
                        SpeditionWorker.ReportProgress(oneOperationProgress * iter + oneOperationProgress);
                        iter++;
                        // Stops at the first failed SMS, leaving the rest unsent, and keeps that
                        // result for the stop dialog below.
                        if (manageResult.JobDone == Result.SpeditionResultType.ErrorMessage)
                        {
                            description = manageResult.Description;
                            break;
                        }
                    }

                    if (string.IsNullOrEmpty(description))
                    {
                        MessageBox.Show(_localizationManager.GetString("SendAllSms_Message2"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        bUserClick = true;
                        SpeditionWorker.ReportProgress(100);   
                    }
                    else
                    {
                        MessageBox.Show(manageResult.Description, _localizationManager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        Cursor.Current = Cursors.Arrow;
                        return false;
                    }
                }
            }
            Cursor.Current = Cursors.Arrow;
            return bUserClick;
        }



        /// <summary>
        /// Same flow as SendAllFAX, applied to the queued MMS collection with the SendAllMMS_*
        /// strings. An empty queue or a declined prompt returns false without sending anything.
        /// </summary>
        private bool SendAllMMS()
        {
            Cursor.Current = Cursors.WaitCursor;
            SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.AskForClicks;
            bool bUserClick = false;
            SytaNorManager eManager = new SytaNorManager();
            MMSCollection coll = new MMSCollection();
            coll = eManager.GetQueuedMMS();
            if (coll.Count > 0)
            {
                if (MessageBox.Show(_localizationManager.GetString("SendAllMMS_Message1"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    String description = string.Empty;
                    Result manageResult = null;
                    int iter = 0;
                    int oneOperationProgress = (100 / coll.Count) + (100 % coll.Count);
                    foreach (MMS sms in coll)
                    {
                        manageResult = eManager.Send(sms, _userAccount);
                        SpeditionWorker.ReportProgress(oneOperationProgress * iter + oneOperationProgress);
                        iter++;
                        // The first failed MMS ends the loop, so the error dialog names that
                        // item's problem and nothing after it is sent.
                        if (manageResult.JobDone == Result.SpeditionResultType.ErrorMessage)
                        {
                            description = manageResult.Description;
                            break;
                        }
                    }

                    if (string.IsNullOrEmpty(description))
                    {
                        MessageBox.Show(_localizationManager.GetString("SendAllMMS_Message2"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        bUserClick = true;
                        SpeditionWorker.ReportProgress(100);   
                    }
                    else
                    {
                        MessageBox.Show(manageResult.Description, _localizationManager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                        Cursor.Current = Cursors.Arrow;
                        return false;
                    }
                }
            }
            Cursor.Current = Cursors.Arrow;
            return bUserClick;
        }


        /// <summary>
        /// Sends only the rows selected in dgvQueuedMessages, looking each one up by key with the
        /// caller's message type. It does not ask for confirmation itself. It returns true when
        /// every selected row was sent without an ErrorMessage result.
        /// </summary>
        private bool SendMessage(SytaNor.Framework.EntitiesAndCollections.Entities.MessageType Type)
        {
            Cursor.Current = Cursors.WaitCursor;
            SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.AskForClicks;
            SytaNorManager eManager = new SytaNorManager();
            string messageKey = string.Empty;
            string description = string.Empty;
            Result manageResult = null;
            // Without a selected row nothing is sent, as a zero count would make both the
            // division and the modulo throw. For 3 selected rows each step is 33 + 1 = 34.
            if (dgvQueuedMessages.SelectedRows.Count == 0)
            {
                Cursor.Current = Cursors.Arrow;
                return false;
            }
            int oneOperationProgress = (100 / dgvQueuedMessages.SelectedRows.Count) + (100 % dgvQueuedMessages.SelectedRows.Count);
            int iter = 0;
            foreach (DataGridViewRow row in dgvQueuedMessages.SelectedRows)
            {
                // Column 1 of the grid holds the key passed to SytaNorManager, while column 0
                // holds the type text used by dgvQueuedMessages_RowEnter.
                messageKey = dgvQueuedMessages.Rows[row.Index].Cells[1].Value.ToString();
                // Unlike the SendAll* methods, which pass loaded entities, this overload is given
                // only the key and Type and the manager resolves the message.
                manageResult = eManager.Send(messageKey, Type, _userAccount);
                SpeditionWorker.ReportProgress(oneOperationProgress * iter + oneOperationProgress);
                iter++;
                // A failure stops the loop at that row; rows already sent in this run stay sent.
                if (manageResult.JobDone == Result.SpeditionResultType.ErrorMessage)
                {
                    description = manageResult.Description;
                    break;
                }
            }
            // The cursor is reset before either result dialog, so both branches below return
            // without touching it again.
            Cursor.Current = Cursors.Arrow;

            if (string.IsNullOrEmpty(description))
            {
                MessageBox.Show(_localizationManager.GetString("SendMessageResult"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Progress is set to full only on success; the error path leaves the bar at the
                // last per-row value.
                SpeditionWorker.ReportProgress(100);
                return true;
            }
            else
            {
                MessageBox.Show(manageResult.Description, _localizationManager.GetString("SendMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                return false;
            }
        }

        /// <summary>
        /// Finishing step after a single send. It sets the shared status back to Idle, which lets
        /// the send handlers write StatusLabel again. It also zeroes the progress bar, drops the
        /// selected rows, reloads the table and updates the folder node's font.
        /// </summary>
        private void EndSendSingle()
        {
            Cursor.Current = Cursors.WaitCursor;
            SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Idle;
            toolStripSpeditionProgressBar.Value = 0;

            //Remove the sent rows
            foreach (DataGridViewRow row in dgvQueuedMessages.SelectedRows)
            {
                // Rows are removed by their current Index, which is read from each selected row at
                // the moment it is removed.
                dgvQueuedMessages.Rows.RemoveAt(row.Index);
            }
            // Mono removes the wrong row of a data-bound grid and keeps its table row, so the
            // folder is read again from the queue.
            UpgradeTable();

            Font f = null;
            // The folder node is drawn bold while the grid still has rows after the reload, and
            // regular once it is empty.
            if (dgvQueuedMessages.Rows.Count > 0 || dgvQueuedMessages.SelectedRows.Count > 0)
            {
                f = new Font("Segoe UI", 8, FontStyle.Bold);
            }
            else
            {
                f = new Font("Segoe UI", 8, FontStyle.Regular);
            }
            // tvFolders must have a selected node here; with none, SelectedNode is null and
            // setting NodeFont throws.
            tvFolders.SelectedNode.NodeFont = f;


            Cursor.Current = Cursors.Arrow;
        }




        /// <summary>
        /// Starts a single-message send for the folder selected in tvFolders after a Yes/No prompt.
        /// The task chosen here is a SendSingle* value, as opposed to the SendAll* values set by
        /// the menu handler below.
        /// </summary>
        private void btnSendSelectedMessage_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // BackgroundWorker.RunWorkerAsync throws InvalidOperationException when the worker is
            // already running, so a busy worker only produces a warning.
            if (SpeditionWorker.IsBusy)
            {
                MessageBox.Show(_localizationManager.GetString("SytaNorManager_SendingInProgress_Status"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (MessageBox.Show(_localizationManager.GetString("SendSelectedMessage_Message1"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // The preview browser is hidden before sending starts and is not shown again by
                // this handler.
                webBrowser1.Visible = false;
                toolStripSpeditionProgressBar.Maximum = 100;
                // The folder node's Name picks the task. Any other node, such as the sent folders,
                // hits default, so nothing starts and the progress bar stays hidden.
                switch (tvFolders.SelectedNode.Name)
                {
                    case "MessagesQueuedMms":
                        // StatusLabel is only changed when no SendAll* run has set the status to
                        // AskForClicks.
                        if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.AskForClicks)
                        {
                            StatusLabel.Text = _localizationManager.GetString("SendMMS_Status_Text");
                        }
                        toolStripSpeditionProgressBar.Visible = true;
                        // _currentTask is assigned before RunWorkerAsync, so the value is in place
                        // when the worker starts.
                        _currentTask = SpeditionWorkerTask.SendSingleMMS;

                        SpeditionWorker.RunWorkerAsync();

                        break;
                    case "MessagesQueuedSms":
                        if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.AskForClicks)
                        {
                            StatusLabel.Text = _localizationManager.GetString("SendSMS_Status_Text");
                        }
                        toolStripSpeditionProgressBar.Visible = true;
                        _currentTask = SpeditionWorkerTask.SendSingleSMS;

                        SpeditionWorker.RunWorkerAsync();
                        break;
                    case "MessagesQueuedFax":
                        if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.AskForClicks)
                        {
                            StatusLabel.Text = _localizationManager.GetString("SendFAX_Status_Text");
                        }
                        toolStripSpeditionProgressBar.Visible = true;
                        _currentTask = SpeditionWorkerTask.SendSingleFAX;

                        SpeditionWorker.RunWorkerAsync();
                        break;

                    case "MessagesQueuedPhone":
                        if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.AskForClicks)
                        {
                            StatusLabel.Text = _localizationManager.GetString("SendPhone_Status_Text");
                        }
                        toolStripSpeditionProgressBar.Visible = true;
                        _currentTask = SpeditionWorkerTask.SendSingleVoice;
                        SpeditionWorker.RunWorkerAsync();
                        break;

                    case "MessagesQueuedLetter":
                        if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.AskForClicks)
                        {
                            StatusLabel.Text = _localizationManager.GetString("SendLetter_Status_Text");
                        }
                        toolStripSpeditionProgressBar.Visible = true;
                        _currentTask = SpeditionWorkerTask.SendSingleLetter;
                        SpeditionWorker.RunWorkerAsync();
                        break;

                    default:
                        break;
                }
            }
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Same folder-to-task mapping as btnSendSelectedMessage_Click, but it picks SendAll* tasks
        /// and shows no prompt here. For fax, SMS and MMS, SendAllFAX/SendAllSMS/SendAllMMS ask for
        /// confirmation themselves.
        /// </summary>
        private void SendAllMessagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SpeditionWorker.IsBusy)
            {
                MessageBox.Show(_localizationManager.GetString("SytaNorManager_SendingInProgress_Status"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Unlike btnSendSelectedMessage_Click, the busy check runs before the wait cursor is
            // set, so the early return leaves the cursor as it was.
            Cursor.Current = Cursors.WaitCursor;
            toolStripSpeditionProgressBar.Maximum = 100;
            switch (tvFolders.SelectedNode.Name)
            {
                case "MessagesQueuedMms":
                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.AskForClicks)
                    {
                        StatusLabel.Text = _localizationManager.GetString("SendMMS_Status_Text");
                    }
                    toolStripSpeditionProgressBar.Visible = true;
                    _currentTask = SpeditionWorkerTask.SendAllMMS;

                    SpeditionWorker.RunWorkerAsync();
                    break;
                case "MessagesQueuedSms":
                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.AskForClicks)
                    {
                        StatusLabel.Text = _localizationManager.GetString("SendSMS_Status_Text");
                    }
                    toolStripSpeditionProgressBar.Visible = true;
                    _currentTask = SpeditionWorkerTask.SendAllSMS;

                    SpeditionWorker.RunWorkerAsync();
                    break;
                case "MessagesQueuedFax":
                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.AskForClicks)
                    {
                        StatusLabel.Text = _localizationManager.GetString("SendFAX_Status_Text");
                    }
                    toolStripSpeditionProgressBar.Visible = true;
                    _currentTask = SpeditionWorkerTask.SendAllFAX;

                    SpeditionWorker.RunWorkerAsync();
                    break;

                case "MessagesQueuedPhone":
                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.AskForClicks)
                    {
                        StatusLabel.Text = _localizationManager.GetString("SendPhone_Status_Text");
                    }
                    toolStripSpeditionProgressBar.Visible = true;
                    _currentTask = SpeditionWorkerTask.SendAllVoice;
                    SpeditionWorker.RunWorkerAsync();
                    break;
                case "MessagesQueuedLetter":
                    if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.AskForClicks)
                    {
                        StatusLabel.Text = _localizationManager.GetString("SendLetter_Status_Text");
                    }
                    toolStripSpeditionProgressBar.Visible = true;
                    _currentTask = SpeditionWorkerTask.SendAllLetter;
                    SpeditionWorker.RunWorkerAsync();
                    break;

                default:
                    break;
            }

            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Starts the SendAll task whatever folder is selected. It is the only send handler here
        /// that resets the progress bar value to 0 and always sets the status text.
        /// </summary>
        private void OnSendButtonClick(object sender, EventArgs e)
        {
            if (SpeditionWorker.IsBusy)
            {
                // Busy feedback goes through ShowBusyMessage instead of the inline MessageBox used
                // by the other two handlers.
                ShowBusyMessage();
                return;
            }

            toolStripSpeditionProgressBar.Maximum = 100;
            toolStripSpeditionProgressBar.Value = 0;
            StatusLabel.Text = _localizationManager.GetString("SendAllMessages_Status_Text");

            toolStripSpeditionProgressBar.Visible = true;
            _currentTask = SpeditionWorkerTask.SendAll;

            SpeditionWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Builds the grid's right-click menu from the current selection and folder, then shows it
        /// at the click point. Left and middle clicks are ignored.
        /// </summary>
        private void dgvQueuedMessages_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (dgvQueuedMessages.SelectedRows.Count > 0)
                {
                    // Editing is offered only when exactly one row is selected; a multi-row
                    // selection hides btnEditMessage.
                    if (dgvQueuedMessages.SelectedRows.Count > 1)
                    {
                        contextMenuStrip1.Items["btnEditMessage"].Visible = false;
                    }
                    else
                    {
                        contextMenuStrip1.Items["btnEditMessage"].Visible = true;
                    }

                    // In the five sent folders nothing can be sent again, so only delete stays
                    // visible. btnEditMessage is relabelled with the Apri_Message string.
                    if (tvFolders.SelectedNode.Name == "MessagesSentSms" ||
                        tvFolders.SelectedNode.Name == "MessagesSentMms" ||
                        tvFolders.SelectedNode.Name == "MessagesSentLetter" ||
                        tvFolders.SelectedNode.Name == "MessagesSentPhone" ||
                        tvFolders.SelectedNode.Name == "MessagesSentFax")
                    {
                        contextMenuStrip1.Items["inviaToolStripMenuItem"].Visible = false;
                        contextMenuStrip1.Items["eliminaToolStripMenuItem"].Visible = true;
                        contextMenuStrip1.Items["btnEditMessage"].Text = _localizationManager.GetString("Apri_Message");
                        // btnDeleteAllMessage is a separate control whose caption is switched
                        // between its sent and queued texts on every right click with a selection.
                        btnDeleteAllMessage.Text = _localizationManager.GetString("BtnDeleteAllSentMessages_Text");
                    }
                    else
                    {
                        contextMenuStrip1.Items["inviaToolStripMenuItem"].Visible = true;
                        contextMenuStrip1.Items["eliminaToolStripMenuItem"].Visible = true;
                        contextMenuStrip1.Items["btnEditMessage"].Text = _localizationManager.GetString("ModificaContattoToolStrip_Text");
                        btnDeleteAllMessage.Text = _localizationManager.GetString("BtnDeleteAllQueuedMessages_Text");
                    }
                    contextMenuStrip1.Show(dgvQueuedMessages, e.Location);
                }
                else
                {
                    // With no selected row the menu is still shown, but these three items are
                    // hidden and only its other items remain usable.
                    contextMenuStrip1.Items["inviaToolStripMenuItem"].Visible = false;
                    contextMenuStrip1.Items["btnEditMessage"].Visible = false;
                    contextMenuStrip1.Items["eliminaToolStripMenuItem"].Visible = false;
                    contextMenuStrip1.Show(dgvQueuedMessages, e.Location);
                }
            }
        }

        /// <summary>
        /// Does no clearing of its own; it only calls UpgradeTable, the same reload EndSendSingle
        /// uses.
        /// </summary>
        private void CleardgvQueuedMessagesTable()
        {
            UpgradeTable();
        }


        /// <summary>
        /// Shows the entered row's message by reading the type text from column 0 and matching it
        /// case-insensitively through ToLower. "SMS" and "sms" therefore both open ShowSMSMessage.
        /// Any other text leaves the current display unchanged.
        /// </summary>
        private void dgvQueuedMessages_RowEnter(object sender, DataGridViewCellEventArgs e)
        {

            // Column 0 must hold a value; a null cell would make ToString throw before the switch.
            string messageType = dgvQueuedMessages.Rows[e.RowIndex].Cells[0].Value.ToString();
            switch (messageType.ToLower())
            {
                case "mms":
                    ShowMMSMessage(e.RowIndex);
                    break;
                case "sms":
                    ShowSMSMessage(e.RowIndex);
                    break;
                case "fax":
                    ShowFAXMessage(e.RowIndex);
                    break;
                case "voice":
                    ShowVoiceMessage(e.RowIndex);
                    break;
                case "letter":
                    ShowLetterMessage(e.RowIndex);
                    break;
                default:
                    break;
            }
        }

        private void dgvQueuedMessages_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a column header gives RowIndex -1, and this check keeps RowEnter from
            // indexing Rows[-1].
            if (e.RowIndex >= 0)
                dgvQueuedMessages_RowEnter(sender, e);
        }

        /// <summary>
        /// Maps keys in the grid to actions: 13 opens btnEditMessage_Click, and 8 and 46 both
        /// delete. 46 is the Delete key's code, and case 8 falls through into it. All other keys
        /// are left to the grid.
        /// </summary>
        private void dgvQueuedMessages_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case 13: //ENTER
                    // A fresh EventArgs is passed because the handlers are called directly rather
                    // than raised by their buttons.
                    btnEditMessage_Click(sender, new EventArgs());
                    break;
                case 8: //BACKSPACE
                case 46: //CANC
                    btnDeleteSingleMessage_Click(sender, new EventArgs());
                    break;
                default:
                    break;
            }
        }

    }
}
