/*
 * Tests the SQLite back-end's manager against a real database file. DatabaseFixture empties that
 * file and upgrades it once, and then acts as a shared handle for running raw SQL checks.
 * SQLiteTests works on the address book, the folder tree and the schema upgrade. SQLiteSendTests
 * also joins the "Reseller" collection, so a queued SMS actually travels to the running reseller.
 * All these tests share one file, so each one counts relative to what it found or uses unique
 * names, and it removes any rows it forged.
 */
using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Xunit;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;

namespace WinApplication.Tests
{
    /// <summary>
    /// Starts the SQLite back-end as Program.Main does, once per test run, on an empty database file
    /// in the test profile folder (%APPDATA%/SytaNor/SettingsDirName): UpgradeDatabase builds the
    /// schema in it.
    /// </summary>
    public class DatabaseFixture
    {
        /// <summary>
        /// Full path of Enterprise.db3 in the test profile folder, fixed by the static constructor.
        /// </summary>
        public static readonly string DatabaseFile;

        /// <summary>
        /// A static constructor runs once per type before its first use. Both the collection
        /// fixture and the class fixture therefore share one freshly emptied database.
        /// </summary>
        static DatabaseFixture()
        {
            string profile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                Path.Combine("SytaNor", ConfigurationManager.AppSettings["SettingsDirName"]));
            Directory.CreateDirectory(profile);
            DatabaseFile = Path.Combine(profile, "Enterprise.db3");
            // Writing zero bytes truncates any database left by a previous run, so UpgradeDatabase
            // starts from no tables at all.
            File.WriteAllBytes(DatabaseFile, new byte[0]);
            new SytaNorManager().UpgradeDatabase();
        }

