/*
 * A modal dialog that lets the user pick a folder from a tree of sent-message folders and contact
 * folders, then reports the chosen folder and how many records it holds for export. The
 * constructor translates the fixed captions. The Load handler pulls the app title, icons and
 * images from SettingsManager and builds the tree: it fills the image list, has TreeViewHelper
 * create the nodes, removes the queued folder, sets fonts and translates the node captions. OK
 * rejects the two container nodes, copies the selected node's caption, key and path into fields,
 * asks SytaNorManager for a record count and closes with DialogResult.OK. Cancel closes with
 * DialogResult.Cancel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Configuration;

using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.Utility;
using SytaNor.Clients.CommonForms.Utility;

namespace SytaNor.Clients.CommonForms
{
    /// <summary>
    /// Callers read the four export properties after ShowDialog returns OK. Until then they hold
    /// their initial empty strings and zero, or whatever a caller set.
    /// </summary>
    public class ChooseFolderToExport : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnOk;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.TreeView tvFolders;
        private System.Windows.Forms.ImageList imageList1;

        /// <summary>
        /// Filled in the Load handler and used only as the caption of the warning box in
        /// btnOk_Click.
        /// </summary>
        private string _appTitle = string.Empty;
        private string _folderName = string.Empty;
        private string _folderID = string.Empty;
        private string _folderPath = string.Empty;
        /// <summary>
        /// Stays 0 when the selected folder matches no branch in GetExportData.
        /// </summary>
        private int _exportDataCount = 0;
        private LocalizationManager _localizationManager = null;

        /// <summary>
        /// InitializeComponent must run first because it creates the label and buttons whose Text
        /// is set here. The stored manager is used again later by LocalizeTreeView and the OK
        /// warning.
        /// </summary>
        public ChooseFolderToExport(LocalizationManager Manger)
        {
            InitializeComponent();

            //Inizializzo il LocalizationManager
            _localizationManager = Manger;

            //Traduco le labels
            label1.Text = this._localizationManager.GetString("ChooseFolderToExport_label1");
            // The OK button reuses the caption key of the contacts-folder chooser's OK button.
            btnOk.Text = this._localizationManager.GetString("ChooseContactsFolder_btnOK_Text");
            btnCancel.Text = this._localizationManager.GetString("btnCancel_Text");

            //Traduco il titolo della form
            this.Text = this._localizationManager.GetString("ChooseFolderToExport_FormTitle");

        }

        /// <summary>
        /// components owns imageList1, so disposing it here also releases the folder images.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOk = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.tvFolders = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(303, 26);
            this.label1.TabIndex = 46;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOk,
            this.btnCancel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(327, 25);
            this.toolStrip1.TabIndex = 45;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnOk
            // 
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(26, 22);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(52, 22);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tvFolders
            // 
            this.tvFolders.ImageIndex = 0;
            this.tvFolders.ImageList = this.imageList1;
            this.tvFolders.Location = new System.Drawing.Point(15, 86);
            this.tvFolders.Name = "tvFolders";
            this.tvFolders.SelectedImageIndex = 0;
            this.tvFolders.Size = new System.Drawing.Size(300, 190);
            this.tvFolders.TabIndex = 44;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ChooseFolderToExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(327, 296);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.tvFolders);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ChooseFolderToExport";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ChooseFolderToExport_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Plain get/set wrappers over the fields that btnOk_Click and GetExportData fill.
        /// </summary>
        public string ExportFolderName
        {
            get { return _folderName; }
            set { _folderName = value; }
        }
        public string ExportFolderID
        {
            get { return _folderID; }
            set { _folderID = value; }
        }
        public string ExportFolderPath
        {
            get { return _folderPath; }
            set { _folderPath = value; }
        }
        public int ExportDataCount
        {
            get { return _exportDataCount; }
            set { _exportDataCount = value; }
        }
        #endregion


        #region form events

        /// <summary>
        /// Load fires after the constructor, so the localization manager is already stored when
        /// SetUpTree translates the nodes.
        /// </summary>
        private void ChooseFolderToExport_Load(object sender, EventArgs e)
        {
            //Carico il titolo dell'applicazione
            _appTitle = SettingsManager.GetString("App_Title");

            //Carico l'icona dall'app.config
            this.Icon = SettingsManager.GetIcon(SettingsManager.GetConfiguration("Icon"));

            //Carico le icone per i bottoni
            this.btnOk.Image = SettingsManager.GetImage("add.png");
            this.btnCancel.Image = SettingsManager.GetImage("cancel.png");

            //Setto l'albero delle cartelle.
            SetUpTree();
        }

        #endregion

        #region Many Methods

        /// <summary>
        /// The order matters. Images must be in the list before the nodes refer to them, and the
        /// nodes must exist before LocalizeTreeView looks them up by key. A missing key makes the
        /// string indexer return null, and the chained .Nodes or .Text access then throws
        /// NullReferenceException.
        /// </summary>
        private void SetUpTree()
        {
            //Riempio l'imagelist con le immagini delle cartelle
            FillImageListFolders();

            //Creo l'albero delle cartelle e delle sottocartelle
            CreateTreeNode();

            //Traduco i TreeNodes
            LocalizeTreeView();
        }

        /// <summary>
        /// Each sent-message child is renamed only when its "...Visible" setting matches "True".
        /// This is the same test SetTreeFont uses, so both methods touch the same set of child
        /// nodes.
        /// </summary>
        private void LocalizeTreeView()
        {
            //TreeNodes delle cartelle della rubrica
            this.tvFolders.Nodes["Root"].Nodes["MessagesSent"].Text = _localizationManager.GetString("TreeNode_MessagesSent_Text");
            this.tvFolders.Nodes["Root"].Nodes["Contacts"].Text = _localizationManager.GetString("TreeNode_Contacts_Text");

            //Name messaggi con stato MMS
            if (string.Compare(SettingsManager.GetConfiguration("MmsVisible"), bool.TrueString, true) == 0)
            {
                tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentMms"].Text = _localizationManager.GetString("MessaggioMMSToolStrip_Text");
            }

            //Nome messaggi con stato SMS
            if (string.Compare(SettingsManager.GetConfiguration("SmsVisible"), bool.TrueString, true) == 0)
            {
                tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentSms"].Text = _localizationManager.GetString("MessaggioSMSToolStrip_Text");
            }

            //Nome messaggi con stato FAX
            if (string.Compare(SettingsManager.GetConfiguration("FaxVisible"), bool.TrueString, true) == 0)
            {
                tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentFax"].Text = _localizationManager.GetString("MessaggioFAXToolStrip_Text");
            }

            //Nome messaggi con stato PHONE
            if (string.Compare(SettingsManager.GetConfiguration("PhoneVisible"), bool.TrueString, true) == 0)
            {
                tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentPhone"].Text = _localizationManager.GetString("MessaggioVocaleToolStrip_Text");
            }

            //Nome messaggi con stato LETTERA
            if (string.Compare(SettingsManager.GetConfiguration("LetterVisible"), bool.TrueString, true) == 0)
            {
                tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentLetter"].Text = _localizationManager.GetString("MessaggioPostaToolStrip_Text");
            }
        }

        /// <summary>
        /// Mi riempie l'imagelist delle immagini che rappresentano le cartelle
        /// </summary>
        private void FillImageListFolders()
        {
            //Cartella contenitore
            imageList1.Images.Add("folder", SettingsManager.GetImage("FolderNormal.png"));

            //Cartella selezionata
            imageList1.Images.Add("selectedFolder", SettingsManager.GetImage("FolderSelected.png"));

            //Immagini per i messaggi inviati
            imageList1.Images.Add("sentMessages", SettingsManager.GetImage("email_open_image.png"));

            //Immagini per i messaggi in coda
            imageList1.Images.Add("queuedMessages", SettingsManager.GetImage("email_go.png"));

            //Immagini per messaggi FAX, LETTERA, PHONE, SMS, MMS
            imageList1.Images.Add("fax_mini", SettingsManager.GetImage("fax_mini_true.png"));
            // Every image is stored under a string key, so nodes can refer to it by name. The
            // designer sets tvFolders.ImageIndex to 0, so any node without its own image shows the
            // first entry added, "folder".
            imageList1.Images.Add("letter_mini", SettingsManager.GetImage("letter_mini_true.png"));
            imageList1.Images.Add("phone_mini", SettingsManager.GetImage("phone_mini_true.png"));
            imageList1.Images.Add("sms_mini", SettingsManager.GetImage("sms_mini_true.png"));
            imageList1.Images.Add("mms_mini", SettingsManager.GetImage("mms_mini_true.png"));

            //Immagini per i messaggi FAX, LETTERA, PHONE, SMS, MMS di tip NO
            imageList1.Images.Add("fax_mini_false", SettingsManager.GetImage("fax_mini_false.png"));
            imageList1.Images.Add("letter_mini_false", SettingsManager.GetImage("letter_mini_false.png"));
            imageList1.Images.Add("phone_mini_false", SettingsManager.GetImage("phone_mini_false.png"));
            imageList1.Images.Add("sms_mini_false", SettingsManager.GetImage("sms_mini_false.png"));
            imageList1.Images.Add("mms_mini_false", SettingsManager.GetImage("mms_mini_false.png"));

            //Logo SytaNor.Net
            imageList1.Images.Add("logoSytaNor", SettingsManager.GetImage(SettingsManager.GetConfiguration("TreeRootNodeImage")));
            imageList1.Images.Add("rubrica", SettingsManager.GetImage("group.png"));

            //Setto l'immagine del TreeView
            this.tvFolders.ImageList = this.imageList1;
        }

        /// <summary>
        /// Mi setta il font delle sottocartelle
        /// </summary>
        private void SetTreeFont()
        {
            // One Font instance is shared by the whole tree, each visible sent-message child and
            // the Contacts node.
            System.Drawing.Font font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular);

            this.tvFolders.Font = font;

            //Name messaggi con stato MMS
            if (string.Compare(SettingsManager.GetConfiguration("MmsVisible"), bool.TrueString, true) == 0)
            {
                this.tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentMms"].NodeFont = font;
            }

            //Nome messaggi con stato SMS
            if (string.Compare(SettingsManager.GetConfiguration("SmsVisible"), bool.TrueString, true) == 0)
            {
                this.tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentSms"].NodeFont = font;
            }

            //Nome messaggi con stato FAX
            if (string.Compare(SettingsManager.GetConfiguration("FaxVisible"), bool.TrueString, true) == 0)
            {
                this.tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentFax"].NodeFont = font;
            }

            //Nome messaggi con stato PHONE
            if (string.Compare(SettingsManager.GetConfiguration("PhoneVisible"), bool.TrueString, true) == 0)
            {
                this.tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentPhone"].NodeFont = font;
            }

            //Nome messaggi con stato LETTERA
            if (string.Compare(SettingsManager.GetConfiguration("LetterVisible"), bool.TrueString, true) == 0)
            {
                this.tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentLetter"].NodeFont = font;
            }

            // The Contacts node gets the font without any visibility check.
            tvFolders.Nodes["Root"].Nodes["Contacts"].NodeFont = font;
        }

        /// <summary>
        /// Mi crea l'albero delle cartelle e delle rispettive sottocartelle
        /// </summary>
        private void CreateTreeNode()
        {
            // TreeViewHelper fills tvFolders with the full folder tree. That tree includes a
            // "MessagesQueued" node, which is removed below.
            TreeViewHelper helper = new TreeViewHelper();
            helper.CreateTree(this.tvFolders);
            helper = null;

            //Rimuovo la cartella messaggi in coda.
            this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Remove();

            //Setto le proprietà delle sottocartelle dei messaggi in base alla loro visibilità
            SetTreeFont();

            // Mi espande tutti i nodi
            this.tvFolders.ExpandAll();
        }

        #endregion

        #region buttons click

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog already ends the modal loop;
            // Close makes the exit explicit.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            //Prima controllo che non sia stata cliccato o Root o MessaggiInviati
            if (this.tvFolders.SelectedNode.Name == "Root" || this.tvFolders.SelectedNode.Name == "MessagesSent")
            {
                MessageBox.Show(this, _localizationManager.GetString("ChooseFolderToExport_Message1"), this._appTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            //Se invece è stata selezionata una cartella valida setto le variabili per fuori
            _folderName = this.tvFolders.SelectedNode.Text;
            _folderID = this.tvFolders.SelectedNode.Name;
            _folderPath = this.tvFolders.SelectedNode.FullPath;

            // The count is computed before DialogResult is set, so it is already in
            // ExportDataCount when ShowDialog returns OK.
            GetExportData();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        /// <summary>
        /// Maps the selected node key to the business-layer query for that kind of sent item and
        /// keeps only the Count of the returned collection.
        /// </summary>
        private void GetExportData()
        {
            //Chiamo il business layer
            SytaNorManager manager = new SytaNorManager();

            //Ottengo il numero dei record da esportare in base alla cartella
            switch (_folderID)
            {
                // Each case label must match exactly the node key that LocalizeTreeView and
                // SetTreeFont use for the same folder.
                case "MessagesSentMms":
                    _exportDataCount = manager.GetSentMMS().Count;
                    break;
                case "MessagesSentSms":
                    _exportDataCount = manager.GetSentSMS().Count;
                    break;
                case "MessagesSentFax":
                    _exportDataCount = manager.GetSentFAX().Count;
                    break;
                case "MessagesSentPhone":
                    _exportDataCount = manager.GetSentVoice().Count;
                    break;
                case "MessagesSentLetter":
                    _exportDataCount = manager.GetSentLetter().Count;
                    break;
                default:
                    // Any other node is treated as a contact folder only when its FullPath
                    // contains the DefaultContactsFolderName setting, compared case-insensitively
                    // in the current culture. For example, with the setting "Contacts" and path
                    // "X\contacts\Work", IndexOf returns 2, so LoadRecipientsByFolder receives the
                    // node's Name as the folder id. When there is no match, _exportDataCount keeps
                    // its previous value.
                    if (this._folderPath.IndexOf(ConfigurationManager.AppSettings["DefaultContactsFolderName"], StringComparison.CurrentCultureIgnoreCase) > -1)
                    {
                        //Se non corrispondono a nessuno dei precedenti allora sono delle cartelle della rubrica
                        _exportDataCount = manager.LoadRecipientsByFolder(_folderID).Count;
                    }
                    // No count is fetched for nodes that fall through here, such as a folder
                    // outside the contacts path.
                    break;
            }
        }
    }
}
