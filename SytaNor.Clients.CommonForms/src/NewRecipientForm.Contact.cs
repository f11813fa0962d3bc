/*
 * Adds or edits one address-book contact with its standard fields and the extra dynamic fields
 * defined in the settings. The constructor loads localized labels, the folder list and the
 * contact's values, then calls AddDynamicControls to build one row per dynamic field and size the
 * panel to fit. SaveContact runs the checks in order: form validation, a name or company, required
 * dynamic fields, then the contact's own validation. Only then does it insert or update the
 * contact, followed by its dynamic fields. _dynamicItems and _dynamicControls are filled in the
 * same loop, so index i in one matches index i in the other.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;

namespace SytaNor.Clients.CommonForms
{
    /// <summary>
    /// The contact editor of the address book: the main window adds a contact to a contacts folder
    /// or edits one with it. It shows panelContact in place of the two quick-recipient panels and
    /// saves the contact, with the dynamic fields of the resources, through SytaNorManager.
    /// </summary>
    public partial class NewRecipientForm
    {
        /// <summary>
        /// Points to a new Recipient when adding. When editing, it is the Item passed in, so the
        /// form writes onto the caller's object.
        /// </summary>
        private Recipient _contact;
        private bool _isNewContact;
        /// <summary>
        /// The form's own list of the given folders, which fills the folder combo box and is
        /// searched by name and display name.
        /// </summary>
        private TreeNodesCollection _contactsFolders = new TreeNodesCollection();
        /// <summary>
        /// Field definitions from the settings, loaded in AddDynamicControls. SaveContact later
        /// reuses the same items to carry each value and UserCode into the database.
        /// </summary>
        private DynamicItemCollection _dynamicItems;
        /// <summary>
        /// One input control per entry of _dynamicItems, at the same index, which GetDynamicValue
        /// relies on.
        /// </summary>
        private List<Control> _dynamicControls = new List<Control>();

        /// <summary>
        /// Adds a contact to one of the given folders, FolderName (a display name) first.
        /// </summary>
        public NewRecipientForm(TreeNodesCollection ContactsFolders, string FolderName, LocalizationManager Manager)
            : this(null, ContactsFolders, FolderName, Manager)
        {
        }

        /// <summary>
        /// Edits Item, or adds a new contact when Item is null. The folder list starts on the
        /// contact's own folder, else on FolderName.
        /// </summary>
        public NewRecipientForm(Recipient Item, TreeNodesCollection ContactsFolders, string FolderName, LocalizationManager Manager)
        {
            _localizationManager = Manager;
            InitializeComponent();
            InitializeContactPanel();
            // The quick-recipient panels stay hidden, so their required boxes must not stop the
            // save.
            tbRecipient.Required = false;
            tbCap.Required = false;
            tbState.Required = false;
            _isNewContact = Item == null;
            _contact = _isNewContact ? new Recipient() : Item;
            // AddRange puts the given folders into this form's own collection, so later changes to
            // that collection do not reorder the caller's collection.
            _contactsFolders.AddRange(ContactsFolders);

            this.Text = _localizationManager.GetString("NewRecipientForm_Text");
            btnOk.Text = _localizationManager.GetString(_isNewContact ? "NewRecipient_btnOK_mode1" : "NewRecipient_btnOK_mode2");
            btnCancel.Text = _localizationManager.GetString("btnCancel_Text");
            lblContactFolder.Text = _localizationManager.GetString("btnContactsFolder_Text");
            lblContactFirstName.Text = _localizationManager.GetString("btnFirstnamsytaNors_Text");
            lblContactLastName.Text = _localizationManager.GetString("btnLastnamsytaNors_Text");
            lblContactCompany.Text = _localizationManager.GetString("btnEnterprissytaNors_Text");
            lblContactMobile.Text = _localizationManager.GetString("NewAccount_lblMobile_Text");
            lblContactPhone.Text = _localizationManager.GetString("NewAccount_lblPhoneNumber_Text");
            lblContactFax.Text = _localizationManager.GetString("NewAccount_lblFaxNumber_Text");
            lblContactEmail.Text = _localizationManager.GetString("btnEmailAddress_Text");
            lblContactAddress.Text = _localizationManager.GetString("button4_Text");
            lblContactZip.Text = _localizationManager.GetString("button5_Text");
            lblContactCity.Text = _localizationManager.GetString("button6_Text");
            lblContactState.Text = _localizationManager.GetString("button7_Text");
            lblContactCountry.Text = _localizationManager.GetString("button8_Text");
            lblContactNotes.Text = _localizationManager.GetString("btnnotes_Text");

            foreach (TreeNodeItem node in _contactsFolders)
            {
                cbContactFolder.Items.Add(new ComboBoxItem(node.DisplayName, node.Name));
            }
            // Starting choice is the folder matching FolderName. The loop below overrides it for
            // an existing contact whose ContactsCode equals a folder Name; if several match, the
            // last one wins. With folders A, B, C, FolderName matching B and a contact stored in
            // C, folder goes from 1 to 2.
            int folder = _contactsFolders.IndexOf(_contactsFolders.Find(FolderName, true));
            for (int i = 0; i < _contactsFolders.Count; i++)
            {
                if (!_isNewContact && _contactsFolders[i].Name == _contact.ContactsCode)
                    folder = i;
            }
            // SelectedIndex cannot be set on an empty combo box. Math.Max turns a not-found index
            // such as -1 into the first folder.
            if (cbContactFolder.Items.Count > 0)
                cbContactFolder.SelectedIndex = Math.Max(0, folder);

            tbContactFirstName.Text = _contact.FirstName;
            tbContactLastName.Text = _contact.LastName;
            tbContactCompany.Text = _contact.CompanyName;
            tbContactMobile.Text = _contact.PhoneMobile;
            tbContactPhone.Text = _contact.PhoneHome;
            tbContactFax.Text = _contact.Fax;
            tbContactEmail.Text = _contact.EmailHome;
            tbContactAddress.Text = _contact.Address;
            tbContactZip.Text = _contact.Zip;
            tbContactCity.Text = _contact.City;
            tbContactState.Text = _contact.State;
            tbContactCountry.Text = _contact.Country;
            tbContactNotes.Text = _contact.Notes;
            // Must come after the text boxes are laid out, because the dynamic rows start below
            // tbContactNotes.Bottom, and before the form height is set from the panel height.
            AddDynamicControls();

            panelContact.Visible = true;
            panelContact.Location = new Point(5, 30);
            // The 70 extra pixels leave room above and below the panel, which sits 30 pixels down.
            // A panel 394 high gives a form 464 high.
            this.Height = panelContact.Height + 70;
        }

        /// <summary>
        /// One row for each dynamic field of the resources, with the contact's saved value or the
        /// field's default. A combo box lists the comma-separated values of its default.
        /// </summary>
        private void AddDynamicControls()
        {
            _dynamicItems = SettingsManager.GetFromDynamicContacts();
            // A new contact has no saved values, so an empty collection makes every field fall
            // back to its default.
            DynamicItemCollection saved = _isNewContact ? new DynamicItemCollection() : new SytaNorManager().LoadDynamicRecipientItems(_contact);
            int top = tbContactNotes.Bottom + 8;
            foreach (DynamicItem item in _dynamicItems)
            {
                DynamicItem savedItem = saved.Find(item.FieldName);
                // A found item with an empty FieldName counts as no saved value, and the
                // definition's Default is shown instead.
                string value = string.IsNullOrEmpty(savedItem.FieldName) ? item.Default : savedItem.Value;
                Label label = new Label();
                label.Location = new Point(8, top + 3);
                label.Size = new Size(130, 20);
                label.Text = item.Description;
                Control control;
                switch (item.UItype)
                {
                    case DynamicItem_UI_Type.ComboBox:
                        ComboBox comboBox = new ComboBox();
                        comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBox.Items.AddRange(item.Default.Split(','));
                        // FindStringExact gives -1 when no entry matches, and Math.Max then picks
                        // the first entry. With Default "Low,Mid,High", a saved "Mid" selects
                        // index 1, a saved "Gone" selects index 0, and no saved value selects
                        // "Low".
                        comboBox.SelectedIndex = Math.Max(0, comboBox.FindStringExact(string.IsNullOrEmpty(savedItem.FieldName) ? item.Default.Split(',')[0] : value));
                        control = comboBox;
                        break;
                    case DynamicItem_UI_Type.CheckBox:
                        CheckBox checkBox = new CheckBox();
                        // Checked for "True" in any letter case or for "1". "false", "0" or an
                        // empty value leave it unchecked. This reads back the "True"/"False" text
                        // GetDynamicValue writes.
                        checkBox.Checked = string.Compare(value, bool.TrueString, true) == 0 || value == "1";
                        control = checkBox;
                        break;
                    default:
                        control = new TextBox();
                        control.Text = value;
                        break;
                }
                control.Location = new Point(145, top);
                control.Size = new Size(218, 20);
                panelContact.Controls.Add(label);
                panelContact.Controls.Add(control);
                _dynamicControls.Add(control);
                // Each row is 26 pixels below the last; the label sits 3 pixels lower so its text
                // lines up with the control.
                top += 26;
            }
            // Height is capped at 600. If tbContactNotes.Bottom is 300, three rows leave top at
            // 386 and the panel 394 high.
            panelContact.Height = Math.Min(top + 8, 600);
        }

        /// <summary>
        /// A check box gives "True" or "False"; every other control gives its Text. A check box
        /// therefore never counts as empty for a required field.
        /// </summary>
        private string GetDynamicValue(int Index)
        {
            CheckBox checkBox = _dynamicControls[Index] as CheckBox;
            return checkBox != null ? checkBox.Checked.ToString() : _dynamicControls[Index].Text;
        }

        /// <summary>
        /// Checks the contact and saves it: a new one with InsertRecipient, an existing one with
        /// UpdateRecipient, then its dynamic fields. The form closes with OK only when it is saved.
        /// </summary>
        private void SaveContact()
        {
            // Runs the controls' own validation first; the hidden quick-recipient boxes were made
            // non-required in the constructor so they cannot block this.
            if (!ValidateChildren())
                return;
            // At least one of first name, last name or company must hold more than whitespace.
            if (string.IsNullOrEmpty(tbContactFirstName.Text.Trim()) && string.IsNullOrEmpty(tbContactLastName.Text.Trim()) && string.IsNullOrEmpty(tbContactCompany.Text.Trim()))
            {
                MessageBox.Show(_localizationManager.GetString("AddRecipient_btnOK_ErrorMessage1"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            for (int i = 0; i < _dynamicItems.Count; i++)
            {
                // Stops at the first required dynamic field that is blank after trimming and names
                // it in the message.
                if (_dynamicItems[i].Required && string.IsNullOrEmpty(GetDynamicValue(i).Trim()))
                {
                    MessageBox.Show(_dynamicItems[i].Description + ": " + _localizationManager.GetString("txtBox_ValidatingMessage4"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // The form values are copied onto the contact before IsValid, so validation sees what
            // the user typed.
            _contact.ContactsCode = ((ComboBoxItem)cbContactFolder.SelectedItem).Value;
            _contact.FirstName = tbContactFirstName.Text;
            _contact.LastName = tbContactLastName.Text;
            _contact.CompanyName = tbContactCompany.Text;
            _contact.PhoneMobile = tbContactMobile.Text;
            _contact.PhoneHome = tbContactPhone.Text;
            _contact.Fax = tbContactFax.Text;
            _contact.EmailHome = tbContactEmail.Text;
            _contact.Address = tbContactAddress.Text;
            _contact.Zip = tbContactZip.Text;
            _contact.City = tbContactCity.Text;
            _contact.State = tbContactState.Text;
            _contact.Country = tbContactCountry.Text;
            _contact.Notes = tbContactNotes.Text;
            Validation validation = _contact.IsValid();
            if (!validation.Validated)
            {
                string message = string.Empty;
                foreach (Error error in validation.ErrorCollection)
                {
                    // Each error type is turned into its localized message, one per line, and all
                    // are shown in a single box.
                    message += SettingsManager.GetErrorMessage(error.ErrorType.ToString(), _localizationManager) + "\n";
                }
                MessageBox.Show(message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SytaNorManager manager = new SytaNorManager();
            if (_isNewContact)
            {
                if (!manager.InsertRecipient(_contact))
                {
                    MessageBox.Show(_localizationManager.GetString("DAL_Error_2"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                // Update reports failure through a Result whose JobDone is KO, and its Description
                // is added to the message. Insert only reports success as a bool.
                Result result = manager.UpdateRecipient(_contact);
                if (result.JobDone == Result.SpeditionResultType.KO)
                {
                    MessageBox.Show(_localizationManager.GetString("DAL_Error_2") + "\n" + result.Description, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Dynamic fields are written only after the contact itself is saved, each stamped with
            // the contact's UserCode, and inserted or updated following the same new-or-existing
            // choice.
            for (int i = 0; i < _dynamicItems.Count; i++)
            {
                _dynamicItems[i].UserCode = _contact.UserCode;
                _dynamicItems[i].Value = GetDynamicValue(i);
                if (_isNewContact)
                    manager.InsertDynamicRecipientItem(_dynamicItems[i]);
                else
                    manager.UpdateDynamicRecipientItem(_dynamicItems[i]);
            }
            _selectedRecipient = _contact;
            // Reached only after a successful save. Every earlier return leaves the form open with
            // the user's input intact.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
