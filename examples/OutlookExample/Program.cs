// Example of the Outlook back-end: it does the part of the Outlook add-in that loads this
// back-end (the add-in is not in this repository) and no more. It runs against the Outlook interop
// stand-in (stubs/Microsoft.Office.Interop.Outlook) and the reseller stand-in (stubs/Reseller), which
// must be started first with some credit for new accounts:
//   mono stubs/Reseller/bin/Debug/Reseller.exe InitialCredit=1
// Usage: OutlookExample.exe [username password]
using System;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookExample
{
    static class Program
    {
        static int Main(string[] args)
        {
            string username = args.Length > 1 ? args[0] : "outlook@example.com";
            string password = args.Length > 1 ? args[1] : "secret";

            // The user's settings file, with the account in it, as the program's start and its
            // registration leave it.
            SettingsManager.CheckSettings();
            SettingsManager.SetSetting("settings/sytanor/username", username);
            SettingsManager.SetSetting("settings/sytanor/password", password);
            UserAccount account = UserAccount.Create(username, password, null, null, null, false, null, null);
            AccountManager.ReloadAccount(account);

            // The manager over the back-end that app.config names (OutlookDataAccessProvider),
            // given Outlook's application as the add-in gives it.
            Outlook.Application outlook = new Outlook.Application();
            SytaNorManager manager = new SytaNorManager();
            manager.OutlookApplication = outlook;

            // The reseller knows its accounts only while it runs: the first run registers this one.
            if (!manager.CheckRegistration(username, password).Validated)
            {
                Consumer consumer = new Consumer();
                consumer.Username = username;
                consumer.Password = password;
                consumer.FirstName = "Mario";
                consumer.LastName = "Rossi";
                Console.WriteLine("Register {0}: {1}", username, manager.Register(consumer).Validated);
            }

            // Outlook's address book: one contact saved in it, then the contacts read back.
            Recipient contact = new Recipient();
            contact.FirstName = "Anna";
            contact.LastName = "Bianchi";
            contact.PhoneMobile = "333 1234567";
            manager.InsertRecipient(false, contact);
            RecipientCollection contacts = manager.LoadRecipients();
            Console.WriteLine("Outlook contacts: {0}", contacts.Count);
            Recipient recipient = contacts.Find(contact.UserCode);
            Console.WriteLine("To: {0} {1} {2}", recipient.FirstName, recipient.LastName, recipient.PhoneMobile);

            // An SMS to that contact through the reseller.
            Sms sms = new Sms();
            sms.Sender.From = account.SMSSenderAccount.From;
            sms.Quality = SMSType.Normal;
            sms.Message = "Hello from Outlook";
            sms.Recipients.Add(recipient);
            Result result = manager.Send(sms, account);

            Console.WriteLine("Result: {0}", result);
            Console.WriteLine("Reseller: {0}, job code {1}", sms.SpeditionResult, sms.JobCode);
            Console.WriteLine("Sent Items: {0}", outlook.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail).Items.Count);
            return result.JobDone == Result.SpeditionResultType.Sended ? 0 : 1;
        }
    }
}
