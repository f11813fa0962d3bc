using System;
using System.Windows.Forms;

using SytaNor.Clients.CommonForms.Utility;
using SytaNor.Framework.Utility;

namespace SytaNor.Clients.CommonForms
{
    /// <summary>
    /// Picks a contacts folder of the folder tree: the "Contacts" folder or one below it. On OK,
    /// ContactsFolderID holds the chosen node's name, which is the ContactsCode of its contacts.
    /// </summary>
    public partial class ChooseContactsFolder : Form
    {
        private const string CONTACTS_NODE = "Contacts";
        private LocalizationManager _localizationManager;
        private string _contactsFolderID = string.Empty;

        public string ContactsFolderID
        {
            get { return _contactsFolderID; }
        }

        public ChooseContactsFolder(LocalizationManager Manager)
        {
            _localizationManager = Manager;
            InitializeComponent();
        }

        /// <summary>
        /// The number of folders below "Contacts", the default folder left out.
        /// </summary>
        public int GetCountOfExtraContactsFolders()
        {
            return new TreeViewHelper().GetChildNodes(CONTACTS_NODE).Count;
        }

        private void ChooseContactsFolder_Load(object sender, EventArgs e)
        {
            Text = _localizationManager.GetString("ChooseContactsFolder_Form_Title");
            label1.Text = _localizationManager.GetString("ContactsFolder_label1_Text");
            btnOK.Text = _localizationManager.GetString("ChooseContactsFolder_btnOK_Text");
            btnCancel.Text = _localizationManager.GetString("ChooseContactsFolder_btnCancel_Text");
            Icon = SettingsManager.GetIcon(SettingsManager.GetConfiguration("Icon"));

            new TreeViewHelper().CreateContactsTree(tvFolders);
            tvFolders.ExpandAll();
            TreeNode[] contacts = tvFolders.Nodes.Find(CONTACTS_NODE, true);
            if (contacts.Length > 0)
            {
                tvFolders.SelectedNode = contacts[0];
            }
        }

        /// <summary>
        /// Only the "Contacts" node and the nodes below it are contacts folders; any other choice
        /// keeps the dialog open with a message.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            for (TreeNode node = tvFolders.SelectedNode; node != null; node = node.Parent)
            {
                if (node.Name == CONTACTS_NODE)
                {
                    _contactsFolderID = tvFolders.SelectedNode.Name;
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
            }
            MessageBox.Show(_localizationManager.GetString("ChooseContactsFolder_btnOK_Message"), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
