/*
 * Drives the address book of the main window end to end. Each test builds the window through
 * ProgramStart with a registered account and calls its private menu and event handlers, by name or
 * by reflection. Dialogs those handlers open are answered through MessageBoxes.Answer. Each test
 * then checks both the grid and the contacts stored behind it through SytaNorManager. A random tag
 * in last names, messages and file names lets Rows and Contacts pick out this test's records from
 * the shared database. Open, Search and Export pump messages so the window can refresh before a
 * grid is read.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CristiPotlog.Controls;
using Xunit;
using SytaNor.Clients.CommonForms;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.DataAccessLayer;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;

namespace WinApplication.Tests
{
    /// <summary>
    /// Jobs 14-18: the address book of the main window (contacts, folders, import, export, search),
    /// as Program starts it behind the licence check, driven through its own menu handlers.
    /// </summary>
    [Collection("Reseller")]
    public class JobContactsTests : ProgramTest
    {
        /// <summary>
        /// Seeds and reads back contacts directly, without going through the window.
        /// </summary>
        private readonly SytaNorManager _manager = new SytaNorManager();
        /// <summary>
        /// "J" plus the first ten hex digits of a new GUID, giving an 11-character tag; xUnit
        /// builds a new instance for each test, so each test gets its own tag.
        /// </summary>
        private readonly string _tag = "J" + Guid.NewGuid().ToString("N").Substring(0, 10);

        [Fact]
        public void ContactsAreAddedEditedSortedAndDeletedInTheGrid()
        {
            // Declared outside the using blocks so that the check after the window is disposed can
            // still find the edited contact.
            string edited;
            using (MessageBoxes boxes = new MessageBoxes())
            using (Enterprise window = ProgramStart.MainWindow(ProgramStart.Registered()))
            {
                // Selecting the Contacts node makes RecipientsGridView show that folder.
                DataGridView grid = Open(window, "Contacts");
                // A bad number keeps the editor open; Cancel then closes it and frees the window.
                boxes.Answer = dialog =>
                {
                    Forms.Set(dialog, "tbContactLastName", _tag);
                    Forms.Set(dialog, "tbContactMobile", "333abc");
                    Forms.Get<Control>(dialog, "tbContactMobile").Focus();
                    Forms.Call(dialog, "btnOk_Click");
                    Forms.Call(dialog, "btnCancel_Click");
                };
                Forms.Call(window, "inserisciContattoToolStripMenuItem_Click");
                Assert.True(window.Enabled);
                // Inserted as "b" then "a", so the order checked below comes from sorting and not
                // from insertion.
                foreach (string last in new[] { _tag + "b", _tag + "a" })
                {
                    // Each foreach iteration has its own variable, so each answer writes the name
                    // of its own pass.
                    boxes.Answer = dialog => { Forms.Set(dialog, "tbContactLastName", last); Forms.Set(dialog, "tbContactMobile", "+393331112223"); Forms.Call(dialog, "btnOk_Click"); };
                    Forms.Call(window, "inserisciContattoToolStripMenuItem_Click");
                }
                // Clicks the header of column 8, then of column 2, the column Rows reads; a row
                // index of -1 makes the event a header click.
                foreach (int column in new[] { 8, 2 })
                    window.GetType().GetMethod("RecipientsGridView_ColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window,
                        new object[] { grid, new DataGridViewCellMouseEventArgs(column, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                string[] order = Rows(grid).Select(r => (string)grid[2, r].Value).ToArray();
                // The expected order follows the sort mode left by the clicks, not a fixed value:
                // Ascending expects tag+"a" before tag+"b", otherwise the reverse.
                bool ascending = SytaNorManagerStatus.SortMode == SytaNorManagerStatus.RecipientSortMode.Ascending;
                Assert.Equal(ascending ? new[] { _tag + "a", _tag + "b" } : new[] { _tag + "b", _tag + "a" }, order);

                // Column 0 holds the code that the final check compares with UserCode; it is read
                // before the edit so the edited row can be told apart later.
                edited = (string)grid[0, Rows(grid)[0]].Value;
                Select(grid, Rows(grid)[0]);
                boxes.Answer = dialog => { Forms.Set(dialog, "tbContactCity", "Torino"); Forms.Call(dialog, "btnOk_Click"); };
                Forms.Call(window, "EditContactToolStripMenuItem_Click");
                // Selects the other tagged row, so the delete leaves only the edited contact.
                Select(grid, Rows(grid).Single(r => (string)grid[0, r].Value != edited));
                Forms.Run(window, "DeleteSelectedContactsToolStripMenuItem_Click", "SpeditionWorker");
                // The delete question shown through a message box proves the handler reached its
                // confirmation.
                Assert.Contains(ProgramStart.Texts.GetString("DeleteSelectedContacts_Message1"), boxes.Texts);
            }
            // Read from the database after the window is gone; Single also proves that the
            // rejected first insert saved nothing.
            Recipient kept = Contacts("Contacts").Single();
            // The edit must write the city and keep the number given at insert.
            Assert.Equal(new[] { edited, "Torino", "+393331112223" }, new[] { kept.UserCode, kept.City, kept.PhoneMobile });
        }

        [Fact]
        public void FolderIsMadeRenamedFilledByCopyAndCutAndDeleted()
        {
            // Two contacts with the same last name, seeded straight into the Contacts folder.
            foreach (string first in new[] { "Anna", "Bruno" })
                _manager.InsertRecipient(new Recipient { FirstName = first, LastName = _tag, PhoneMobile = "+393331112223", ContactsCode = "Contacts" });
            using (MessageBoxes boxes = new MessageBoxes())
            using (Enterprise window = ProgramStart.MainWindow(ProgramStart.Registered()))
            {
                DataGridView grid = Open(window, "Contacts");
                TreeView tree = Forms.Get<TreeView>(window, "tvFolders");
                // The new folder is made under the selected node, which Open left on Contacts, and
                // is keyed "NewFolder".
                Forms.Call(window, "nuovaCartellaToolStripTreeMenuItem_Click");
                TreeNode folder = tree.SelectedNode.Nodes["NewFolder"];
                // Calling the after-label-edit handler directly commits the name, as ending an
                // edit in the tree would.
                LabelEdit(window, folder, _tag);
                tree.SelectedNode = folder;
                Forms.Call(window, "rinominaToolStripMenuItem_Click");
                // An empty name is refused: the handler sets CancelEdit on the arguments that
                // LabelEdit returns.
                Assert.True(LabelEdit(window, folder, "").CancelEdit);
                LabelEdit(window, folder, _tag + " renamed");
                // The stored folder, looked up by the node's key, must carry the new display name.
                Assert.Equal(_tag + " renamed", new SytaNor.Clients.CommonForms.Utility.TreeViewHelper().GetSingleNode(folder.Name).DisplayName);

                // The first pass copies row 0 and the second cuts row 1; each pass reopens
                // Contacts because pasting leaves the folder selected.
                foreach (string operation in new[] { "copiaToolStripMenuItem_Click", "tagliaToolStripMenuItem_Click" })
                {
                    Open(window, "Contacts");
                    // After the copy, Contacts still lists both contacts, so row 1 is the one that
                    // was not copied.
                    Select(grid, Rows(grid)[operation.StartsWith("copia") ? 0 : 1]);
                    Forms.Call(window, operation);
                    tree.SelectedNode = folder;
                    Forms.Call(window, "incollaToolStripMenuItem_Click");
                }
                // The grid now shows the folder, which holds both contacts.
                Assert.Equal(2, Rows(grid).Length);
                // The copy left its contact in Contacts while the cut moved the other one away.
                Assert.Equal(new[] { "Anna" }, Contacts("Contacts").Select(r => r.FirstName));
                Assert.Equal(new[] { "Anna", "Bruno" }, Contacts(folder.Name).Select(r => r.FirstName).OrderBy(n => n));

                // Deletes the selected node, which is still the folder.
                Forms.Call(window, "eliminaCartellaToolStripMenuItem_Click");
                // The folder must be gone from the tree, from the stored nodes and from the
                // contacts held in it.
                Assert.Empty(tree.Nodes.Find(folder.Name, true));
                Assert.Null(_manager.GetSingleNode(folder.Name));
                Assert.Empty(Contacts(folder.Name));
            }
        }

        [Fact]
        public void ContactsOfASheetAreImportedByTheColumnsChosenInTheGrid()
        {
            // Plain comma-separated text under an .xls name; the assertions below show that the
            // import accepts it.
            string sheet = Path.Combine(Path.GetTempPath(), _tag + ".xls");
            // Six blank rows in all, never six in a row, stand between the contacts.
            File.WriteAllText(sheet, "Name,Surname,Mobile\r\nDario," + _tag + ",3331234567\r\n\r\n\r\n\r\nElena," + _tag + ",+393339876543\r\n\r\n\r\n\r\nFabio," + _tag + ",00393335554444\r\n");
            using (MessageBoxes boxes = new MessageBoxes())
            using (Enterprise window = ProgramStart.MainWindow(ProgramStart.Registered()))
            {
                DataGridView contacts = Open(window, "Contacts");
                boxes.Answer = dialog =>
                {
                    // The wizard's Next button is looked up once and clicked on every page: the
                    // first click leaves the opening page, the second leaves the file page.
                    Button next = Forms.Next(Forms.Get<Wizard>(dialog, "ImportContactsWizard"));
                    next.PerformClick();
                    Forms.Set(dialog, "tbxContactsFileName", sheet);
                    next.PerformClick();
                    DataGridView grid = Forms.Get<DataGridView>(dialog, "ContactsGridView");
                    // Listed in the sheet's column order (Name, Surname, Mobile), so mapping row i
                    // maps sheet column i.
                    string[] fields = { "ImportContacts_FirstName", "ImportContacts_LastName", "ImportContacts_MobilePhone" };
                    for (int i = 0; i < fields.Length; i++)
                    {
                        // As a user picks a field from the drop-down list of the row.
                        grid.CurrentCell = grid.Rows[i].Cells[0];
                        // BeginEdit puts the cell's drop-down list in place as the grid's
                        // EditingControl.
                        grid.BeginEdit(true);
                        ComboBox list = (ComboBox)grid.EditingControl;
                        // Matches the localized field name, so the test follows the window's
                        // language.
                        list.SelectedIndex = list.FindStringExact(ProgramStart.Texts.GetString(fields[i]));
                        // EndEdit writes the chosen item back into the cell.
                        grid.EndEdit();
                    }
                    next.PerformClick();
                };
                Forms.Call(window, "importaToolStripMenuItem_Click");
                Assert.Contains(ProgramStart.Texts.GetString("ImportContacts_InsertMessage2"), boxes.Texts);
                // Three contacts: the blank lines between them add none.
                Assert.Equal(3, Rows(contacts).Length);
            }
            // Deleted only once the window is closed and the import is over.
            File.Delete(sheet);
            // A number written with 00 gets the configured prefix in place of its 00 and code.
            Assert.Equal(new[] { "Dario +393331234567", "Elena +393339876543", "Fabio +393335554444" },
                Contacts("Contacts").Select(r => r.FirstName + " " + r.PhoneMobile).OrderBy(s => s));
        }

        [Fact]
        public void ContactsAndSentSmsAreExportedWithTheirOwnWording()
        {
            // Registered before seeding, so the records below go into the database that the window
            // will open.
            UserAccount account = ProgramStart.Registered();
            foreach (string first in new[] { "Anna", "Bruno" })
            {
                _manager.InsertRecipient(new Recipient { FirstName = first, LastName = _tag, PhoneMobile = "+393331112223", ContactsCode = "Contacts" });
                // Written to the sent SMS as a send does.
                Sms sms = new Sms { Quality = SMSType.Normal, Message = _tag + " to " + first, JobCode = "1", DeliveryTime = DateTime.Now, SpeditionResult = new Result("OK") };
                sms.Sender.From = "Info";
                sms.Recipients.Add(new Recipient { PhoneMobile = "+393331112223" });
                // Filed straight into the sent messages through the data-access provider, so the
                // test needs no real send.
                DataAccessProviderFactory.CreateSytaNorDataAccessProvider().GetSendedProvider().InsertIntoSent(sms);
            }
            using (Enterprise window = ProgramStart.MainWindow(account))
            {
                // Exported contact lines start with first name, then last name, comma-separated.
                Assert.Contains(Export(window, "Contacts", "ExportContactsDataName2"), line => line.StartsWith("Anna," + _tag + ","));
                // Both seeded messages must appear in the export of sent SMS.
                Assert.Equal(2, Export(window, "MessagesSentSms", "ExportContactsDataName4").Count(line => line.Contains(_tag + " to ")));
            }
        }

        [Fact]
        public void ContactsAndQueuedSmsAreFoundByNormalAndAdvancedSearch()
        {
            // Each last name is the first name plus the tag, so a normal search for one full last
            // name matches a single contact.
            foreach (string first in new[] { "Dario", "Elena" })
            {
                _manager.InsertRecipient(new Recipient { FirstName = first, LastName = first + _tag, PhoneMobile = first == "Dario" ? "+393331234567" : "+393339876543", ContactsCode = "Contacts" });
                Sms sms = new Sms { Quality = SMSType.Normal, Message = _tag + " to " + first };
                sms.Sender.From = "Info";
                sms.Recipients.Add(new Recipient { PhoneMobile = "+393331112223" });
                // Queued through the manager, so the queued-messages grid has rows to search.
                _manager.SendToQueue(sms);
            }
            using (Enterprise window = ProgramStart.MainWindow(ProgramStart.Registered()))
            {
                DataGridView contacts = Open(window, "Contacts");
                // Returns column 2 of the first matching row.
                Assert.Equal("Dario" + _tag, Search(window, "Dario" + _tag, contacts, 2));
                Assert.Equal(1, contacts.RowCount);
                // An empty search brings the full list back before the mode changes.
                Search(window, "", contacts, 2);
                Forms.Call(window, "avanzataToolStripMenuItem_Click");
                // The finally block puts normal mode back, so the search of queued messages below
                // runs in normal mode.
                try
                {
                    // The advanced search looks for each word in every column.
                    Assert.Equal("Elena" + _tag, Search(window, _tag + " 9876543", contacts, 2));
                }
                finally
                {
                    Forms.Call(window, "normaleToolStripMenuItem_Click");
                }
                // Column 4 of the queued-messages grid holds the message text.
                DataGridView queued = Open(window, "MessagesQueuedSms");
                Assert.Equal(_tag + " to Elena", Search(window, _tag + " to Elena", queued, 4));
                Assert.Equal(1, queued.RowCount);
            }
        }

        /// <summary>Selects the folder node, as a click does, and returns the grid that shows it.</summary>
        private static DataGridView Open(Enterprise window, string node)
        {
            TreeView tree = Forms.Get<TreeView>(window, "tvFolders");
            // Find searches the whole tree by key; [0] throws when no node has that key.
            tree.SelectedNode = tree.Nodes.Find(node, true)[0];
            // Gives the selection handler time to fill the grid.
            ProgramStart.Pump(200);
            // Any node other than Contacts maps to the queued-messages grid.
            return Forms.Get<DataGridView>(window, node == "Contacts" ? "RecipientsGridView" : "dgvQueuedMessages");
        }

        /// <summary>The grid rows of this test's contacts.</summary>
        private int[] Rows(DataGridView grid)
        {
            // Convert.ToString turns a null cell into an empty string, so rows without a value are
            // skipped, not thrown on.
            return Enumerable.Range(0, grid.RowCount).Where(r => Convert.ToString(grid[2, r].Value).Contains(_tag)).ToArray();
        }

        private static void Select(DataGridView grid, int row)
        {
            // Clearing first leaves exactly one row selected for the handler that follows.
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
        }

        private Recipient[] Contacts(string folder)
        {
            // Filters by the tag in the last name, so records of other tests in the same folder
            // are ignored.
            return _manager.LoadRecipientsByFolder(folder).Cast<Recipient>().Where(r => r.LastName.Contains(_tag)).ToArray();
        }

        private static NodeLabelEditEventArgs LabelEdit(Enterprise window, TreeNode node, string label)
        {
            NodeLabelEditEventArgs e = new NodeLabelEditEventArgs(node, label);
            // Handler invoked by reflection; the returned args show whether the handler cancelled
            // the edit.
            window.GetType().GetMethod("tvFolders_AfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { node.TreeView, e });
            return e;
        }

        /// <summary>Types the text in the search box and returns the first row's cell once found.</summary>
        private static string Search(Enterprise window, string text, DataGridView grid, int column)
        {
            Forms.Get<ToolStripTextBox>(window, "_searchTextBox").Text = text;
            ProgramStart.Pump(200);
            // Waits up to a minute for SpeditionWorker to finish, then pumps 200 ms more so the
            // grid redraws.
            ProgramStart.PumpWhile(() => Forms.Get<System.ComponentModel.BackgroundWorker>(window, "SpeditionWorker").IsBusy, 200);
            // Null when the search matched no row.
            return grid.RowCount > 0 ? Convert.ToString(grid[column, 0].Value) : null;
        }

        /// <summary>
        /// Exports a folder through the main window's export wizard and returns the sheet's lines;
        /// the question asked before names the folder's items with the given text.
        /// </summary>
        private string[] Export(Enterprise window, string folder, string itemsText)
        {
            // For example, folder "Contacts" gives the file name tag + "Contacts.xls" in the temp
            // folder.
            string file = Path.Combine(Path.GetTempPath(), _tag + folder + ".xls");
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // The first dialog asks which folder to export; the answer picks it by key and
                // confirms.
                boxes.Answer = dialog =>
                {
                    TreeView tree = Forms.Get<TreeView>(dialog, "tvFolders");
                    tree.SelectedNode = tree.Nodes.Find(folder, true)[0];
                    Forms.Call(dialog, "btnOk_Click");
                };
                Forms.Call(window, "esportaContattiInMicrosoftExcelToolStripMenuItem_Click");
                // The export wizard is found among the open forms; Single requires exactly one.
                using (ExportToExcel form = Application.OpenForms.OfType<ExportToExcel>().Single())
                {
                    Button next = Forms.Next(Forms.Get<Wizard>(form, "ExportContactsWizard"));
                    next.PerformClick();
                    Forms.Set(form, "tbxExportFileName", file);
                    // Runs the folder-selection handler after the file name is typed, then the
                    // last Next click exports.
                    Forms.Call(form, "btnSelectExportFolder_Click");
                    next.PerformClick();
                }
                // The closing message names the items with the wording of the chosen folder.
                Assert.Contains(boxes.Texts, t => t.Contains(" " + ProgramStart.Texts.GetString(itemsText) + ProgramStart.Texts.GetString("ExportContactsDataMessage_Part2")));
            }
            // Read before deleting, so the file does not outlive the test.
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            return lines;
        }
    }
}
