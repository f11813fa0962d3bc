/*
 * Tests the SQL Server data access provider without a SQL Server: registration, sign-in, credit
 * and SMS sending against the reseller fixture. The provider is built once per test instance by
 * reflection. Each test registers its own account through NewAccount. SendSms fills in a fixed
 * sender, quality, text and one recipient, then sends under an account aimed at the fixture's
 * BaseUrl.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using SytaNor.Framework.DataAccessLayer;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using Xunit;

namespace WinApplication.Tests
{
    /// <summary>
    /// What of the SQL Server back-end runs without SQL Server: its provider, built as
    /// DataAccessProviderFactory builds the one app.config names, and its sender and spedition
    /// providers against the reseller stand-in.
    /// </summary>
    [Collection("Reseller")]
    public class WindowsBackendTests
    {
        private const string Password = "secret";
        private readonly ResellerFixture _reseller;
        private readonly ISytaNorDataAccessProvider _provider;

        public WindowsBackendTests(ResellerFixture reseller)
        {
            _reseller = reseller;
            // The factory is reached by assembly and type name only. If the type isn't found,
            // CreateInstance returns null and the call on it throws, so every test fails in this
            // constructor.
            _provider = ((IDataAccessProviderFactory)Assembly.Load("SytaNor.Framework.DataAccessLayer.Windows")
                .CreateInstance("SytaNor.Framework.DataAccessLayer.Windows.WindowsDataAccessProviderFactory")).CreateSytaNorProvider();
        }

        private string NewAccount()
        {
            Consumer consumer = new Consumer();
            // Appending eight hex digits from a fresh GUID gives each test and run its own
            // username, so registrations don't collide.
            consumer.Username = "windows" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            consumer.Password = Password;
            // A failed registration stops the calling test here, before the account is used.
            Assert.True(_provider.GetSenderProvider().Register(consumer).Validated);
            return consumer.Username;
        }

        private Result SendSms(Sms sms, string username, string password)
        {
            // The spedition provider archives the job through SendedDataProvider, whose connection
            // string (the tests' SQLite one) wants the profile's database file; without SQL Server
            // the archive fails and the send's result stands.
            string profile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                Path.Combine("SytaNor", ConfigurationManager.AppSettings["SettingsDirName"]));
            Directory.CreateDirectory(profile);
            // The file is written only when it is absent, so an existing profile database is never
            // overwritten.
            if (!File.Exists(Path.Combine(profile, "Enterprise.db3")))
                File.WriteAllBytes(Path.Combine(profile, "Enterprise.db3"), new byte[0]);
            sms.Sender.From = "Info";
            sms.Quality = SMSType.Standard;
            sms.Message = "Hello";
            Recipient recipient = new Recipient();
            recipient.PhoneMobile = "+393331234567";
            sms.Recipients.Add(recipient);
            return _provider.GetSpeditionProvider().Send(sms, UserAccount.Create(username, password, "LOCAL", _reseller.BaseUrl, "zip", false, null, null));
        }

        [Fact]
        public void RegisteredAccountSignsInAndReadsItsCredit()
        {
            ISytaNorSenderDataProvider sender = _provider.GetSenderProvider();
            string username = NewAccount();

            Assert.True(sender.CheckRegistration(username, Password).Validated);
            Assert.Equal("OK - 1,00", sender.CheckCredit(username, Password));
            // The "nobody-" prefix makes a name that was never registered. Its first error must be
            // the wrong-username-or-password type.
            Validation unknown = sender.CheckRegistration("nobody-" + username, Password);
            Assert.False(unknown.Validated);
            Assert.Equal(ErrorTypes.Wrong_username_or_password, unknown.ErrorCollection[0].ErrorType);
        }

        [Fact]
        public void SmsGoesToTheResellerLocationFromTheSettings()
        {
            string username = NewAccount();
            Sms sms = new Sms();

            Assert.Equal(Result.SpeditionResultType.Sended, SendSms(sms, username, Password).JobDone);
            // The expected output line joins the job code that the send set on sms with the
            // username. A null from WaitForOutput fails the test.
            Assert.NotNull(_reseller.WaitForOutput("Job " + sms.JobCode + ": sendsms/SendSMS2 by " + username));
        }

        [Fact]
        public void SmsWithAWrongPasswordIsRefused()
        {
            Sms sms = new Sms();

            // A refused send reports Error in the returned result and also in sms.SpeditionResult.
            Assert.Equal(Result.SpeditionResultType.Error, SendSms(sms, NewAccount(), "wrong").JobDone);
            Assert.Equal(Result.SpeditionResultType.Error, sms.SpeditionResult.JobDone);
            Assert.Equal("", sms.JobCode);
        }
    }
}
