/*
 * Drives the main window's account, VoIP, credit, recharge, settings, help and update jobs the way
 * the window runs them, by calling named handlers and setting named controls through Forms. Each
 * test starts from a registered account returned by ProgramStart and opens the main window with
 * it. MessageBoxes collects the texts of the dialogs shown, and ProgramStart.Pump is called before
 * results that appear later are checked. Several tests then change the account's password to reach
 * the login-failure path of the same job. Two tests run outside the window: one starts the example
 * program as a separate mono process and reads its output, and the other loads a temporary config
 * into a new AppDomain to see which data provider the factory builds.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CristiPotlog.Controls;
using Xunit;
using SytaNor.Clients.CommonForms;
using SytaNor.Framework.DataAccessLayer;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using WOSI.NET.inTELIPhone;

namespace WinApplication.Tests
{
    /// <summary>
    /// Jobs 2, 8 and 19-25: the account, VoIP, credit, settings, help and update jobs of the main
    /// window as Program starts it behind the licence check, the Outlook example, and the SQL Server
    /// back-end as app.config selects it. No web address opens under Mono here (no program takes
    /// it): Process.Start of one throws Win32Exception, which the jobs that open a page end on.
    /// </summary>
    [Collection("Reseller")]
    public class JobAccountTests : ProgramTest
    {
        /// <summary>
        /// Looks up a resource string by key, so asserts compare against the texts the forms take
        /// from the same source.
        /// </summary>
        private static string Text(string key)
        {
            return ProgramStart.Texts.GetString(key);
        }

        /// <summary>Runs a handler that ends by opening a web page: no error but Mono's.</summary>
        private static void OpensPage(object owner, string handler)
        {
            // The handler's own exception is expected as the InnerException of whatever Forms.Call
            // throws, and the full exception text becomes the failure message.
            Exception e = Record.Exception(() => Forms.Call(owner, handler));
            Assert.True(e == null || e.InnerException is Win32Exception, e == null ? "" : e.ToString());
        }

        [Fact]
        public void SignInRefusesAWrongPasswordAndStopsAtTheLicenceCheck()
        {
            string user = ProgramStart.Registered().Username;
            using (MessageBoxes boxes = new MessageBoxes())
            using (RegistrationForm form = new RegistrationForm(UserAccount.Create("", "", "", "", "", false, "", ""), ProgramStart.Texts))
            {
                // Choosing RadioRegistered returns the button that moves the wizard on, and that
                // button is clicked for both sign-in attempts.
                Button next = Forms.WizardPage(form, "RadioRegistered");
                Wizard wizard = Forms.Get<Wizard>(form, "RegistrationWizard");
                Forms.Set(form, "CheckAccount_tbxUsername", user);
                Forms.Set(form, "CheckAccount_tbxPassword", "wrong");
                next.PerformClick();
                // With a wrong password the wizard stays on the account page and shows one box,
                // which must not be the activation-code error.
                Assert.Same(Forms.Get<WizardPage>(form, "CheckAccount_Page"), wizard.SelectedPage);
                Assert.DoesNotContain(Text("IsSytaNorActivationCode_ErrorMessage2"), boxes.Texts.Single());

                // With the right password the account is accepted, yet the wizard still stays on
                // the same page; the second box is the activation-code error, so sign-in ends at
                // the licence check.
                Forms.Set(form, "CheckAccount_tbxPassword", "secret");
                next.PerformClick();
                Assert.Same(Forms.Get<WizardPage>(form, "CheckAccount_Page"), wizard.SelectedPage);
                Assert.Equal(2, boxes.Texts.Count);
                Assert.StartsWith(Text("IsSytaNorActivationCode_ErrorMessage2"), boxes.Texts.Last());
            }
        }

        [Fact]
        public void VoipCallIsDialledAndHungUpBehindTheSdkLicence()
        {
            UserAccount account = ProgramStart.Registered();
            ResellerFixture.KeepTestConfiguration();
            using (Enterprise window = ProgramStart.MainWindow(account))
            {
                Forms.Call(window, "OnNewVoipButtonClick");
                VoipForm voip = VoipForm.GetInstance(account, ProgramStart.Texts);
                // The activation panel shows only when activation is still needed; in that case
                // the activate button is clicked first.
                if (Forms.Get<Panel>(voip, "panelAttivazione").Visible)
                    Forms.Call(voip, "btnAttiva_Click");
                ProgramStart.Pump(300);
                TextBox log = Forms.Get<TextBox>(voip, "txtLog"), info = Forms.Get<TextBox>(voip, "txtInfo");
                // The SDK stand-in accepts no licence key: the profile is refused.
                Assert.Contains(Text("ipClient_ProfileRegistrationError_Message1") + account.Username, log.Text);

                // Behind the SDK's licence: its events as it would raise them.
                MethodInfo raise = typeof(VoipForm).GetMethod("ipClient_CallConnected", BindingFlags.NonPublic | BindingFlags.Instance);
                // The registration handler is invoked directly with a profile for this user, in
                // the sender-and-args form an event would use, so the form is in its registered
                // state before dialling.
                typeof(VoipForm).GetMethod("ipClient_ProfileRegistered", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(voip, new object[] { voip, new SIPProfileEventArgs(new SIPProfile { Username = account.Username }) });
                Forms.Set(voip, "txtDest", "+39 06 1234567");
                Forms.Call(voip, "btnChiama_Click");
                // Dialling writes the call-info text followed by the number exactly as typed, and
                // makes the hang-up button available.
                Assert.StartsWith(Text("Voip_Form_CallInfo_Message_Part1") + "+39 06 1234567", info.Text);
                Assert.True(Forms.Get<ToolStripItem>(voip, "btnAggancia").Available);
                // The connected handler fetched earlier is invoked by hand, and the info text must
                // switch to the connected message.
                raise.Invoke(voip, new object[] { voip, new CallStateEventArgs(1) });
                Assert.StartsWith(Text("ipClient_CallConnected_Message1"), info.Text);
                Forms.Call(voip, "btnAggancia_Click");
                // After hang-up the call-ended handler is also invoked by hand, after which the
                // buttons must be back to idle: dial available, hang-up not.
                typeof(VoipForm).GetMethod("ipClient_CallEnded", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(voip, new object[] { voip, new CallStateEventArgs(1) });
                Assert.StartsWith(Text("ipClient_CallEnded_Message1"), info.Text);
                Assert.True(Forms.Get<ToolStripItem>(voip, "btnChiama").Available);
                Assert.False(Forms.Get<ToolStripItem>(voip, "btnAggancia").Available);
            }
        }

        [Fact]
        public void CreditIsShownAndAWrongPasswordIsALoginError()
        {
            UserAccount account = ProgramStart.Registered();
            using (MessageBoxes boxes = new MessageBoxes())
            using (Enterprise window = ProgramStart.MainWindow(account))
            {
                Forms.Call(window, "OnNewCreditButtonClick");
                ProgramStart.Pump(200);
                // A valid account gives exactly one box, starting with the services credit text
                // and ending with the amount in euro.
                Assert.StartsWith(Text("Credit_Message_Services"), boxes.Texts.Single());
                Assert.EndsWith(" euro", boxes.Texts.Single());

                // The password is changed on the same account object the window holds, so the next
                // credit request uses it and ends in Login_Error.
                account.Password = "wrong";
                Forms.Call(window, "OnNewCreditButtonClick");
                ProgramStart.Pump(200);
                Assert.Equal(Text("Login_Error"), boxes.Texts.Last());
            }
        }

        [Fact]
        public void RechargeChecksTheAccountBeforeItOpensThePage()
        {
            UserAccount account = ProgramStart.Registered();
            using (MessageBoxes boxes = new MessageBoxes())
            using (Enterprise window = ProgramStart.MainWindow(account))
            {
                // With a valid account the check shows no box, and the handler goes on to open the
                // page.
                OpensPage(window, "OnNewRechargeButtonClick");
                ProgramStart.Pump(200);
                Assert.Empty(boxes.Texts);

                account.Password = "wrong";
                // Forms.Call is used here instead of OpensPage because the handler must stop at
                // the failed check: any page opened would throw and fail the test.
                Forms.Call(window, "OnNewRechargeButtonClick");
                ProgramStart.Pump(200);
                Assert.Single(boxes.Texts);
            }
        }

        [Fact]
        public void SettingsSavedInTheFormReachTheAccount()
        {
            UserAccount account = ProgramStart.Registered();
            using (MessageBoxes boxes = new MessageBoxes())
            using (Enterprise window = ProgramStart.MainWindow(account))
            {
                Forms.Call(window, "OnNewSettingsButtonClick");
                // Exactly one settings form must be open after the handler runs; Single fails
                // otherwise.
                SettingsForm form = Application.OpenForms.OfType<SettingsForm>().Single();
                Assert.Equal(account.Username, Forms.Get<TextBox>(form, "tbUsername").Text);
                Forms.Set(form, "tbSmsFrom", "+393339999999");
                // Saving must update both the in-memory sender on the account and the persisted
                // setting, as the two asserts below check.
                Forms.Call(form, "btnSave_Click");
                ProgramStart.Pump(200);
                // The language in use stays, so no note about a new language.
                Assert.Equal(Text("Settings_Form_bntSave_Message1"), boxes.Texts.Single());
                Assert.Equal("+393339999999", account.SMSSenderAccount.From);
                Assert.Equal("+393339999999", SettingsManager.GetSetting("settings/sms/smsfrom"));
            }
        }

        [Fact]
        public void AboutAssistanceAndExit()
        {
            using (Enterprise window = ProgramStart.MainWindow(ProgramStart.Registered()))
            {
                Forms.Call(window, "informazioniSuSytaNorEnterpriseToolStripMenuItem_Click");
                AboutForm about = Application.OpenForms.OfType<AboutForm>().Single();
                Assert.Equal(Text("AboutForm_lblDescription2"), Forms.Get<Label>(about, "lblDescription").Text);
                Forms.Call(about, "btnClose_Click");

                OpensPage(window, "richiediAssistenzaToolStripMenuItem_Click");

                // Exit disposes the window once Pump has run, before the using block ends.
                Forms.Call(window, "esciToolStripMenuItem_Click");
                ProgramStart.Pump(200);
                Assert.True(window.IsDisposed);
            }
        }

        [Fact]
        public void UpdateCheckAtStartAsksOnlyForANewerVersion()
        {
            UserAccount account = ProgramStart.Registered();
            // Auto-update is switched on before the window is built, so the check runs during
            // start-up.
            SettingsManager.SetSetting("settings/sytanor/autoupdate", "1");
            // The stand-in publishes 1.0.0.0, the program's own version.
            using (MessageBoxes boxes = new MessageBoxes())
            using (Enterprise window = ProgramStart.MainWindow(account))
            {
                Assert.Empty(boxes.Texts);
                // Called by reflection with the older version string "0.9", the check must show
                // exactly one new-update box.
                window.GetType().GetMethod("CheckForUpdates", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { "0.9" });
                Assert.Equal(Text("CheckForUpdates_NewUpdateFound"), boxes.Texts.Single());
            }
        }

        [Fact]
        public void OutlookExampleSendsAnSmsToAnOutlookContact()
        {
            // The path climbs three folders from the test output folder to the example's Debug
            // build, so it depends on that folder layout.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "examples", "OutlookExample", "bin", "Debug", "OutlookExample.exe");
            // The example gets a fresh address built from the first 8 hex digits of a GUID, plus a
            // password, as its arguments.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.GetFullPath(exe) + "\" example" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com secret");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.WorkingDirectory = "/";
            using (Process example = Process.Start(info))
            {
                // Output is read to the end before WaitForExit, so a full output pipe cannot block
                // the child while the test waits.
                string output = example.StandardOutput.ReadToEnd();
                example.WaitForExit();
                // Success means the OK reply text, a sent-items count of 1, and exit code 0.
                Assert.Contains("Result: OK - webservice", output);
                Assert.Contains("Sent Items: 1", output);
                Assert.Equal(0, example.ExitCode);
            }
        }

        [Fact]
        public void SqlServerBackEndIsTheOneAppConfigNames()
        {
            string config = Path.GetTempFileName();
            // The temporary config selects the SQL provider type, plus the assembly and factory
            // class to load it from, by name.
            File.WriteAllText(config, "<configuration><appSettings><add key='DataProviderType' value='SQL'/>"
                + "<add key='DataProvider' value='SytaNor.Framework.DataAccessLayer.Windows'/>"
                + "<add key='DataProviderFactory' value='SytaNor.Framework.DataAccessLayer.Windows.WindowsDataAccessProviderFactory'/>"
                + "</appSettings></configuration>");
            // A new domain reads this file as its own configuration, leaving the test domain's
            // settings unchanged.
            AppDomain domain = AppDomain.CreateDomain("sql", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                // SelectProvider runs inside the new domain, and the provider's type name comes
                // back through SetData and GetData as a string.
                domain.DoCallBack(SelectProvider);
                Assert.Equal("SytaNor.Framework.DataAccessLayer.Windows.WindowsDataAccessProvider", domain.GetData("provider"));
            }
            finally
            {
                // Unloading comes before the file is deleted, and both run even when the assert
                // fails.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        /// <summary>
        /// A static method, so the callback carries no instance into the other domain.
        /// </summary>
        private static void SelectProvider()
        {
            AppDomain.CurrentDomain.SetData("provider", DataAccessProviderFactory.CreateSytaNorDataAccessProvider().GetType().FullName);
        }
    }
}
