/*
 * Drives the compose, contact, import/export and registration forms end to end. Each test builds a
 * form and shows it, then fills its private controls, which it finds by field name through
 * reflection, and calls its private click handlers directly. It then checks the message-box texts
 * that were recorded and what SytaNorManager reads back from the store. Every test calls
 * Forms.Start first, through the constructor or in the test itself, because it sets the working
 * directory, the settings and the shared texts that the forms and the assertions use. A
 * MessageBoxes instance, created before any box can open, records and dismisses message boxes on a
 * Windows Forms timer and hands other modal dialogs to its Answer callback.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CristiPotlog.Controls;
using Xunit;
using SytaNor.Clients.CommonForms;
using SytaNor.Clients.CommonForms.Utility;
using SytaNor.Clients.ExtendedControls;
using SytaNor.Clients.Outlook.ExtendedControls;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;

namespace WinApplication.Tests
{
    /// <summary>
    /// The compose, contact and import/export views of SytaNor.Clients.CommonForms, built as the main window builds them
    /// and driven through their controls and handlers (under xvfb), on the SQLite back-end.
    /// </summary>
    [Collection("Database")]
    public class CommonFormsTests : ProgramTest
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so Start runs before every test in this
        /// class, while Texts is only built on the first run.
        /// </summary>
        public CommonFormsTests()
        {
            Forms.Start();
        }

        [Fact]
        public void SmsComposedForTwoRecipientsIsQueuedForEach()
        {
            // The GUID makes the text unique, so the query below picks out only this test's
            // messages from the shared database.
            string text = "forms sms " + Guid.NewGuid();
            using (MessageBoxes boxes = new MessageBoxes())
            using (SmsForm form = new SmsForm(Forms.Account(), Forms.Texts))
            {
                form.Show();
                Forms.Set(form, "tbMessage", text);
                SRecipients recipients = Forms.Get<SRecipients>(form, "sRecipients");
                // Recipients go straight into the control's collection, without going through the
                // address book.
                recipients.Recipients.Add(new Recipient { PhoneMobile = "+39333100001" });
                recipients.Recipients.Add(new Recipient { PhoneMobile = "+39333100002" });

                // Clicks Enqueue, then pumps messages while SMSbackgroundWorker runs, for up to 30
                // seconds.
                Forms.Run(form, "bntEnqueue_Click", "SMSbackgroundWorker");

                Assert.Contains(Forms.Texts.GetString("SMS_Form_EnqueusytaNor_Message1"), boxes.Texts);
            }
            // Each of the two recipients is expected to get its own queued SMS, with that number
            // as its first recipient. Sorting makes the check independent of the queue's order.
            Sms[] queued = new SytaNorManager().GetQueuedSMS().Where(s => s.Message == text).ToArray();
            Assert.Equal(new[] { "+39333100001", "+39333100002" }, queued.Select(s => s.Recipients[0].PhoneMobile).OrderBy(n => n));
            // The sender number is the one Forms.Account set, not anything typed in the form.
            Assert.All(queued, s => Assert.Equal("+393330000000", s.Sender.From));
        }

        [Fact]
        public void SenderBoxRefusesABadPhoneNumber()
        {
            using (SmsForm form = new SmsForm(Forms.Account(), Forms.Texts))
            {
                form.Show();
                STextBox from = Forms.Get<STextBox>(form, "tbFrom");

                // With letters in it the number fails validation. ValidateChildren returns false
                // when any child's validation is cancelled, and it passes again once the number is
                // in international form.
                from.Text = "3331234ab";
                Assert.False(form.ValidateChildren());
                from.Text = "+393331234567";
                Assert.True(form.ValidateChildren());
            }
        }

        [Fact]
        public void LetterComposedInTheFormIsQueuedAndReadBack()
        {
            string text = "forms letter " + Guid.NewGuid();
            using (MessageBoxes boxes = new MessageBoxes())
            using (LetterForm form = new LetterForm(Forms.Account(), Forms.Texts))
            {
                form.Show();
                Forms.Get<SRecipients>(form, "sRecipients1").Recipients.Add(new Recipient
                    { CompanyName = "Rossi Srl", Address = "Via Milano 2", Zip = "20100", City = "Milano", State = "MI", Country = "Italia" });
                Forms.Set(form, "tbFirstPageText", text);
                Forms.Get<FileAttachmentsList>(form, "fileAttachmentsList1").FileAttachmentCollection.Add(new FileAttachment("/tmp/offer.pdf"));
                // Index 1 of the stamp combo is expected back as LetterType.Raccomandata.
                Forms.Get<ComboBox>(form, "cbStampType").SelectedIndex = 1;
                Forms.Get<CheckBox>(form, "cbColorPrint").Checked = true;
                // Front-and-back printing left unchecked is expected back as OnlyFrontPrint true.
                Forms.Get<CheckBox>(form, "cbFrontAndBackPrint").Checked = false;

                Forms.Run(form, "btnEnqueue_Click", "LetterBackgroundWorker");

                Assert.Contains(Forms.Texts.GetString("Letter_Form_SendMessage5"), boxes.Texts);
            }
            SytaNorManager manager = new SytaNorManager();
            // The letter is found in the queue list by its unique text, then loaded again by its
            // code. The checks below run on that second read.
            Letter read = manager.GetQueuedLetter(manager.GetQueuedLetter().Single(l => l.FirstPageText == text).LetterCode);
            // The sender's surname and city come from the address set in Forms.Account.
            Assert.Equal("Bianchi", read.Sender.LastName);
            Assert.Equal("Roma", read.Sender.City);
            Assert.Equal("Milano", read.Recipients.Single().City);
            Assert.Equal("/tmp/offer.pdf", read.Attachments.Single().CompletePath);
            Assert.Equal(LetterType.Raccomandata, read.StampType);
            Assert.True(read.ColorPrint);
            Assert.True(read.OnlyFrontPrint);
        }

        [Fact]
        public void ContactAddedAndThenEditedInTheEditorIsReadBackFromTheAddressBook()
        {
            SytaNorManager manager = new SytaNorManager();
            TreeNodesCollection folders = Forms.ContactsFolders();
            string name = "Carla " + Guid.NewGuid();
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // folders[0] is the root Contacts node, so its configured display name is passed
                // in as the folder that is chosen.
                using (NewRecipientForm form = new NewRecipientForm(folders, folders[0].DisplayName, Forms.Texts))
                {
                    form.Show();
                    Forms.Set(form, "tbContactFirstName", name);
                    Forms.Set(form, "tbContactLastName", "Verdi");
                    Forms.Set(form, "tbContactMobile", "+39333200001");
                    // Calls the OK handler directly. A DialogResult of OK shows the form accepted
                    // the input and saved it.
                    Forms.Call(form, "btnOk_Click");
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Recipient added = manager.LoadRecipientsByFolder("Contacts").Cast<Recipient>().Single(r => r.FirstName == name);
                Assert.Equal("+39333200001", added.PhoneMobile);
                // The test never sets a group, yet the contact is expected to carry a dynamic item
                // Group with the value General.
                Assert.Equal("General", manager.LoadDynamicRecipientItems(added).Find("Group").Value);

                // The editor is opened on the stored contact, so its fields are filled in, which
                // the last-name check below confirms.
                using (NewRecipientForm form = new NewRecipientForm(manager.LoadRecipient(added.UserCode), folders, folders[0].DisplayName, Forms.Texts))
                {
                    form.Show();
                    Assert.Equal("Verdi", Forms.Get<TextBox>(form, "tbContactLastName").Text);
                    Forms.Set(form, "tbContactCity", "Torino");
                    Forms.Call(form, "btnOk_Click");
                }
                // Any error box during the add or the edit would have been recorded, so an empty
                // list means none opened.
                Assert.Empty(boxes.Texts);
            }
            // Single also proves the edit updated the contact in place rather than adding a second
            // one with the same first name.
            Recipient edited = manager.LoadRecipientsByFolder("Contacts").Cast<Recipient>().Single(r => r.FirstName == name);
            Assert.Equal("Torino", edited.City);
            Assert.Equal("Verdi", edited.LastName);
        }

        [Fact]
        public void ContactsImportedFromASheetAreExportedAndReadBack()
        {
            SytaNorManager manager = new SytaNorManager();
            TreeNodesCollection folders = Forms.ContactsFolders();
            // The "N" format gives 32 hex digits without hyphens, which makes a unique surname
            // that is also safe in a file name.
            string name = "Import" + Guid.NewGuid().ToString("N");
            string sheet = Path.Combine(Path.GetTempPath(), name + ".xls"), export = Path.Combine(Path.GetTempPath(), name + "-export.xls");
            // The .xls file holds comma-separated text: a header row and one contact whose mobile
            // number has no country prefix.
            File.WriteAllText(sheet, "Name,Surname,Mobile\r\nLuca," + name + ",3331112222\r\n");
            try
            {
                using (MessageBoxes boxes = new MessageBoxes())
                using (ImportContacts form = new ImportContacts(folders, folders[0].DisplayName, Forms.Texts))
                {
                    form.Show();
                    // Each click on the wizard's own Next button moves it on one page: past the
                    // first page, then after the file is named, then after the columns are mapped.
                    Button next = Forms.Next(Forms.Get<Wizard>(form, "ImportContactsWizard"));
                    next.PerformClick();
                    Forms.Set(form, "tbxContactsFileName", sheet);
                    next.PerformClick();
                    DataGridView grid = Forms.Get<DataGridView>(form, "ContactsGridView");
                    string[] fields = { "FirstName", "LastName", "MobilePhone" };
                    // Row i of the mapping grid gets fields[i] in its first cell. This pairs Name,
                    // Surname and Mobile with FirstName, LastName and MobilePhone.
                    for (int i = 0; i < fields.Length; i++)
                        grid.Rows[i].Cells[0].Value = fields[i];
                    next.PerformClick();
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Recipient imported = manager.LoadRecipientsByFolder("Contacts").Cast<Recipient>().Single(r => r.LastName == name);
                Assert.Equal("Luca", imported.FirstName);
                // The sheet's 3331112222 is expected back with the +39 prefix added.
                Assert.Equal("+393331112222", imported.PhoneMobile);

                using (MessageBoxes boxes = new MessageBoxes())
                using (ExportToExcel form = new ExportToExcel(Forms.Texts))
                {
                    // Answer must be set before the folder dialog opens. It picks the Contacts
                    // node, searching the whole tree, and presses the dialog's OK.
                    boxes.Answer = dialog =>
                    {
                        TreeView tree = Forms.Get<TreeView>(dialog, "tvFolders");
                        tree.SelectedNode = tree.Nodes.Find("Contacts", true)[0];
                        Forms.Call(dialog, "btnOk_Click");
                    };
                    form.Show();
                    Button next = Forms.Next(Forms.Get<Wizard>(form, "ExportContactsWizard"));
                    next.PerformClick();
                    Forms.Set(form, "tbxExportFileName", export);
                    // The handler shows the folder dialog modally, so this call blocks until
                    // Answer closes it. Answer runs from a timer tick inside the dialog's own
                    // message loop.
                    Forms.Call(form, "btnSelectExportFolder_Click");
                    next.PerformClick();
                    Assert.Contains(Forms.Texts.GetString("ExportContactsMessage3"), boxes.Texts);
                }
                // The export's line for the contact must start with first and last name and
                // contain the prefixed mobile.
                Assert.Contains(File.ReadAllLines(export), line => line.StartsWith("Luca," + name + ",") && line.Contains("+393331112222"));
            }
            finally
            {
                // File.Delete raises no error for a file that does not exist, so cleanup also
                // works when the export never wrote one.
                File.Delete(sheet);
                File.Delete(export);
            }
        }
    }

    /// <summary>
    /// The registration wizard against the reseller stand-in: a new account is registered, and the
    /// licence check that follows refuses, so the wizard stays on the new-account page.
    /// </summary>
    [Collection("Reseller")]
    public class CommonFormsRegistrationTests : ProgramTest
    {
        [Fact]
        public void RegistrationStopsAtTheLicenceCheck()
        {
            // This class has no constructor, so the test calls Start itself.
            Forms.Start();
            using (MessageBoxes boxes = new MessageBoxes())
            using (RegistrationForm form = new RegistrationForm(UserAccount.Create("", "", "", "", "", false, "", ""), Forms.Texts))
            {
                // Choosing RadioNotRegistered leads to the new-account page, as the next assertion
                // checks.
                Button next = Forms.WizardPage(form, "RadioNotRegistered");
                Wizard wizard = Forms.Get<Wizard>(form, "RegistrationWizard");
                Assert.Same(Forms.Get<WizardPage>(form, "NewAccount_Page"), wizard.SelectedPage);

                // Eight hex characters from a GUID give a new user name on each run.
                Forms.NewAccount(form, next, "forms" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com");

                // After Next the wizard is still on the new-account page. The box text starts with
                // the licence-check error, which may have more appended.
                Assert.Same(Forms.Get<WizardPage>(form, "NewAccount_Page"), wizard.SelectedPage);
                Assert.Contains(boxes.Texts, t => t.StartsWith(Forms.Texts.GetString("IsSytaNorActivationCode_ErrorMessage2")));
            }
        }
    }

    /// <summary>
    /// What the form tests share: the program's texts and folder, an account as the settings
    /// give it, and access to the forms' private controls and handlers.
    /// </summary>
    internal static class Forms
    {
        /// <summary>
        /// Shared by all tests and by every form built; Start creates it once.
        /// </summary>
        public static LocalizationManager Texts;

        /// <summary>
        /// The code finds its files from "/" (README: Start); the settings file holds the resources
        /// zip's password.
        /// </summary>
        public static void Start()
        {
            // This changes the directory for the whole process and must come before CheckSettings,
            // so the settings are looked up from "/".
            Environment.CurrentDirectory = "/";
            SettingsManager.CheckSettings();
            if (Texts == null)
                Texts = new LocalizationManager();
        }

        public static UserAccount Account()
        {
            // The reseller location and the zip password come from the app settings.
            UserAccount account = UserAccount.Create("forms@example.com", "secret", "LOCAL",
                ConfigurationManager.AppSettings["ResellerLocation"], ConfigurationManager.AppSettings["ZipPassword"], false, "", "");
            // The SMS sender number and the letter sender's address set below are what the SMS and
            // letter tests expect to read back.
            account.SMSSenderAccount.From = "+393330000000";
            LetterSender sender = account.LetterSenderAccount;
            sender.LastName = "Bianchi";
            sender.Address = "Via Roma 1";
            sender.Zip = "00100";
            sender.City = "Roma";
            sender.State = "RM";
            sender.Country = "Italia";
            return account;
        }

        /// <summary>
        /// The contacts folders as the main window lists them: the root "Contacts" under the
        /// configured name, then its children.
        /// </summary>
        public static TreeNodesCollection ContactsFolders()
        {
            SytaNorManager manager = new SytaNorManager();
            // An empty folder tree is first filled with the default data, so the Contacts node
            // exists.
            if (manager.GetRootNode() == null)
                manager.InsertDefaultTreeData();
            TreeViewHelper helper = new TreeViewHelper();
            TreeNodesCollection folders = new TreeNodesCollection();
            TreeNodeItem contacts = helper.GetSingleNode("Contacts");
            // The root shows the configured name rather than the stored one. The tests pass that
            // name as the folder that is chosen.
            contacts.DisplayName = SettingsManager.GetConfiguration("DefaultContactsFolderName");
            folders.Add(contacts);
            folders.AddRange(helper.GetChildNodes("Contacts"));
            return folders;
        }

        public static Button Next(Wizard wizard)
        {
            // Searches all nested controls. If no buttonNext is found, indexing [0] throws.
            return (Button)wizard.Controls.Find("buttonNext", true)[0];
        }

        /// <summary>Shows the registration wizard, takes it to the page the choice opens and returns its Next button.</summary>
        public static Button WizardPage(RegistrationForm form, string choice)
        {
            form.Show();
            Button next = Next(Get<Wizard>(form, "RegistrationWizard"));
            // The first click leaves the wizard's opening page; the second, after the choice is
            // set, opens the chosen page.
            next.PerformClick();
            Get<RadioButton>(form, choice).Checked = true;
            next.PerformClick();
            return next;
        }

        /// <summary>Fills the new-account page for the user, password "secret", and presses Next.</summary>
        public static void NewAccount(RegistrationForm form, Button next, string user)
        {
            Set(form, "NewAccount_tbxUsername", user);
            Set(form, "NewAccount_tbxPassword", "secret");
            Set(form, "NewAccount_tbxConfirmPassword", "secret");
            Set(form, "NewAccount_tbxFirstName", "Mario");
            Set(form, "NewAccount_tbxLastName", "Rossi");
            Set(form, "NewAccount_tbxAddress", "Via Roma 1");
            Set(form, "NewAccount_tbxCity", "Roma");
            Set(form, "NewAccount_cmbState", "RM");
            Set(form, "NewAccount_tbxZip", "00100");
            Set(form, "NewAccount_tbxMobile", "+393331234567");
            // Index 0 selects the first country in the list.
            Get<ComboBox>(form, "NewAccount_cmbCountry").SelectedIndex = 0;
            Get<CheckBox>(form, "NewAccount_cbxIagree").Checked = true;
            next.PerformClick();
        }

        public static T Get<T>(object owner, string field)
        {
            // GetField on the runtime type with NonPublic and Instance does not find private
            // fields declared in base classes. A wrong name gives null, which then throws a
            // NullReferenceException.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Set(object owner, string field, string text)
        {
            // The field must hold a Control, or the cast in Get throws.
            Get<Control>(owner, field).Text = text;
        }

        public static void Call(object owner, string handler)
        {
            // Runs the handler synchronously, with the form as sender and EventArgs.Empty. An
            // exception thrown inside comes out wrapped in a TargetInvocationException.
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        /// <summary>
        /// Clicks a compose form's button and pumps the messages until its background job has
        /// ended and reported back.
        /// </summary>
        public static void Run(Form form, string handler, string worker)
        {
            // The worker is read before the click so that IsBusy can be polled once the job
            // starts.
            System.ComponentModel.BackgroundWorker job = Get<System.ComponentModel.BackgroundWorker>(form, worker);
            Call(form, handler);
            DateTime end = DateTime.Now.AddSeconds(30);
            // DoEvents lets the worker's progress and completion callbacks, and the MessageBoxes
            // timer, run on this thread. The wait stops after 30 seconds even if the job is still
            // busy.
            while (job.IsBusy && DateTime.Now < end)
                Application.DoEvents();
            // A few more passes handle messages the completion left queued before the assertions
            // run.
            for (int i = 0; i < 10; i++)
                Application.DoEvents();
        }
    }

    /// <summary>
    /// Answers each message box the forms open with Yes (OK where that is the only button), from
    /// whatever thread opened it, and keeps its text; other dialogs get Answer.
    /// </summary>
    internal sealed class MessageBoxes : IDisposable
    {
        /// <summary>
        /// Texts in the order they were seen. The same string object seen again in a row is kept
        /// only once.
        /// </summary>
        public readonly List<string> Texts = new List<string>();
        /// <summary>Done once on each other dialog that a form opens and waits for.</summary>
        public Action<Form> Answer;
        /// <summary>
        /// Dialogs already passed to Answer, so each gets it once even while it stays open across
        /// several ticks.
        /// </summary>
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        /// <summary>
        /// A Windows Forms timer ticks only while a message loop runs on its thread: a modal box's
        /// own loop, a dialog's, or the DoEvents in Forms.Run.
        /// </summary>
        private readonly Timer _timer = new Timer();

        public MessageBoxes()
        {
            _timer.Interval = 50;
            _timer.Tick += delegate
            {
                // Message boxes are picked out by their runtime type name, and their text is read
                // from its private msgbox_text field.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    // A box still open at the next tick gives the same string object again. The
                    // reference check stops a second record, yet a new box whose equal text is a
                    // different instance is still recorded.
                    if (Texts.Count == 0 || !ReferenceEquals(Texts[Texts.Count - 1], text))
                        Texts.Add(text);
                    Form open = box;
                    // Setting DialogResult on a modal form closes it. BeginInvoke runs the change
                    // on the thread that owns the box.
                    open.BeginInvoke((MethodInvoker)delegate { open.DialogResult = DialogResult.Yes; });
                }
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.GetType().Name != "MessageBoxForm").ToArray())
                {
                    Form open = dialog;
                    // HashSet.Add returns false for a dialog already answered, so Answer is not
                    // queued for it again.
                    if (Answer != null && _answered.Add(open))
                        open.BeginInvoke((MethodInvoker)delegate { Answer(open); });
                }
            };
            // Starting at once means boxes opened at any point inside the using block are caught.
            _timer.Start();
        }

        public void Dispose()
        {
            // Disposing stops the timer, so no later box or dialog is recorded or answered.
            _timer.Dispose();
        }
    }
}
