/*
 * Drives the real program start, Program.Main, in-process. RunMain starts a WinForms timer and
 * then invokes Main. Once the main window is visible, the timer records every open form, runs the
 * test's checks and closes the forms, which ends Main's message loop. The profile folder is moved
 * aside and restored in finally, so tests can start from no profile or from an older install's
 * folder. Any message box shown during the run fails the test.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using SytaNor.Clients.CommonForms;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;

namespace WinApplication.Tests
{
    /// <summary>
    /// The program's start (job 1): Program.Main itself runs, and a timer inside its message loop
    /// looks at the windows it opened and then closes them.
    /// </summary>
    [Collection("Reseller")]
    public class StartTests : ProgramTest
    {
        /// <summary>
        /// The settings directory with backslashes turned into slashes, so Directory.Move and the
        /// ".kept" suffix work on Mono paths.
        /// </summary>
        private static readonly string Profile = SettingsManager.GetSettingsDirectory().Replace('\\', '/');
        private readonly string _settingsFile = Path.Combine(Profile, ConfigurationManager.AppSettings["ResourcesFile"]);

        [Fact]
        public void FirstStartSetsUpTheProfileAndOpensTheWizardBesideTheMainWindow()
        {
            // Moving the profile away makes the start see a first run. CreateDirectory beforehand
            // ensures the Move has a folder to move even when no profile existed.
            string kept = Profile + ".kept";
            Directory.CreateDirectory(Profile);
            Directory.Move(Profile, kept);
            try
            {
                Enterprise window = null;
                TreeNode selected = null;
                // The callback records the window and its selected folder at the moment the main
                // window first shows, before RunMain closes everything.
                Form[] open = RunMain(w => selected = Forms.Get<TreeView>(window = w, "tvFolders").SelectedNode);

                Assert.True(File.Exists(Path.Combine(Profile, "Enterprise.db3")));
                Assert.True(File.Exists(_settingsFile));
                Assert.Equal("LOCAL", SettingsManager.GetSetting("settings/sytanor/reseller"));
                Assert.Equal(0, new SytaNorManager().CountRecipients());
                // The private _userAccount field is read by name. An empty account means no one is
                // registered on a first start.
                Assert.True(Forms.Get<UserAccount>(window, "_userAccount").Empty);
                Assert.Contains(open, f => f is RegistrationForm);
                // The handlers that read the selected folder find the root selected, as on Windows.
                Assert.Equal("Root", selected.Name);
                Assert.NotNull(selected.Nodes["Contacts"]);
            }
            finally
            {
                // Removes the profile that the start created and then puts the kept one back, even
                // when an assertion failed.
                Directory.Delete(Profile, true);
                Directory.Move(kept, Profile);
            }
        }

        [Fact]
        public void StartTakesOverTheFolderOfAnOlderInstall()
        {
            // The older install's folder sits beside the profile under the name "SytaNor
            // Enterprise".
            string kept = Profile + ".kept", older = Path.Combine(Path.GetDirectoryName(Profile), "SytaNor Enterprise");
            Directory.CreateDirectory(Profile);
            Directory.Move(Profile, kept);
            Directory.CreateDirectory(older);
            File.WriteAllText(Path.Combine(older, "Log.txt"), "older");
            try
            {
                // With no registration in the profile, the start returns an empty account.
                Assert.True(ProgramStart.StartAsMain().Empty);

                Assert.False(Directory.Exists(older));
                // The older folder's contents are moved into the new profile, and the older folder
                // itself is gone.
                Assert.Equal("older", File.ReadAllText(Path.Combine(Profile, "Log.txt")));
                Assert.True(File.Exists(Path.Combine(Profile, "Enterprise.db3")));
            }
            finally
            {
                Directory.Delete(Profile, true);
                Directory.Move(kept, Profile);
            }
        }

        [Fact]
        public void StartWithARegisteredAccountShowsTheContactsFromTheDatabase()
        {
            UserAccount registered = ProgramStart.Registered();
            // In a new database the first window makes the default folder tree, which empties its folders.
            ProgramStart.MainWindow(registered).Dispose();
            // A GUID last name lets the grid check count only the two contacts this test inserted.
            string last = "Start" + Guid.NewGuid().ToString("N");
            SytaNorManager manager = new SytaNorManager();
            foreach (string first in new[] { "Anna", "Bruno" })
                manager.InsertRecipient(new Recipient { FirstName = first, LastName = last, PhoneMobile = "+39333000111", ContactsCode = "Contacts" });

            DataGridView grid = null;
            Form[] open = RunMain(window =>
            {
                Assert.Equal(registered.Username, Forms.Get<UserAccount>(window, "_userAccount").Username);
                Assert.Equal("+393331234567", Forms.Get<UserAccount>(window, "_userAccount").SMSSenderAccount.From);
                Assert.NotEmpty(Forms.Get<ToolStrip>(window, "toolStrip1").Items);
                TreeView tree = Forms.Get<TreeView>(window, "tvFolders");
                // Selecting the Contacts node makes the window fill and show the recipients grid.
                tree.SelectedNode = tree.Nodes["Root"].Nodes["Contacts"];
                grid = Forms.Get<DataGridView>(window, "RecipientsGridView");
                Assert.True(grid.Visible);
                // Counts rows that have some cell equal to the unique last name. The two inserted
                // contacts, Anna and Bruno, give 2.
                Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(r => r.Cells.Cast<DataGridViewCell>().Any(c => last.Equals(c.Value))));
            });
            Assert.NotNull(grid);
            // A registered account means the start does not open the registration wizard.
            Assert.DoesNotContain(open, f => f is RegistrationForm);
        }

        /// <summary>
        /// Runs Program.Main in "/" until its main window is shown, calls look on it, closes every
        /// window and returns those that were open. A message box (Main's crash dialog) fails the test.
        /// </summary>
        private static Form[] RunMain(Action<Enterprise> look)
        {
            // Stays null until the first tick that finds a visible main window. Main returning
            // with it still null means the window never appeared.
            Form[] open = null;
            Exception failed = null;
            using (MessageBoxes boxes = new MessageBoxes())
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // A WinForms timer ticks on the message loop's thread, so the forms can be
                    // read and closed directly.
                    Enterprise window = Application.OpenForms.OfType<Enterprise>().FirstOrDefault(w => w.Visible);
                    // Closing the forms lets further ticks fire, and this guard keeps look from
                    // running a second time.
                    if (window == null || open != null)
                        return;
                    open = Application.OpenForms.Cast<Form>().ToArray();
                    // A failure in look is kept rather than thrown inside the message loop, and it
                    // is rethrown after Main returns.
                    try { look(window); }
                    catch (Exception e) { failed = e; }
                    // Closing the main form ends Application.Run, so the Invoke below returns.
                    foreach (Form form in open)
                        form.Close();
                };
                timer.Start();
                // Main is found by reflection in the main window's assembly and runs synchronously
                // on this thread until its loop ends.
                typeof(Enterprise).Assembly.GetType("WinApplication.Program").GetMethod("Main").Invoke(null, new object[] { new string[0] });
                Assert.Empty(boxes.Texts);
            }
            if (failed != null)
                throw new TargetInvocationException(failed);
            Assert.NotNull(open);
            return open;
        }
    }
}
