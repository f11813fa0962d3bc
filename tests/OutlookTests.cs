/*
 * Exercises SytaNorManager built over the Outlook data-access provider, with an Outlook
 * Application object attached. Contacts are saved and reloaded through it, sends go to the
 * reseller at the fixture's base URL, and the Sent Items folder is checked for the mail each send
 * files. Every send uses a freshly registered account, so its credit and credentials belong to
 * that test alone. A test that changes a setting puts it back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.DataAccessLayer.Outlook2007;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace WinApplication.Tests
{
    /// <summary>
    /// The Outlook back-end as the Outlook example uses it: SytaNorManager over the provider
    /// that its factory builds, given the Outlook stand-in's application, against the reseller
    /// stand-in.
    /// </summary>
    [Collection("Reseller")]
    public class OutlookTests
    {
        private const string Password = "secret";
        /// <summary>
        /// Given by xUnit from the "Reseller" collection fixture; it supplies the base URL and the
        /// reseller's output log.
        /// </summary>
        private readonly ResellerFixture _reseller;
        private readonly Outlook.Application _outlook = new Outlook.Application();
        private readonly SytaNorManager _manager;

        public OutlookTests(ResellerFixture reseller)
        {
            _reseller = reseller;
            _manager = new SytaNorManager(new OutlookDataAccessProviderFactory().CreateSytaNorProvider());
            // Set right after construction, before any call that reaches Outlook.
            _manager.OutlookApplication = _outlook;
        }

        private Recipient SavedContact(string mobile, string homePhone)
        {
            Recipient contact = new Recipient();
            contact.FirstName = "Anna";
            contact.LastName = "Bianchi";
            contact.PhoneMobile = mobile;
            contact.PhoneHome = homePhone;
            // The insert must succeed; the tests later find the contact by the UserCode it then
            // carries.
            Assert.True(_manager.InsertRecipient(false, contact));
            return contact;
        }

        private Sms SmsTo(Recipient recipient)
        {
            Sms sms = new Sms();
            sms.Sender.From = "Info";
            sms.Quality = SMSType.Normal;
            sms.Message = "Hello from Outlook";
            sms.Recipients.Add(recipient);
            return sms;
        }

        private string NewAccount()
        {
            Consumer consumer = new Consumer();
            // A new address each time, built from eight hex digits of a GUID.
            consumer.Username = "outlook" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            consumer.Password = Password;
            // The registration must be validated, or the account cannot send.
            Assert.True(_manager.Register(consumer).Validated);
            return consumer.Username;
        }

        private IEnumerable<Outlook.MailItem> SentItems()
        {
            return _outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail).Items.Cast<Outlook.MailItem>();
        }

        [Fact]
        public void ContactsWithAChannelAreLoadedWithInternationalNumbers()
        {
            // Written with a space and a dot, the number must come back as +393331234567.
            Recipient mobile = SavedContact("333 123.4567", null);
            Recipient homePhoneOnly = SavedContact(null, "06 1234567");

            RecipientCollection contacts = _manager.LoadRecipients();

            Assert.Equal("+393331234567", contacts.Single(r => r.UserCode == mobile.UserCode).PhoneMobile);
            // A contact with only a home phone is left out of the loaded list.
            Assert.DoesNotContain(contacts, r => r.UserCode == homePhoneOnly.UserCode);
        }

        [Fact]
        public void SmsToAContactIsSentThroughTheResellerAndFiledInSentItems()
        {
            SettingsManager.CheckSettings();
            string username = NewAccount();
            Recipient contact = SavedContact("3331234567", null);
            // Reloaded so that the SMS carries the contact as the provider returns it, with its
            // international number.
            Sms sms = SmsTo(_manager.LoadRecipients().Single(r => r.UserCode == contact.UserCode));

            Result result = _manager.Send(sms, UserAccount.Create(username, Password, "LOCAL", _reseller.BaseUrl, "zip", false, null, null));

            Assert.Equal("OK - webservice", result.ToString());
            // The job code is trimmed of its trailing ';' to match the line the reseller logs.
            Assert.NotNull(_reseller.WaitForOutput("Job " + sms.JobCode.TrimEnd(';') + ": sendsms/Send by " + username + ", 1 recipient(s)"));
            // The sent mail is found by its subject, built from the SMS's local code, and must
            // carry one zip attachment.
            Outlook.MailItem mail = SentItems().Single(m => m.Subject == "Sms - Code: " + sms.LocalCode);
            Assert.Equal("Data.zip", mail.Attachments.Cast<Outlook.Attachment>().Single().FileName);
            // The job's data file declares the codec of the settings' SMS mode (7bit by default).
            Assert.Contains("<codec>7bit</codec>", File.ReadAllText(Path.Combine(sms.JobPath, "datanotcrypted.xml")));
        }

        [Fact]
        public void SmsInFallbackModeIsNotMailedWholeAfterTheResellerServedPartOfIt()
        {
            SettingsManager.CheckSettings();
            // Saved so that the finally block can restore it.
            string method = SettingsManager.GetSetting("settings/sytanor/sentmethodtype");
            SettingsManager.SetSetting("settings/sytanor/sentmethodtype", "2");
            try
            {
                // The credit of a new account pays ten SMS: the eleventh recipient is refused.
                Sms sms = SmsTo(SavedContact("3331234567", null));
                // The same recipient is added ten more times, giving eleven in all.
                for (int i = 0; i < 10; i++)
                    sms.Recipients.Add(sms.Recipients[0]);

                Result result = _manager.Send(sms, UserAccount.Create(NewAccount(), Password, "LOCAL", _reseller.BaseUrl, "zip", false, null, null));

                Assert.Equal(Result.SpeditionResultType.Error, result.JobDone);
                // Having failed, the SMS must not be filed in Sent Items.
                Assert.DoesNotContain(SentItems(), m => m.Subject == "Sms - Code: " + sms.LocalCode);
            }
            finally
            {
                SettingsManager.SetSetting("settings/sytanor/sentmethodtype", method);
            }
        }

        [Fact]
        public void SmsWithAWrongPasswordIsRefusedAndNoMailIsSent()
        {
            SettingsManager.CheckSettings();
            Sms sms = SmsTo(SavedContact("3331234567", null));

            Result result = _manager.Send(sms, UserAccount.Create(NewAccount(), "wrong", "LOCAL", _reseller.BaseUrl, "zip", false, null, null));

            Assert.Equal(Result.SpeditionResultType.Error, result.JobDone);
            // The reseller's refusal is kept on the SMS's own result.
            Assert.Equal("KO - 101 - Wrong username or password", sms.SpeditionResult.ToString());
            Assert.DoesNotContain(SentItems(), m => m.Subject == "Sms - Code: " + sms.LocalCode);
        }
    }
}
