/*
 * Tests the main window's queued and sent folders against rows written directly through the
 * program's business and data layers. Queue adds SMS through SytaNorManager.SendToQueue, and
 * SentLetter writes a letter row through the sent provider. A fresh tag lets Rows pick this test's
 * rows out of grids that also hold data from other tests. Open selects a folder node and pumps
 * until the window fills dgvQueuedMessages; Select and Run then call the window's handlers, and
 * Run waits on SpeditionWorker before the assertions compare grid rows, box texts and the
 * manager's counts.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using SytaNor.Clients.CommonForms;
using SytaNor.Clients.CommonForms.Utility;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.DataAccessLayer;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using SytaNor.Framework.Utility.Messaging;

namespace WinApplication.Tests
{
    /// <summary>
    /// Jobs 10-13: the queued and sent folders of the main window, as Program starts it behind the
    /// licence check, with messages queued (and sent rows written) by the program's own code.
    /// Mono's WebBrowser keeps no page, so the preview and summary HTML are read where the code
    /// builds them.
    /// </summary>
    [Collection("Reseller")]
    public class JobMessagesTests : ProgramTest
    {
        /// <summary>
        /// Used for the test's setup writes and for the counts the assertions check.
        /// </summary>
        private readonly SytaNorManager _manager = new SytaNorManager();

        [Fact]
        public void FoldersListEachChannelWithPreviewAndSummaries()
        {
            // Registered leaves an account in the settings for the main window to use.
            UserAccount account = ProgramStart.Registered();
            string tag = Tag();
            Queue(tag, 2);
            foreach (LetterType stamp in new[] { LetterType.Prioritaria, LetterType.Raccomandata })
                Assert.Equal(Result.SpeditionResultType.Done, SentLetter(tag + stamp, stamp).JobDone);
            using (Enterprise window = ProgramStart.MainWindow(account))
            {
                DataGridView grid = Open(window, "MessagesQueuedSms");
                DataGridViewRow[] rows = Rows(grid, tag);
                // Both tagged SMS from Queue show in the queued SMS folder.
                Assert.Equal(2, rows.Length);
                // The status strip shows the label text followed by the count of all queued SMS,
                // for example the label then "5" if five are queued.
                Assert.Equal(Texts("StripQueuedSMSCount") + _manager.CountQueuedMessages(MessageType.SMS), Forms.Get<ToolStripItem>(window, "tstripContactsnumber").Text);
                // The preview of a row, as ShowSMSMessage builds it from the row's code.
                window.GetType().GetMethod("dgvQueuedMessages_RowEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(window, new object[] { grid, new DataGridViewCellEventArgs(0, rows[1].Index) });
                // Cell 1 holds the queued SMS code; the HTML built for that code must include the
                // text shown in the row's "message" column.
                string preview = new MailItemCreator(ProgramStart.Texts).PrepareMailItem(_manager.GetQueuedSMS(rows[1].Cells[1].Value.ToString()), account).HTMLBody;
                Assert.Contains(rows[1].Cells["message"].Value.ToString(), preview);

                grid = Open(window, "MessagesSentLetter");
                // The stampType column shows the enum names, sorted here.
                Assert.Equal(new[] { "Prioritaria", "Raccomandata" }, Rows(grid, tag).Select(r => r.Cells["stampType"].Value.ToString()).OrderBy(s => s));

                // Selecting the top queued folder shows the web browser summary instead of the
                // grid.
                Open(window, "MessagesQueued");
                Assert.True(Forms.Get<WebBrowser>(window, "webBrowser1").Visible);
                // The report HTML places each count between tags, for example ">3<".
                Assert.Contains(">" + _manager.CountQueuedMessages(MessageType.SMS) + "<", new HtmlView().GetQueuedReport(ProgramStart.Texts));
                Assert.Contains(">" + _manager.CountSentMessages(MessageType.Letter) + "<", new HtmlView().GetSentReport(ProgramStart.Texts));
            }
        }

        [Fact]
        public void QueuedSmsIsEditedAndSentLetterOpens()
        {
            UserAccount account = ProgramStart.Registered();
            string tag = Tag();
            Queue(tag, 2);
            SentLetter(tag, LetterType.Raccomandata);
            using (MessageBoxes boxes = new MessageBoxes())
            using (Enterprise window = ProgramStart.MainWindow(account))
            {
                DataGridView grid = Open(window, "MessagesQueuedSms");
                DataGridViewRow[] rows = Rows(grid, tag);
                Select(grid, rows[0]);
                // edited and kept are the queued codes of the first and second tagged rows.
                string edited = rows[0].Cells[1].Value.ToString(), kept = rows[1].Cells[1].Value.ToString();
                // The form's own loop runs the save and closes it (a nested pump would keep Mono's
                // modal loop waiting).
                boxes.Answer = form =>
                {
                    Forms.Set(form, "tbMessage", tag + " edited");
                    Forms.Call(form, "bntEnqueue_Click");
                };
                // Opens the SMS form for the selected row; the callback above saves the new text.
                Forms.Call(window, "btnEditMessage_Click");
                // The edit updates the row under the same code rather than adding a new one.
                Assert.Equal(tag + " edited", _manager.GetQueuedSMS(edited).Message);
                Assert.Equal(tag + "1", _manager.GetQueuedSMS(kept).Message);
                // "tag edited" still starts with the tag, so the grid still shows exactly two
                // tagged rows.
                Assert.Equal(2, Rows(grid, tag).Length);

                grid = Open(window, "MessagesSentLetter");
                Select(grid, Rows(grid, tag).Single());
                string opened = null;
                boxes.Answer = form =>
                {
                    opened = Forms.Get<Control>(form, "tbFirstPageText").Text;
                    // Cancel closes the letter form without saving, after its first-page text has
                    // been read.
                    form.DialogResult = DialogResult.Cancel;
                };
                Forms.Call(window, "btnEditMessage_Click");
                Assert.Equal(tag, opened);
            }
        }

        [Fact]
        public void SelectedThenOneChannelThenEverythingQueuedIsSent()
        {
            UserAccount account = ProgramStart.Registered();
            // Empties every channel's queue so that the total after "send all" can be checked
            // against zero.
            foreach (MessageType type in new[] { MessageType.SMS, MessageType.MMS, MessageType.FAX, MessageType.Voice, MessageType.Letter })
                _manager.DeleteAllQueuedMessage(type);
            string tag = Tag();
            Queue(tag, 3);
            // Baseline, so that each send is checked as a difference.
            int sent = _manager.CountSentMessages(MessageType.SMS);
            using (MessageBoxes boxes = new MessageBoxes())
            using (Enterprise window = ProgramStart.MainWindow(account))
            {
                DataGridView grid = Open(window, "MessagesQueuedSms");
                Select(grid, Rows(grid, tag)[0]);
                Run(window, "btnSendSelectedMessage_Click");
                Assert.Contains(Texts("SendMessageResult"), boxes.Texts);
                Assert.Equal(sent + 1, _manager.CountSentMessages(MessageType.SMS));
                // The first row, "tag0", has left the queue; the other two keep their order.
                Assert.Equal(new[] { tag + "1", tag + "2" }, Rows(grid, tag).Select(r => r.Cells["message"].Value.ToString()));

                Run(window, "SendAllMessagesToolStripMenuItem_Click");
                Assert.Contains(Texts("SendAllSms_Message2"), boxes.Texts);
                // Nothing remains queued in any channel, because only these three SMS were queued
                // after the clear.
                Assert.Equal(0, _manager.CountAllQueuedMessages());
                Assert.Equal(sent + 3, _manager.CountSentMessages(MessageType.SMS));

                // Nothing is left to send: the send button says so.
                Run(window, "OnSendButtonClick");
                // The last box shows the "nothing to send" text.
                Assert.Equal(Texts("SendAllMessages_Message3"), boxes.Texts.Last());
            }
        }

        [Fact]
        public void SelectedQueuedAndAllSentMessagesAreDeleted()
        {
            UserAccount account = ProgramStart.Registered();
            string tag = Tag();
            Queue(tag, 3);
            SentLetter(tag, LetterType.Prioritaria);
            // The baseline already includes the three tagged SMS.
            int queued = _manager.CountQueuedMessages(MessageType.SMS);
            using (MessageBoxes boxes = new MessageBoxes())
            using (Enterprise window = ProgramStart.MainWindow(account))
            {
                DataGridView grid = Open(window, "MessagesQueuedSms");
                DataGridViewRow[] rows = Rows(grid, tag);
                // The first and third rows are selected, so only "tag1" should remain.
                Select(grid, rows[0], rows[2]);
                Run(window, "btnDeleteSingleMessage_Click");
                Assert.Equal(queued - 2, _manager.CountQueuedMessages(MessageType.SMS));
                Assert.Equal(new[] { tag + "1" }, Rows(grid, tag).Select(r => r.Cells["message"].Value.ToString()));

                Open(window, "MessagesSentLetter");
                // Deletes every sent letter in the open folder; the queued SMS count must not
                // change.
                Run(window, "btnDeleteAllMessage_Click");
                Assert.Equal(Texts("DeleteAllMessages_Letter_Message1"), boxes.Texts.Last());
                Assert.Equal(0, _manager.CountSentMessages(MessageType.Letter));
                Assert.Equal(queued - 2, _manager.CountQueuedMessages(MessageType.SMS));
            }
        }

        private static string Tag()
        {
            // "jobmsg", 8 hex digits of a new Guid and "-", for example "jobmsg1a2b3c4d-", so the
            // queued texts become "jobmsg1a2b3c4d-0" and so on.
            return "jobmsg" + Guid.NewGuid().ToString("N").Substring(0, 8) + "-";
        }

        private static string Texts(string key)
        {
            return ProgramStart.Texts.GetString(key);
        }

        /// <summary>SMS "tag0", "tag1", ... queued as the SMS form queues them.</summary>
        private void Queue(string tag, int count)
        {
            for (int i = 0; i < count; i++)
            {
                Sms sms = new Sms();
                sms.Sender.From = "+393331234567";
                sms.Message = tag + i;
                sms.Quality = SMSType.Normal;
                sms.DeliveryTime = DateTime.Now;
                // Each SMS has one recipient whose number ends in its index.
                sms.Recipients.Add(new Recipient { PhoneMobile = "+3933300000" + i });
                Assert.Equal(Result.SpeditionResultType.Done, _manager.SendToQueue(sms).JobDone);
            }
        }

        /// <summary>A letter to the company "tag", written to the sent letters as a send does.</summary>
        private static Result SentLetter(string tag, LetterType stamp)
        {
            Letter letter = new Letter();
            letter.Sender.LastName = "Rossi";
            letter.FirstPageText = tag;
            letter.StampType = stamp;
            letter.DeliveryTime = DateTime.Now;
            letter.JobCode = "1";
            letter.SpeditionResult = new Result("OK");
            letter.Recipients.Add(new Recipient { CompanyName = tag, Address = "Via Milano 1", Zip = "20100", City = "Milano", State = "MI", Country = "Italia" });
            // The insert result is returned so that callers can check JobDone.
            return DataAccessProviderFactory.CreateSytaNorDataAccessProvider().GetSendedProvider().InsertIntoSent(letter);
        }

        private static DataGridView Open(Enterprise window, string folder)
        {
            TreeView tree = Forms.Get<TreeView>(window, "tvFolders");
            // Find searches every level by node name; Single requires exactly one match.
            tree.SelectedNode = tree.Nodes.Find(folder, true).Single();
            // Pumping lets the window handle the selection and refill the grid.
            ProgramStart.Pump(100);
            return Forms.Get<DataGridView>(window, "dgvQueuedMessages");
        }

        /// <summary>The rows of the grid that show the tag, in grid order.</summary>
        private static DataGridViewRow[] Rows(DataGridView grid, string tag)
        {
            // A row matches when any non-null cell value starts with the tag.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => r.Cells.Cast<DataGridViewCell>().Any(c => c.Value != null && c.Value.ToString().StartsWith(tag))).ToArray();
        }

        private static void Select(DataGridView grid, params DataGridViewRow[] rows)
        {
            // Clearing first leaves only the given rows selected.
            grid.ClearSelection();
            foreach (DataGridViewRow row in rows)
                row.Selected = true;
        }

        /// <summary>Clicks a handler that starts the main window's worker and waits until it has reported back.</summary>
        private static void Run(Enterprise window, string handler)
        {
            // The worker is fetched before the click so that its IsBusy can be polled afterwards.
            BackgroundWorker worker = Forms.Get<BackgroundWorker>(window, "SpeditionWorker");
            Forms.Call(window, handler);
            // Pumps until the worker is idle or a minute has passed, then pumps another 200 ms.
            ProgramStart.PumpWhile(() => worker.IsBusy, 200);
        }
    }
}
