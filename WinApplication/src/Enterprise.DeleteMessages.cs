/*
 * Deletes stored messages of five kinds (SMS, MMS, fax, letter and voice), either in the queued
 * state or the sent state, for the Enterprise form. The deletion covers either the codes of the
 * grid's selected rows or every message of one kind. StartDeleteAll reads the name of the selected
 * folder node, stores the matching task in _currentTask and starts the SpeditionWorker background
 * worker. DeleteMessage and DeleteAllMessages ask the user to confirm, call a new SytaNorManager
 * and report progress through SpeditionWorker. The two End methods hide the status-bar progress
 * bar and the web browser, then refresh or clear the grid and reset the selected folder node's
 * font.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using Entities = SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using SytaNor.Clients.ExtendedControls;
using WinApplication;
using WinApplication.Properties;

namespace WinApplication
{
    public partial class Enterprise : Form
    {

        /// <summary>
        /// Every job that SpeditionWorker can run: sending, searching, upgrading and deleting.
        /// Delete jobs come in two scopes: one queued or sent message, or all queued or sent
        /// messages of a kind. Waiting is the first member, so it is the default value of a field
        /// of this type.
        /// </summary>
        enum SpeditionWorkerTask
        {
            Waiting,
            SendSingleSMS,
            SendSingleFAX,
            SendSingleLetter,
            SendSingleVoice,
            SendAllSMS,
            SendAllFAX,
            SendAllLetter,
            SendAllVoice,
            SendAll,
            Upgrade,
            Search,
            DeleteSingleQueuedSMS,
            DeleteSingleQueuedFAX,
            DeleteSingleQueuedLetter,
            DeleteSingleQueuedVoice,
            DeleteSingleSentSMS,
            DeleteSingleSentFAX,
            DeleteSingleSentLetter,
            DeleteSingleSentVoice,
            DeleteAllQueuedSMS,
            DeletedAllQueuedFAX,
            DeleteAllQueuedLetter,
            DeleteAllQueuedVoice,
            DeleteAllSentSMS,
            DeletedAllSentFAX,
            DeleteAllSentLetter,
            DeleteAllSentVoice,
            DelteAllContacts,
            DeleteSelectedContacts,
            SendSingleMMS,
            SendAllMMS,
            DeleteSingleQueuedMMS,
            DeleteSingleSentMMS,
            DeleteAllQueuedMMS,
            DeleteAllSentMMS
        }

        #region Delete

        /// <summary>
        /// Restores the form after a deletion of selected messages. The grid is refreshed and
        /// reloaded rather than cleared, because other messages may still be in the folder.
        /// </summary>
        void EndDeleteSelected()
        {
            // The progress bar is shown and hidden only while the manager status differs from
            // CurrentStatus.Enterprise, the same condition that StartDeleteAll uses to show it.
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Enterprise)
            {
                toolStripSpeditionProgressBar.Visible = false;
                // Resetting the value to zero means the next run starts from an empty bar instead
                // of the 100 left by the last report.
                toolStripSpeditionProgressBar.Value = 0;
            }

            webBrowser1.Visible = false;
            dgvQueuedMessages.Refresh();
            UpgradeTable();
            // The font is reset to regular only when the reload leaves no rows, so a folder that
            // still holds messages keeps its current font.
            if (dgvQueuedMessages.Rows.Count == 0)
            {
                tvFolders.SelectedNode.NodeFont = new Font("Segoe UI", 8, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Deletes each code in Codes, one manager call per code. The call depends on Type and
        /// Status: Accessible selects the sent-message call and any other status selects the queued
        /// one. Returns false when the user declines, or when the last call's JobDone is
        /// InvalidCode; otherwise it returns true.
        /// </summary>
        bool DeleteMessage(MessageStatus Status, MessageType Type, object Codes)
        {
            bool Result = true;
            String SureMessage = String.Empty;
            Entities.Result R = null;
            // The confirmation text is chosen by how many grid rows are selected: one row gets the
            // singular prompt and any other count gets the second prompt.
            if (dgvQueuedMessages.SelectedRows.Count == 1)
            {
                SureMessage = _localizationManager.GetString("DeletsytaNor_Message1");
            }
            else
            {
                SureMessage = _localizationManager.GetString("DeletsytaNor_Message2");
            }
            if (MessageBox.Show(SureMessage, _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SytaNorManager ModifyManager = new SytaNorManager();
                int Counter = 0;
                // Integer division spreads the progress over the selected rows. With 3 rows each
                // step is 33, so the reports are 33, 66 and 99, and then a final 100. With more
                // than 100 rows the step is 0, so the bar stays at 0 until the final report.
                int MyPercent = 100 / dgvQueuedMessages.SelectedRows.Count;
                // Codes is cast to List<String> here, so the caller must pass that type. The
                // progress step, however, is computed from the grid's selected-row count, not from
                // the list's length.
                foreach (String Code in (Codes as List<String>))
                {
                    // Progress is reported before each deletion, so the value shows the share
                    // reached once the current code is done.
                    SpeditionWorker.ReportProgress(MyPercent * Counter + MyPercent);
                    // A Type outside the five cases makes no call and leaves R unchanged for that
                    // code.
                    switch (Type)
                    {
                        case Entities.MessageType.Sms:
                            {
                                if (Status == MessageStatus.Accessible)
                                {
                                    R = ModifyManager.DeleteSentSMS(Code);
                                }
                                else
                                {
                                    R = ModifyManager.DeleteQueuedSMS(Code);
                                }

                                break;
                            }
                        case Entities.MessageType.Fax:
                            {
                                if (Status == MessageStatus.Accessible)
                                {
                                    R = ModifyManager.DeleteSentFAX(Code);
                                }
                                else
                                {
                                    R = ModifyManager.DeleteQueuedFAX(Code);
                                }
                                break;
                            }
                        case Entities.MessageType.Letter:
                            {
                                if (Status == MessageStatus.Accessible)
                                {
                                    R = ModifyManager.DeleteSentLetter(Code);
                                }
                                else
                                {
                                    R = ModifyManager.DeleteQueuedLetter(Code);
                                }
                                break;
                            }
                        case Entities.MessageType.Voice:
                            {
                                if (Status == MessageStatus.Accessible)
                                {
                                    R = ModifyManager.DeleteSentVoice(Code);
                                }
                                else
                                {
                                    R = ModifyManager.DeleteQueuedVoice(Code);
                                }
                                break;
                            }

                        case Entities.MessageType.Mms:
                            {
                                if (Status == MessageStatus.Accessible)
                                {
                                    R = ModifyManager.DeleteSentMMS(Code);
                                }
                                else
                                {
                                    R = ModifyManager.DeleteQueuedMMS(Code);
                                }
                                break;
                            }
                    }

                    Counter++;
                }
                SpeditionWorker.ReportProgress(100);
                // R holds only the result of the last deletion in the loop, so an InvalidCode
                // returned for an earlier code does not change Result.
                if (R.JobDone == Entities.Result.SpeditionResultType.InvalidCode)
                {
                    Result = false;
                }
            }
            else
            {
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// The Delete All button hands off to StartDeleteAll, which holds all the logic.
        /// </summary>
        private void btnDeleteAllMessage_Click(object sender, EventArgs e)
        {
            StartDeleteAll();
        }

        /// <summary>
        /// Chooses the delete-all task from the selected folder node and starts the background
        /// worker. Only one worker run can be active at a time.
        /// </summary>
        void StartDeleteAll()
        {
            // A BackgroundWorker throws if RunWorkerAsync is called while it is busy, so the user
            // is told instead and nothing changes.
            if (SpeditionWorker.IsBusy)
            {
                ShowBusyMessage();
                return;
            }
            webBrowser1.Visible = false;

            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Enterprise)
            {
                // The maximum is set to 100 because every progress value reported by the delete
                // methods is a percentage.
                toolStripSpeditionProgressBar.Maximum = 100;
                toolStripSpeditionProgressBar.Visible = true;
            }

            // Node names map to tasks by folder state (Queued or Sent) and by kind; the "Phone"
            // folders map to the Voice tasks. A name that matches no case leaves _currentTask at
            // its previous value, and the worker is still started.
            switch (tvFolders.SelectedNode.Name)
            {
                case "MessagesQueuedMms":
                    {
                        _currentTask = Enterprise.SpeditionWorkerTask.DeleteAllQueuedMMS;
                        break;
                    }
                case "MessagesQueuedSms":
                    {
                        _currentTask = Enterprise.SpeditionWorkerTask.DeleteAllQueuedSMS;
                        break;
                    }
                case "MessagesQueuedFax":
                    {
                        _currentTask = Enterprise.SpeditionWorkerTask.DeletedAllQueuedFAX;
                        break;
                    }
                case "MessagesQueuedPhone":
                    {
                        _currentTask = Enterprise.SpeditionWorkerTask.DeleteAllQueuedVoice;
                        break;
                    }
                case "MessagesQueuedLetter":
                    {
                        _currentTask = Enterprise.SpeditionWorkerTask.DeleteAllQueuedLetter;
                        break;
                    }
                case "MessagesSentMms":
                    {
                        _currentTask = Enterprise.SpeditionWorkerTask.DeleteAllSentMMS;
                        break;
                    }
                case "MessagesSentSms":
                    {
                        _currentTask = Enterprise.SpeditionWorkerTask.DeleteAllSentSMS;
                        break;
                    }
                case "MessagesSentFax":
                    {
                        _currentTask = Enterprise.SpeditionWorkerTask.DeletedAllSentFAX;
                        break;
                    }
                case "MessagesSentPhone":
                    {
                        _currentTask = Enterprise.SpeditionWorkerTask.DeleteAllSentVoice;
                        break;
                    }
                case "MessagesSentLetter":
                    {
                        _currentTask = Enterprise.SpeditionWorkerTask.DeleteAllSentLetter;
                        break;
                    }
            }
            // _currentTask is assigned before this call, so the field already holds the chosen
            // task when the worker run begins.
            SpeditionWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Restores the form after a delete-all run. Unlike EndDeleteSelected, it empties the grid
        /// directly instead of reloading it.
        /// </summary>
        void EndDeleteAll()
        {
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Enterprise)
            {
                toolStripSpeditionProgressBar.Visible = false;
                toolStripSpeditionProgressBar.Value = 0;
            }

            webBrowser1.Visible = false;
            // Clearing rather than reloading matches the state after a delete-all, where the
            // folder is expected to hold no messages.
            CleardgvQueuedMessagesTable();
            // Unlike EndDeleteSelected, the font is reset without first checking the row count.
            tvFolders.SelectedNode.NodeFont = new Font("Segoe UI", 8, FontStyle.Regular);
        }

        /// <summary>
        /// Deletes every message of one kind in one manager call after a confirmation prompt. Each
        /// kind has its own pair of localized prompts: Message1 for sent (Accessible) messages and
        /// Message2 for queued ones. Returns true only when the user confirmed; the manager call's
        /// own result is not checked.
        /// </summary>
        bool DeleteAllMessages(MessageStatus Status, MessageType Type)
        {
            // Progress moves in fixed steps, 5, then 10 after confirmation, then 50 after the
            // manager call, then 100. A declined prompt jumps straight from the early value to
            // 100.
            SpeditionWorker.ReportProgress(5);

            // Result starts false, so a declined prompt or a Type outside the five cases returns
            // false.
            bool Result = false;
            SytaNorManager DeleteAllManager = new SytaNorManager();
            switch (Type)
            {
                case Entities.MessageType.Voice:
                    {
                        if (Status == MessageStatus.Accessible)
                        {
                            // Only the sent-voice branch reports 10 before its prompt as well as
                            // after confirmation; every other branch reports 10 only once the user
                            // confirms.
                            SpeditionWorker.ReportProgress(10);
                            if (MessageBox.Show(_localizationManager.GetString("DeleteAllMessages_Phone_Message1"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SpeditionWorker.ReportProgress(10);

                                // Accessible maps to the sent-message delete, the same mapping
                                // DeleteMessage uses for single codes.
                                DeleteAllManager.DeleteAllSentMessage(Entities.MessageType.Voice);
                                SpeditionWorker.ReportProgress(50);

                                Result = true;
                            }
                        }
                        else
                        {
                            if (MessageBox.Show(_localizationManager.GetString("DeleteAllMessages_Phone_Message2"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SpeditionWorker.ReportProgress(10);

                                // Any status other than Accessible maps to the queued-message
                                // delete.
                                DeleteAllManager.DeleteAllQueuedMessage(Entities.MessageType.Voice);
                                SpeditionWorker.ReportProgress(50);

                                Result = true;
                            }
                        }
                        break;
                    }
                case Entities.MessageType.Letter:
                    {
                        if (Status == MessageStatus.Accessible)
                        {
                            // The letter, fax, SMS and MMS branches follow the same pattern as the
                            // voice branch: a prompt, a report of 10, the manager call, a report
                            // of 50, then Result set to true.
                            if (MessageBox.Show(_localizationManager.GetString("DeleteAllMessages_Letter_Message1"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SpeditionWorker.ReportProgress(10);

                                DeleteAllManager.DeleteAllSentMessage(Entities.MessageType.Letter);
                                SpeditionWorker.ReportProgress(50);

                                Result = true;
                            }
                        }
                        else
                        {
                            if (MessageBox.Show(_localizationManager.GetString("DeleteAllMessages_Letter_Message2"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SpeditionWorker.ReportProgress(10);

                                DeleteAllManager.DeleteAllQueuedMessage(Entities.MessageType.Letter);
                                SpeditionWorker.ReportProgress(50);
                                Result = true;
                            }
                        }
                        break;
                    }
                case Entities.MessageType.Fax:
                    {
                        if (Status == MessageStatus.Accessible)
                        {
                            if (MessageBox.Show(_localizationManager.GetString("DeleteAllMessages_Fax_Message1"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SpeditionWorker.ReportProgress(10);

                                DeleteAllManager.DeleteAllSentMessage(Entities.MessageType.Fax);
                                SpeditionWorker.ReportProgress(50);

                                Result = true;
                            }
                        }
                        else
                        {
                            if (MessageBox.Show(_localizationManager.GetString("DeleteAllMessages_Fax_Message2"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SpeditionWorker.ReportProgress(10);

                                DeleteAllManager.DeleteAllQueuedMessage(Entities.MessageType.Fax);
                                SpeditionWorker.ReportProgress(50);

                                Result = true;
                            }
                        }
                        break;
                    }
                case Entities.MessageType.Sms:
                    {
                        if (Status == MessageStatus.Accessible)
                        {
                            if (MessageBox.Show(_localizationManager.GetString("DeleteAllMessages_SMS_Message1"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SpeditionWorker.ReportProgress(10);

                                DeleteAllManager.DeleteAllSentMessage(Entities.MessageType.Sms);
                                SpeditionWorker.ReportProgress(50);

                                Result = true;
                            }
                        }
                        else
                        {
                            if (MessageBox.Show(_localizationManager.GetString("DeleteAllMessages_SMS_Message2"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SpeditionWorker.ReportProgress(10);

                                DeleteAllManager.DeleteAllQueuedMessage(Entities.MessageType.Sms);
                                SpeditionWorker.ReportProgress(50);

                                Result = true;
                            }
                        }
                        break;
                    }
                case Entities.MessageType.Mms:
                    {
                        if (Status == MessageStatus.Accessible)
                        {
                            if (MessageBox.Show(_localizationManager.GetString("DeleteAllMessages_MMS_Message1"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SpeditionWorker.ReportProgress(10);

                                DeleteAllManager.DeleteAllSentMessage(Entities.MessageType.Mms);
                                SpeditionWorker.ReportProgress(50);

                                Result = true;
                            }
                        }
                        else
                        {
                            if (MessageBox.Show(_localizationManager.GetString("DeleteAllMessages_MMS_Message2"), _appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SpeditionWorker.ReportProgress(10);

                                DeleteAllManager.DeleteAllQueuedMessage(Entities.MessageType.Mms);
                                SpeditionWorker.ReportProgress(50);

                                Result = true;
                            }
                        }
                        break;
                    }
            }
            // The final 100 is reported whether or not anything was deleted, so the bar always
            // completes before the worker run ends.
            SpeditionWorker.ReportProgress(100);
            return Result;
        }

        #endregion

    }
}
