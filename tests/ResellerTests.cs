/*
 * Runs the reseller's user and sending web services against the process that ResellerFixture
 * starts, through the same WSE proxies the SQLite back-end calls. Each test registers its own
 * fresh account, so all tests can share the one process and each begins at the fixture's initial
 * credit of 1 euro. Sends authenticate with a UsernameToken in the SOAP security header, and
 * replies are reloaded as standalone documents so absolute XPath queries work on them. Credit is
 * read back after each call to show what a send took, or that a refused send took nothing.
 */
using System;
using System.IO;
using System.Xml;
using Microsoft.Web.Services2;
using Microsoft.Web.Services2.Dime;
using Microsoft.Web.Services2.Security.Tokens;
using SytaNor.Framework.DataAccessLayer.SQLite.SytaNor.Reseller.SendFAX.Ex;
using SytaNor.Framework.DataAccessLayer.SQLite.SytaNor.Reseller.SendSMS.Ex;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using SytaNor.Framework.Utility.SytaNor.Wrapper.Users;
using Xunit;

namespace WinApplication.Tests
{
    /// <summary>
    /// The reseller's web services through the proxies the SQLite back-end uses, against the running
    /// stand-in: each call checks the replies the way the back-ends' callers read them.
    /// </summary>
    [Collection("Reseller")]
    public class ResellerTests
    {
        /// <summary>
        /// The one password every account in these tests is registered with and logs in with.
        /// </summary>
        private const string Password = "secret";
        private readonly ResellerFixture _reseller;

        public ResellerTests(ResellerFixture reseller)
        {
            _reseller = reseller;
        }

        private Users NewUsers()
        {
            Users users = new Users();
            users.Url = _reseller.BaseUrl + "wrapper/Users.asmx";
            return users;
        }

        private string NewAccount()
        {
            // Eight hex characters from a new GUID make a unique address, so no test meets an
            // account that another test already charged or registered.
            string username = "user" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            using (Users users = NewUsers())
                Assert.Equal("OK", users.Register(username, Password, "", "Mario", "Rossi", "", "Via Roma", "Roma", "RM", "00100", "Italia",
                    "", "", "3331234567", "", username, "", "", ""));
            return username;
        }

        /// <summary>
        /// Points a send proxy at the reseller path of the service and adds the credentials as a
        /// plain-text UsernameToken; the caller can pass a wrong password to test refusal.
        /// </summary>
        private T WithToken<T>(T proxy, string service, string username, string password) where T : WebServicesClientProtocol
        {
            proxy.Url = _reseller.BaseUrl + "reseller/" + service;
            proxy.RequestSoapContext.Security.Tokens.Add(new UsernameToken(username, password, PasswordOption.SendPlainText));
            return proxy;
        }

        /// <summary>
        /// Copies the reply into its own XmlDocument, so that an absolute path such as
        /// "/Send/Output/JobCode" starts at the reply's root element rather than at some larger
        /// owner document.
        /// </summary>
        private static XmlDocument Load(XmlNode reply)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(reply.OuterXml);
            return document;
        }

        /// <summary>
        /// Returns the service's own text, for example "OK - 1,00" for the initial credit, with a
        /// comma as the decimal mark.
        /// </summary>
        private string Credit(string username)
        {
            using (Users users = NewUsers())
                return users.CheckCredit(username, Password);
        }

        [Fact]
        public void SendCarriesTheAttachmentGivesAJobCodeAndTakesThePriceOffTheCredit()
        {
            string username = NewAccount();
            // The first check on the fresh account. The fixture's InitialCredit of "1" is reported
            // as "OK - 1,00".
            Assert.Equal("OK - 1,00", Credit(username));
            string document = Path.GetTempFileName();
            // "fax page" is 8 characters, which is the size the reseller later logs for the
            // attachment at the end of this test.
            File.WriteAllText(document, "fax page");
            using (SendFAXExWse fax = WithToken(new SendFAXExWse(), "SendFaxEx.asmx", username, Password))
            {
                DimeAttachment attachment = new DimeAttachment("application/sytanor", TypeFormat.Unknown, document);
                attachment.Id = "page.txt";
                fax.RequestSoapContext.Attachments.Add(attachment);
                XmlDocument reply = Load(fax.Send(new string[] { "0612345678", "0698765432" }, DateTime.Now, "Mario", "0611111111", username));
                Assert.Null(reply.SelectSingleNode("/SendPhone/Output/Error"));
                Assert.NotEmpty(reply.SelectSingleNode("/Send/Output/JobCode").InnerText);
            }
            File.Delete(document);
            // Sending to the two numbers took 0,40 off the 1,00 credit.
            Assert.Equal("OK - 0,60", Credit(username));
            Assert.NotNull(_reseller.WaitForOutput("attachment page.txt (application/sytanor, 8 bytes)"));
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheCodesTheCallersHandle()
        {
            string username = NewAccount();
            using (Users users = NewUsers())
            {
                // Each call has its own code: 280 for an unknown user or a bad password on
                // CheckCredit, and 284 for a known user with the wrong password.
                Assert.Equal("KO - 280", users.Login("nobody@example.com", Password));
                Assert.Equal("KO - 284", users.Login(username, "wrong"));
                Assert.Equal("OK", users.Login(username, Password));
                Assert.Equal("KO - 280", users.CheckCredit(username, "wrong"));
            }
            using (SendSMSExWse sms = WithToken(new SendSMSExWse(), "SendSMSEx.asmx", username, "wrong"))
            {
                XmlDocument reply = Load(sms.Send2("Mario", false, new string[] { "3331234567" }, "Hello", false, false, false, DateTime.Now, username));
                Assert.NotNull(reply.SelectSingleNode("/SendPhone/Output/Error"));
                Assert.Null(reply.SelectSingleNode("/SendSMS/Output/JobCode"));
            }
            // The refused send left the credit untouched.
            Assert.Equal("OK - 1,00", Credit(username));
        }

        [Fact]
        public void TooLittleCreditIsRefusedAndTakesNothing()
        {
            string username = NewAccount();
            // Eleven recipients, "3330000000" through "3330000010", ask for more than the 1,00
            // credit covers, so the whole send is refused.
            string[] recipients = new string[11];
            for (int i = 0; i < recipients.Length; i++)
                recipients[i] = "33300000" + i.ToString("00");
            using (SendSMSExWse sms = WithToken(new SendSMSExWse(), "SendSMSEx.asmx", username, Password))
            {
                XmlDocument reply = Load(sms.Send2("Mario", false, recipients, "Hello", false, false, false, DateTime.Now, username));
                Assert.Equal("Insufficient credit", reply.SelectSingleNode("/SendPhone/Output/Error").InnerText);
                Assert.Null(reply.SelectSingleNode("/SendSMS/Output/JobCode"));
            }
            Assert.Equal("OK - 1,00", Credit(username));
        }

        [Fact]
        public void VoipConfigurationIsSetAndReadBackDecrypted()
        {
            string username = NewAccount();
            // A new account has no VoIP configuration yet. Setting it builds one from the
            // registration data, which is why the display name is the registered "Mario Rossi".
            Assert.False(SettingsManager.GetVoipConfiguration(username, Password).IsValid);
            VoipAccount account = SettingsManager.SetVoipConfiguration(username, Password);
            Assert.True(account.IsValid);
            Assert.Equal("Mario Rossi", account.DisplayName);
            Assert.Equal(username, account.AuthUsername);
        }
    }
}