        /// <summary>
        /// Opens a new connection for each statement. It returns the first column of the first row,
        /// which for COUNT(*) is a long (hence the 1L checks), and null for INSERT, ALTER and
        /// DELETE, which are run only for their effect.
        /// </summary>
        public object Scalar(string sql)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + DatabaseFile))
            {
                connection.Open();
                return new SQLiteCommand(sql, connection).ExecuteScalar();
            }
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }

    /// <summary>
    /// Address book, folder tree and sent items on the SQLite back-end, through the manager the
    /// program uses.
    /// </summary>
    [Collection("Database")]
    public class SQLiteTests
    {
        private readonly DatabaseFixture _database;

        public SQLiteTests(DatabaseFixture database)
        {
            _database = database;
        }

        [Fact]
        public void UpgradeDatabaseBuildsTheSchemaAndAddsMissingColumns()
        {
            foreach (string table in new[] { "Rubrica", "RubricaDinamica", "TreeViewData", "SentSMS", "SentMMS", "SentFAX", "SentLetter", "SentPhone" })
            {
                // sqlite_master has one row per table, so a count of 1 means the table exists.
                Assert.Equal(1L, _database.Scalar("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = '" + table + "'"));
            }

            // An older database whose table lacks a column keeps its rows and gets the column.
            _database.Scalar("INSERT INTO RubricaDinamica (CodiceUtente, NomeCampo, Valore) VALUES ('old', 'Campo', 'kept')");
            // Dropping Valore after inserting a row makes the table look like an older schema that
            // still holds data.
            _database.Scalar("ALTER TABLE RubricaDinamica DROP COLUMN Valore");
            new SytaNorManager().UpgradeDatabase();
            Assert.Equal(1L, _database.Scalar("SELECT COUNT(*) FROM pragma_table_info('RubricaDinamica') WHERE name = 'Valore'"));
            Assert.Equal(1L, _database.Scalar("SELECT COUNT(*) FROM RubricaDinamica WHERE CodiceUtente = 'old'"));
            // Removes the forged row so other tests sharing the file do not see it.
            _database.Scalar("DELETE FROM RubricaDinamica WHERE CodiceUtente = 'old'");
        }

        [Fact]
        public void ContactIsAddedFoundUpdatedAndDeleted()
        {
            SytaNorManager manager = new SytaNorManager();
            // The baseline count, taken first because other tests may already have put contacts in
            // the shared database.
            int count = manager.CountRecipients();
            Recipient contact = new Recipient();
            contact.FirstName = "Mario";
            contact.LastName = "Rossi";
            contact.PhoneMobile = "+393331234567";
            contact.City = "Roma";
            contact.ContactsCode = "Contacts";

            Assert.True(manager.InsertRecipient(contact));
            Assert.Equal(count + 1, manager.CountRecipients());

            // Standard search (true) looks for the whole text in the names; advanced for each word
            // anywhere.
            Assert.Contains(manager.FindRecipients("Contacts", "ross", true), r => r.UserCode == contact.UserCode);
            // "Roma" appears only in the city, so the standard search, which looks only at names,
            // misses it.
            Assert.DoesNotContain(manager.FindRecipients("Contacts", "Roma", true), r => r.UserCode == contact.UserCode);
            Assert.Contains(manager.FindRecipients("Contacts", "mario roma", false), r => r.UserCode == contact.UserCode);
            // The advanced search needs every word to match somewhere. "mario" matches but
            // "milano" does not, so the contact is left out.
            Assert.DoesNotContain(manager.FindRecipients("Contacts", "mario milano", false), r => r.UserCode == contact.UserCode);
            // The search is limited to the given folder code.
            Assert.DoesNotContain(manager.FindRecipients("Other", "ross", true), r => r.UserCode == contact.UserCode);

            // The pickers offer a contact only for the messages it can receive.
            Assert.Contains(manager.LoadRecipientsLazy("Contacts", MessageType.SMS), r => r.UserCode == contact.UserCode);
            // The contact has a mobile number but no fax number, so only the SMS picker offers it.
            Assert.DoesNotContain(manager.LoadRecipientsLazy("Contacts", MessageType.FAX), r => r.UserCode == contact.UserCode);

            Recipient loaded = manager.LoadRecipient(contact.UserCode);
            Assert.Equal("Rossi", loaded.LastName);
            // A single mobile number makes the contact reachable by both SMS and MMS.
            Assert.True(loaded.HasMobilePhone && loaded.HasMmsPhone && !loaded.HasFaxNumber);

            // Moving to another folder is an update of the same contact.
            loaded.LastName = "Bianchi";
            loaded.ContactsCode = "Friends";
            manager.UpdateRecipient(loaded);
            Assert.Equal("Bianchi", manager.LoadRecipient(contact.UserCode).LastName);
            Assert.Contains(manager.LoadRecipientsByFolder("Friends"), r => r.UserCode == contact.UserCode);
            Assert.DoesNotContain(manager.LoadRecipientsByFolder("Contacts"), r => r.UserCode == contact.UserCode);

            // The method name is used exactly as the manager declares it.
            manager.DeleteRecipeint(contact.UserCode);
            Assert.Equal(count, manager.CountRecipients());
            // Loading a deleted code gives back an empty Recipient rather than null, so the check
            // looks at LastName.
            Assert.Equal(string.Empty, manager.LoadRecipient(contact.UserCode).LastName);
        }

        [Fact]
        public void FolderIsAddedRenamedAndRemovedWithItsContacts()
        {
            SytaNorManager manager = new SytaNorManager();
            // Makes sure a tree exists before the replace is checked, whatever state earlier tests
            // left.
            if (manager.GetRootNode() == null)
            {
                manager.InsertDefaultTreeData();
            }
            // Writing the default tree again replaces it, the root included.
            manager.InsertDefaultTreeData();
            // Inserting the default tree twice still leaves exactly one row with no parent.
            Assert.Equal(1L, _database.Scalar("SELECT COUNT(*) FROM TreeViewData WHERE ParentName IS NULL"));
            Assert.Equal("Root", manager.GetRootNode().Name);

            TreeNodeItem folder = new TreeNodeItem();
            folder.ParentName = "Contacts";
            // A GUID suffix keeps the folder name unique in the shared database.
            folder.Name = "Work" + Guid.NewGuid().ToString("N");
            folder.DisplayName = "Work";
            manager.SaveTreeNode(folder);
            Assert.Contains(manager.GetChildNodes("Contacts"), n => n.Name == folder.Name);

            manager.UpdateNodeDisplayName(folder.Name, "Office");
            Assert.Equal("Office", manager.GetSingleNode(folder.Name).DisplayName);

            Recipient contact = new Recipient();
            contact.LastName = "Verdi";
            contact.ContactsCode = folder.Name;
            manager.InsertRecipient(contact);

            // Deleting the folder also removes the contact filed under it, which the last check
            // confirms.
            manager.DeleteTreeNode(manager.GetSingleNode(folder.Name));
            Assert.Null(manager.GetSingleNode(folder.Name));
            Assert.DoesNotContain(manager.GetChildNodes("Contacts"), n => n.Name == folder.Name);
            Assert.Empty(manager.LoadRecipientsByFolder(folder.Name));
        }
    }

    /// <summary>
    /// A queued message sent through the SQLite back-end to the reseller stand-in.
    /// </summary>
    [Collection("Reseller")]
    public class SQLiteSendTests : IClassFixture<DatabaseFixture>
    {
        [Fact]
        public void QueuedSmsIsSentAndThenFoundAmongTheSentByItsCode()
        {
            // Creates the settings file if needed, because the send reads its reseller settings
            // from it.
            SettingsManager.CheckSettings();
            SytaNorManager manager = new SytaNorManager();
            Consumer consumer = new Consumer();
            consumer.Username = "sqlite" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            consumer.Password = "secret";
            // Registers the account at the reseller through the manager. Validated reports that
            // the registration was accepted.
            Assert.True(manager.Register(consumer).Validated);
            // The account is built with the reseller address taken from the tests' app.config,
            // which the fixture's process listens on.
            UserAccount account = UserAccount.Create(consumer.Username, consumer.Password, "LOCAL",
                ConfigurationManager.AppSettings["ResellerLocation"], "zip", false, null, null);

            Sms sms = new Sms();
            sms.Sender.From = "Info";
            sms.Quality = SMSType.Normal;
            sms.Message = "Sent from the queue " + consumer.Username;
            foreach (string mobile in new[] { "+393331234567", "+393337654321" })
                sms.Recipients.Add(new Recipient { PhoneMobile = mobile });
            // Sended here means only that the message went into the queue. The actual sends follow
            // per queued row.
            Assert.Equal(Result.SpeditionResultType.Sended, manager.SendToQueue(sms).JobDone);
            // Each recipient is queued, sent and kept as its own row, with its own code.
            foreach (Sms queued in manager.GetQueuedSMS().Where(s => s.LocalCode == sms.LocalCode).ToArray())
                Assert.Equal(Result.SpeditionResultType.Sended, manager.Send(queued.SMSCode, MessageType.SMS, account).JobDone);
            // Once every row is sent, none of this message's rows remain in the queue.
            Assert.DoesNotContain(manager.GetQueuedSMS(), s => s.LocalCode == sms.LocalCode);
            Sms[] rows = manager.GetSentSMS().Where(s => s.Message == sms.Message).ToArray();
            // Sorting makes the check independent of the order of sent rows. Each row holds one of
            // the two numbers.
            Assert.Equal(new[] { "+393331234567", "+393337654321" }, rows.Select(s => manager.GetSentSMS(s.SMSCode).Recipients[0].PhoneMobile).OrderBy(m => m));
            Assert.False(string.IsNullOrEmpty(manager.GetSentSMS(rows[0].SMSCode).JobCode));

            manager.DeleteSentSMS(rows[0].SMSCode);
            // Getting a deleted code returns null.
            Assert.Null(manager.GetSentSMS(rows[0].SMSCode));
            // A blank code deletes nothing, not the whole archive.
            Assert.Equal(Result.SpeditionResultType.Error, manager.DeleteSentSMS("").JobDone);
            // The second recipient's row survives both the single delete and the blank one.
            Assert.NotNull(manager.GetSentSMS(rows[1].SMSCode));
        }
    }
}
