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

// The tests share one process, settings file, database and reseller stand-in, and drive windows
// on one thread: the test collections run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinApplication.Tests
{
    /// <summary>
    /// A test of the program's code in the process that the other tests share. It starts as the
    /// program's own process would (tests/app.config in force, in "/", the shared status at rest,
    /// no exit pending from a refused licence check); past Limit a timer throws out of the message
    /// loop the test waits in (a dialog's, or a modal loop whose dialog Mono has already disposed),
    /// so that a hang fails the test; at the end it drops the loop that such a throw left as the
    /// thread's own, closes the windows left open, drops the one VoIP window and puts back the
    /// settings file it found.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        private static readonly TimeSpan Limit = TimeSpan.FromSeconds(60);
        private readonly string _settingsFile = Path.Combine(SettingsManager.GetSettingsDirectory(), ConfigurationManager.AppSettings["ResourcesFile"]);
        private readonly string _settings;
        private readonly DateTime _end = DateTime.Now + Limit;
        private readonly Timer _guard = new Timer { Interval = 500 };
        private static readonly Type LoopThread = typeof(Application).GetNestedType("MWFThread", BindingFlags.NonPublic);

        protected ProgramTest()
        {
            ResellerFixture.KeepTestConfiguration();
            Environment.CurrentDirectory = "/";
            ProgramStart.Pump(100);
            SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Free;
            SytaNorManagerStatus.SytanorContactsSearchMode = SytaNorManagerStatus.CurrentSearchMode.Standard;
            SytaNorManagerStatus.SortMode = SytaNorManagerStatus.RecipientSortMode.Ascending;
            _settings = File.Exists(_settingsFile) ? File.ReadAllText(_settingsFile) : null;
            _guard.Tick += delegate
            {
                if (DateTime.Now > _end)
                    throw new TimeoutException("The test still ran after " + Limit.TotalSeconds + " s.");
            };
            _guard.Start();
        }

        public void Dispose()
        {
            _guard.Dispose();
            // A timeout thrown out of a modal loop skips Mono's clean-up of that loop, and the thread
            // would keep the dead dialog as its loop's main form: every menu that a later test's
            // window makes reaches for it (ObjectDisposedException). Between tests no loop runs.
            object loop = LoopThread.GetProperty("Current").GetValue(null);
            LoopThread.GetProperty("Context").SetValue(loop, null);
            LoopThread.GetProperty("MessageLoop").SetValue(loop, false);
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                form.Dispose();
            typeof(VoipForm).GetField("_formInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            if (_settings == null)
                File.Delete(_settingsFile);
            else
                File.WriteAllText(_settingsFile, _settings);
        }
    }

    /// <summary>
    /// The program's start as Program.Main joins it, for the tests of the jobs behind it: the
    /// first-start set-up and the account from the settings, an account registered through the
    /// registration wizard's own code, and the main window. Registered() needs the reseller
    /// stand-in: call it from a test of the "Reseller" collection, a ProgramTest.
    /// </summary>
    internal static class ProgramStart
    {
        private static readonly Assembly Program = typeof(Enterprise).Assembly;
        private static LocalizationManager _texts;
        private static string _username;

        /// <summary>The program's texts (WinApplication.resx), as Main makes them.</summary>
        public static LocalizationManager Texts
        {
            get { return _texts ?? (_texts = new LocalizationManager(Program)); }
        }

        /// <summary>
        /// Main's start path, in "/" as the README's start command runs it: the profile folder and
        /// database copy, the settings file, the database upgrade, and the account built from the
        /// settings (reloaded when it is not empty).
        /// </summary>
        public static UserAccount StartAsMain()
        {
            Environment.CurrentDirectory = "/";
            Program.GetType("WinApplication.Program", true).GetMethod("CheckForOlderInstalls", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            SettingsManager.CheckSettings();
            new SytaNorManager().UpgradeDatabase();
            UserAccount account = UserAccount.Create(
                SettingsManager.GetSetting("settings/sytanor/username"),
                SettingsManager.GetSetting("settings/sytanor/password"),
                SettingsManager.GetSetting("settings/sytanor/reseller"),
                SettingsManager.GetSetting("settings/sytanor/reseller_location"),
                SettingsManager.GetSetting("settings/sytanor/zipPassword"),
                SettingsManager.GetSetting("settings/sytanor/autoupdate") == "1",
                SettingsManager.GetSetting("settings/contactsfolder/name"),
                SettingsManager.GetSetting("settings/contactsfolder/id"));
            if (!account.Empty)
                AccountManager.ReloadAccount(account);
            return account;
        }

        /// <summary>
        /// An account registered at the stand-in through the wizard's new-account page (once per
        /// test run; the licence check that follows refuses, as it must), written into the settings
        /// by the wizard's own Finish handler, then the start as Main runs it. The settings file
        /// keeps the account until ProgramTest puts the file back.
        /// </summary>
        public static UserAccount Registered()
        {
            StartAsMain();
            if (_username == null)
                using (MessageBoxes boxes = new MessageBoxes())
                using (RegistrationForm form = new RegistrationForm(UserAccount.Create("", "", "", "", "", false, "", ""), Texts))
                {
                    string user = "start" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
                    Forms.NewAccount(form, Forms.WizardPage(form, "RadioNotRegistered"), user);
                    _username = user;
                    // The refused licence check ends the program (Application.Exit); pumping takes
                    // that pending exit here, so the next message loop runs.
                    Pump(100);
                }
            using (RegistrationForm form = new RegistrationForm(UserAccount.Create("", "", "", "", "", false, "", ""), Texts))
            {
                // Behind the licence check: the wizard's Finish, as for a new account.
                form.Show();
                form.GetType().GetField("NewAccount", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, true);
                Forms.Set(form, "NewAccount_tbxUsername", _username);
                Forms.Set(form, "NewAccount_tbxPassword", "secret");
                Forms.Call(form, "RegistrationWizard_Finish");
            }
            return StartAsMain();
        }

        /// <summary>The main window as Main builds it for the account, shown, its messages pumped.</summary>
        public static Enterprise MainWindow(UserAccount account)
        {
            Enterprise window = new Enterprise(account, new LocalizationManager(Program, account.Empty));
            window.Show();
            Pump(300);
            return window;
        }

        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            while (DateTime.Now < end);
        }

        /// <summary>Pumps messages while busy holds, for a minute at most, then for the milliseconds given.</summary>
        public static void PumpWhile(Func<bool> busy, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMinutes(1);
            while (busy() && DateTime.Now < end)
                Pump(20);
            Pump(milliseconds);
        }
    }
}
