/*
 * Drives the program's compose dialogs from start to finish and then checks the results in the
 * database and at the reseller. Each test calls a main-window handler through Run, which signs in
 * the account once per test, opens the main window, hands the dialog to a compose callback through
 * MessageBoxes.Answer, and then checks that the dialog closed with OK and which message-box texts
 * appeared. The per-instance tag marks every message and the account, so the queries in the shared
 * database find only this test's rows. Add and Attach feed recipients and temp files straight into
 * the dialog's controls, and Text and Error turn resource keys into the exact strings the boxes
 * show.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using SytaNor.Clients.CommonForms;
using SytaNor.Clients.ExtendedControls;
using SytaNor.Clients.Outlook.ExtendedControls;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;

namespace WinApplication.Tests
{
    /// <summary>
    /// Jobs 3-7 and 9: a new SMS, fax, voice message, MMS and letter composed in the dialog that
    /// the main window's button opens (MessageBoxes.Answer fills it and presses its buttons), for
    /// two recipients, once with a mistake the form refuses, then queued and sent to the reseller
    /// stand-in; and messages for contacts chosen in the grid. Each test signs in a new account of
    /// the stand-in (1 euro of credit) behind the licence check.
    /// </summary>
    [Collection("Reseller")]
    public class JobComposeTests : ProgramTest
    {
        /// <summary>
        /// The collection fixture, shared across tests; WaitForOutput shows that a send reached the
        /// reseller side with the expected account and recipient count.
        /// </summary>
        private readonly ResellerFixture _reseller;
        /// <summary>
        /// Reads the queued and sent tables directly, apart from the forms, to check what each
        /// dialog wrote.
        /// </summary>
        private readonly SytaNorManager _manager = new SytaNorManager();
        /// <summary>
        /// "compose" followed by the first 8 hex digits of a new Guid, for example
        /// "compose1a2b3c4d". xUnit builds a new instance for each test, so each test has its own
        /// tag and account name.
        /// </summary>
        private readonly string _tag = "compose" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Stays null until Run or the grid test sets it, so that both dialogs of one test use the
        /// same account and its single euro.
        /// </summary>
        private UserAccount _account;

        public JobComposeTests(ResellerFixture reseller)
        {
            _reseller = reseller;
            Forms.Start();
        }

        [Fact]
        public void SmsWithoutTextIsRefusedThenQueuedAndSent()
        {
            // First dialog: the expected boxes are the empty-message error followed by the queued
            // confirmation, in that order.
            Run("OnNewSmsButtonClick", form =>
            {
                // Typed-in recipients all get the code "0": Remove takes the selected one only.
                Add(form, "sRecipients", new Recipient("0") { PhoneMobile = "3331000001" }, new Recipient("0") { PhoneMobile = "+393331000002" }, new Recipient("0") { PhoneMobile = "+393339999999" });
                SRecipients typed = Forms.Get<SRecipients>(form, "sRecipients");
                DataGridView grid = Forms.Get<DataGridView>(typed, "gwRecipient");
                // Only the third row is left selected, so the remove handler takes +393339999999
                // even though all three typed rows share code "0".
                grid.ClearSelection();
                grid.Rows[2].Selected = true;
                Forms.Call(typed, "rimuoviToolStripMenuItem_Click");
                // The press is refused because tbMessage is still empty; Forms.Run waits on the
                // named worker before the test goes on.
                Forms.Run(form, "bntEnqueue_Click", "SMSbackgroundWorker");
                Forms.Set(form, "tbMessage", _tag + "q");
                // The final press is only called, so the dialog's own modal loop finishes the
                // enqueue and closes with OK.
                Forms.Call(form, "bntEnqueue_Click");
            }, Error("Sms_MessageEmpty"), Text("SMS_Form_EnqueusytaNor_Message1"));
            Run("OnNewSmsButtonClick", form =>
            {
                // Default recipients, without the shared "0" code, for the send dialog.
                Add(form, "sRecipients", new Recipient { PhoneMobile = "3331000001" }, new Recipient { PhoneMobile = "+393331000002" });
                Forms.Set(form, "tbMessage", _tag + "s");
                Forms.Call(form, "btnSend_Click");
            }, Text("SMS_Form_SendMessage_Message3"));

            // The number typed as "3331000001" comes back as "+393331000001", so the form adds the
            // country prefix. The removed third number must be absent, and ordering makes the
            // check independent of queue order.
            Assert.Equal(new[] { "+393331000001", "+393331000002" }, _manager.GetQueuedSMS().Where(s => s.Message == _tag + "q").Select(s => s.Recipients[0].PhoneMobile).OrderBy(n => n));
            // Waits for the reseller's log line for this account's two-recipient SMS send.
            Assert.NotNull(_reseller.WaitForOutput("sendsmsex/Send2 by " + _account.Username + ", 2 recipient(s)"));
            // Two sent rows carry the send text, one for each recipient.
            Assert.Equal(2, _manager.GetSentSMS().Count(s => s.Message == _tag + "s"));
        }

        [Fact]
        public void FaxWithoutDocumentIsRefusedThenQueuedAndSentWithTwoDocuments()
        {
            // Random.Next has an exclusive upper bound, so this gives an 8-digit suffix, making
            // this run's fax findable among earlier rows.
            string number = "+3906" + new Random().Next(10000000, 99999999);
            // Pass 0 ends with enqueue and pass 1 with send; both passes first press send with no
            // document, which the form refuses.
            for (int i = 0; i < 2; i++)
                Run("OnNewFaxButtonClick", form =>
                {
                    Add(form, "sRecipients1", new Recipient { Fax = number }, new Recipient { Fax = "+390611112222" });
                    Forms.Run(form, "btnSend_Click", "FaxBackgroundWorker");
                    // Both temp PDFs are attached only after the refused press.
                    Attach(form, "fileAttachmentsList1", "offer.pdf", "prices.pdf");
                    Forms.Call(form, i == 0 ? "btnEnqueue_Click" : "btnSend_Click");
                }, Text("FAX_Form_SendMessage_Message1"));

            // Exactly one queued fax has the random number as its first recipient, and it carries
            // both documents.
            Assert.Equal(2, _manager.GetQueuedFAX().Single(f => f.Recipients[0].Fax == number).Attachments.Count);
            Assert.NotNull(_reseller.WaitForOutput("sendfaxex/Send by " + _account.Username + ", 2 recipient(s)"));
            // One sent fax has the random number as its first recipient.
            Assert.Single(_manager.GetSentFAX(), f => f.Recipients[0].Fax == number);
        }

        [Fact]
        public void VoiceMessageWithNothingToSayIsRefusedThenQueuedAndSent()
        {
            // Pass 0 queues and pass 1 sends; in each pass the first enqueue, made with neither
            // text nor audio, is refused.
            for (int i = 0; i < 2; i++)
                Run("OnNewPhoneButtonClick", form =>
                {
                    Add(form, "sRecipients", new Recipient { PhoneMobile = "3331000001" }, new Recipient { PhoneMobile = "+390611112222" });
                    Forms.Run(form, "btnEnqueue_Click", "PhoneBackgroundWorker");
                    Attach(form, "fileAttachmentsList", "greeting.mp3", "notice.wav");
                    // The text is the tag plus the pass index, so "tag0" marks the queued messages
                    // and "tag1" the sent ones.
                    Forms.Set(form, "tbMessage", _tag + i);
                    Forms.Call(form, i == 0 ? "btnEnqueue_Click" : "btnSend_Click");
                }, Text("Phone_Form_UpdatsytaNor1"));

            // Two queued rows share the first pass's text, one for each recipient.
            Assert.Equal(2, _manager.GetQueuedVoice().Count(v => v.TextToSpeechMessage == _tag + "0"));
            Assert.NotNull(_reseller.WaitForOutput("sendphoneex/Send by " + _account.Username + ", 2 recipient(s)"));
            // Two sent rows share the second pass's text.
            Assert.Equal(2, _manager.GetSentVoice().Count(v => v.TextToSpeechMessage == _tag + "1"));
        }

        [Fact]
        public void MmsWithoutSubjectIsRefusedThenQueuedAndSentWithImageAndSound()
        {
            for (int i = 0; i < 2; i++)
                Run("OnNewMmsButtonClick", form =>
                {
                    Add(form, "sRecipients", new Recipient { PhoneMobile = "3331000001" }, new Recipient { PhoneMobile = "+393331000002" });
                    // The message text is set before the refused press, so only the missing
                    // subject stops it.
                    Forms.Set(form, "tbxMessage", _tag + i);
                    Forms.Run(form, "btnEnqueue_Click", "MmsBackgroundWorker");
                    Forms.Set(form, "tbSubject", "Picture");
                    // The image and audio files are set on the form's private fields because no
                    // control in this test exposes them.
                    form.GetType().GetField("_imageFile", Flags).SetValue(form, new FileAttachment(File("photo.png")));
                    form.GetType().GetField("_audioFile", Flags).SetValue(form, new FileAttachment(File("greeting.mp3")));
                    Forms.Call(form, i == 0 ? "btnEnqueue_Click" : "btnSend_Click");
                }, Text("Mms_Form_SendMessage_Message1"));

            // Two queued MMS rows carry the first pass's text, the subject and one image each.
            Assert.Equal(2, _manager.GetQueuedMMS().Count(m => m.Message == _tag + "0" && m.Subject == "Picture" && m.ImageAttachments.Count == 1));
            Assert.NotNull(_reseller.WaitForOutput("sendmms/Send by " + _account.Username + ", 2 recipient(s)"));
            Assert.Equal(2, _manager.GetSentMMS().Count(m => m.Message == _tag + "1"));
        }

        [Fact]
        public void LetterBeyondTheCreditIsRefusedThenQueuedAndSentToOne()
        {
            // Two postal recipients; only the second is used by the later send.
            Recipient[] to = { new Recipient { CompanyName = "Bianchi Srl", Address = "Via Milano 2", Zip = "20100", City = "Milano", State = "MI", Country = "Italia" },
                new Recipient { LastName = "Russo", Address = "Corso Italia 5", Zip = "10121", City = "Torino", State = "TO", Country = "Italia" } };
            Run("OnNewPostalButtonClick", form =>
            {
                // The whole array is passed as the params argument.
                Add(form, "sRecipients1", to);
                Attach(form, "fileAttachmentsList1", "offer.pdf", "prices.pdf");
                Forms.Set(form, "tbFirstPageText", _tag);
                // Two letters cost 2 euro; the account has 1.
                Forms.Run(form, "btnSend_Click", "LetterBackgroundWorker");
                // Enqueue does not charge credit, so it is accepted after the refused send.
                Forms.Call(form, "btnEnqueue_Click");
            }, "Insufficient credit", Text("Letter_Form_SendMessage5"));
            Run("OnNewPostalButtonClick", form =>
            {
                // One recipient with one document fits within the single euro.
                Add(form, "sRecipients1", to[1]);
                Attach(form, "fileAttachmentsList1", "offer.pdf");
                Forms.Set(form, "tbFirstPageText", _tag);
                Forms.Call(form, "btnSend_Click");
            }, Text("Letter_Form_SendMessage3"));

            // Both recipients of the queued job appear, sorted by city.
            Assert.Equal(new[] { "Milano", "Torino" }, _manager.GetQueuedLetter().Where(l => l.FirstPageText == _tag).Select(l => l.Recipients[0].City).OrderBy(c => c));
            Assert.NotNull(_reseller.WaitForOutput("sendletterex/Send by " + _account.Username + ", 1 recipient(s)"));
            // Only the second recipient's letter was sent.
            Assert.Equal("Torino", _manager.GetSentLetter().Single(l => l.FirstPageText == _tag).Recipients[0].City);
        }

        [Fact]
        public void SmsForContactsChosenInTheGridIsQueuedTwiceAndSent()
        {
            // Two contacts with the tag as last name, added to the Contacts folder so that the
            // grid lists them.
            foreach (string first in new[] { "Anna", "Bruno" })
                _manager.InsertRecipient(new Recipient { FirstName = first, LastName = _tag, PhoneMobile = "+39333000222", ContactsCode = "Contacts" });
            // This test does not go through Run, so it creates the account itself.
            _account = Account();
            using (MessageBoxes boxes = new MessageBoxes())
            using (Enterprise window = ProgramStart.MainWindow(_account))
            {
                TreeView tree = Forms.Get<TreeView>(window, "tvFolders");
                // Selecting the Contacts node makes the window fill RecipientsGridView.
                tree.SelectedNode = tree.Nodes["Root"].Nodes["Contacts"];
                DataGridView grid = Forms.Get<DataGridView>(window, "RecipientsGridView");
                // The grid's context menu: Send messages > SMS, for the two rows chosen.
                foreach (string text in new[] { _tag + "1", _tag + "2", _tag + "3" })
                {
                    grid.ClearSelection();
                    foreach (DataGridViewRow row in grid.Rows)
                        row.Selected = _tag.Equals(_manager.LoadRecipient(row.Cells[0].Value.ToString()).LastName);
                    // The callback is set again on each pass so that it captures that pass's text.
                    boxes.Answer = form =>
                    {
                        Forms.Set(form, "tbMessage", text);
                        // "tag1" and "tag2" are queued and "tag3" is sent; each goes to both
                        // selected contacts.
                        Forms.Call(form, text.EndsWith("3") ? "btnSend_Click" : "bntEnqueue_Click");
                    };
                    // The context-menu handler opens the SMS dialog for the selected rows.
                    Forms.Call(window, "SendsMSToolStripMenuItem1_Click");
                }
            }

            // The second SMS queued for the chosen contacts leaves the first in the queue.
            Assert.Equal(4, _manager.GetQueuedSMS().Count(s => s.Message.StartsWith(_tag)));
            // The send of "tag3" reached the reseller for both contacts.
            Assert.NotNull(_reseller.WaitForOutput("sendsmsex/Send2 by " + _account.Username + ", 2 recipient(s)"));
            Assert.Equal(2, _manager.GetSentSMS().Count(s => s.Message == _tag + "3"));
        }

        /// <summary>
        /// Used to reach the MMS form's private file fields.
        /// </summary>
        private const System.Reflection.BindingFlags Flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;

        /// <summary>
        /// The account of the settings that the registration wizard wrote, signed in as a new
        /// account of the stand-in, so that each test has the stand-in's first credit to spend.
        /// </summary>
        private UserAccount Account()
        {
            // The settings account that Registered produces, reused here with a username unique to
            // this test.
            UserAccount account = ProgramStart.Registered();
            account.Username = _tag + "@example.com";
            // The new consumer must be validated by the reseller before the account is used.
            Assert.True(_manager.Register(new Consumer { Username = account.Username, Password = account.Password, FirstName = "Mario", LastName = "Rossi",
                Address = "Via Roma 1", City = "Roma", State = "RM", Zip = "00100", Country = "Italia", PhoneMobile = "+393331234567" }).Validated);
            return account;
        }

        /// <summary>
        /// Presses the main window's button handler; compose fills the dialog it opens and runs
        /// its buttons (Forms.Run for a press the form refuses; the last press only calls the
        /// handler, so that the dialog's own loop ends the job and closes it). The message boxes
        /// shown must hold the texts given.
        /// </summary>
        private void Run(string handler, Action<Form> compose, params string[] texts)
        {
            // Created only once, so a second Run in the same test reuses the account and its
            // credit.
            if (_account == null)
                _account = Account();
            // Set by the Answer callback; if it stays null, no dialog was opened and the next
            // assert reports it.
            Form opened = null;
            using (MessageBoxes boxes = new MessageBoxes())
            using (Enterprise window = ProgramStart.MainWindow(_account))
            {
                // The assignment records the dialog before compose drives it.
                boxes.Answer = form => compose(opened = form);
                Forms.Call(window, handler);
                Assert.NotNull(opened);
                // OK means the dialog's own loop completed the last press.
                Assert.Equal(DialogResult.OK, opened.DialogResult);
                // Keeps only the expected texts, removes repeats and compares the order. For
                // example, boxes [X, A, A, B] with texts [A, B] give [A, B] and pass, while [B, A]
                // would not.
                Assert.Equal(texts, boxes.Texts.Where(t => texts.Contains(t)).Distinct());
            }
        }

        /// <summary>
        /// Looks up the named SRecipients control on each pass and appends to its list.
        /// </summary>
        private static void Add(Form form, string field, params Recipient[] recipients)
        {
            foreach (Recipient recipient in recipients)
                Forms.Get<SRecipients>(form, field).Recipients.Add(recipient);
        }

        /// <summary>
        /// Adds a FileAttachment for each temp file to the named list control.
        /// </summary>
        private static void Attach(Form form, string field, params string[] names)
        {
            foreach (string name in names)
                Forms.Get<FileAttachmentsList>(form, field).FileAttachmentCollection.Add(new FileAttachment(File(name)));
        }

        /// <summary>A small file of that name in the temp folder.</summary>
        private static string File(string name)
        {
            // The same name always maps to the same path, so each call overwrites that file.
            string path = Path.Combine(Path.GetTempPath(), name);
            System.IO.File.WriteAllText(path, "document " + name);
            return path;
        }

        private static string Text(string key)
        {
            return ProgramStart.Texts.GetString(key);
        }

        private static string Error(string type)
        {
            // The expected error text ends with a newline so that it matches the message-box text
            // exactly.
            return SettingsManager.GetErrorMessage(type, ProgramStart.Texts) + "\n";
        }
    }
}
