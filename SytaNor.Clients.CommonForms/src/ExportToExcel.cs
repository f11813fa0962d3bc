/*
 * A Windows Forms wizard that collects a source folder and a target .xls file, confirms the item
 * count with the user, and then hands the export to ContactsHelper while a progress bar is shown.
 * The folder dialog and the save dialog fill shared fields and the file name box.
 * BeforeSwitchPages checks those values when the user moves forward from the SelectFile page.
 * AfterSwitchPages runs the export as soon as the Export page is entered. A folder and a file must
 * be chosen before the wizard lets the user past SelectFile. Whatever the outcome of the export,
 * the wizard then moves to the Finish page.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using SytaNor.Framework.Utility;
using CristiPotlog.Controls;
using SytaNor.Clients.CommonForms.Utility;


namespace SytaNor.Clients.CommonForms
{
    /// <summary>
    /// Holds the folder selection in private fields between the folder dialog and the two
    /// page-switch handlers. The Wizard control and its four pages are built in
    /// InitializeComponent.
    /// </summary>
    public class ExportToExcel : System.Windows.Forms.Form
    {

        /// <summary>
        /// Read once when the form is created. The same title is reused for the page headers and
        /// every message box.
        /// </summary>
        string _appTitle = SettingsManager.GetString("App_Title");

        /// <summary>
        /// Starts at 0 and changes only when the folder dialog returns OK. It is used for the
        /// forward check, for the singular or plural wording, and as the progress bar maximum.
        /// </summary>
        private int _exportDataCount;
        /// <summary>
        /// Empty until a folder is chosen, and BeforeSwitchPages reads empty as no folder selected.
        /// It is also compared case-insensitively with "MessagesSentLetter" and passed to the
        /// export.
        /// </summary>
        private string _exportFolderID = string.Empty;
        private string _exportFolderName = string.Empty;
        /// <summary>
        /// Searched for the configured contacts folder name to choose the item wording, then passed
        /// unchanged to ContactsHelper.
        /// </summary>
        private string _exportFolderPath = string.Empty;
        /// <summary>
        /// Supplied by the caller and must not be null, because the constructor calls GetString on
        /// it straight after InitializeComponent.
        /// </summary>
        private LocalizationManager _localizationManager;

        #region Controls

        private System.ComponentModel.IContainer components;
        private Wizard ExportContactsWizard;
        private WizardPage SelectFilePage;
        private WizardPage WelcomePage;
        private WizardPage FinishPage;
        private System.Windows.Forms.Button btnChooseFileToExport;
        private System.Windows.Forms.TextBox tbxExportFileName;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblSelectFileToExport;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSelectExportFolder;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private WizardPage ExportPage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ProgressBar ExportprogressBar;
        private System.Windows.Forms.CheckBox ckbCriptExport;

        #endregion
        #region Constructor

        /// <summary>
        /// Localized texts are assigned after InitializeComponent because the controls do not exist
        /// before that call. Setting them earlier would throw a NullReferenceException.
        /// </summary>
        public ExportToExcel(SytaNor.Framework.Utility.LocalizationManager Manager)
        {
            _localizationManager = Manager;
            InitializeComponent();
            // With the overwrite prompt turned off, picking an existing file gives no warning
            // before it is used as the target.
            this.saveFileDialog1.OverwritePrompt = false;
            //Localizzazione
            this.btnSelectExportFolder.Text = _localizationManager.GetString("ExportToExcel_btnSelectExportFolder_Text");
            this.groupBox1.Text = _localizationManager.GetString("ExportToExcel_groupBox1");
            this.lblFolder.Text = _localizationManager.GetString("ExportToExcel_lblFolder");
            this.btnChooseFileToExport.Text = _localizationManager.GetString("ExportToExcel_btnChooseFileToExport");
            this.label2.Text = _localizationManager.GetString("ExportToExcel_label2");
            this.saveFileDialog1.Title = _localizationManager.GetString("ExportToExcel_saveFileDialog1");
            this.Text = _localizationManager.GetString("ExportToExcel_FormTitle");
            // label1 starts with this prompt and is later overwritten with the chosen folder's
            // name in btnSelectExportFolder_Click.
            this.label1.Text = _localizationManager.GetString("ChooseFolderToExport_Message1");
        }

        #endregion

        #region Wizard Pages
        /// <summary>
        /// The values must follow the order of the pages passed to Pages.AddRange in
        /// InitializeComponent. Page indexes in the switch events and in Pages[...] are compared
        /// against these values, so reordering either one breaks both.
        /// </summary>
        private enum CurrentWizardPages
        {
            /// <summary>
            /// With these values, Export is 2 and Finish is 3, which matches ExportPage and
            /// FinishPage being third and fourth in AddRange.
            /// </summary>
            Welcome = 0, SelectFile, Export, Finish
        }
        #endregion
        #region Events

        /// <summary>
        /// Runs when the form is first shown, after the constructor, so the manager and the
        /// controls are already in place here.
        /// </summary>
        private void ExportContacts_Load(object sender, EventArgs e)
        {
            // The progress bar starts hidden here. This handler never makes it visible.
            this.ExportprogressBar.Visible = false;
            // The icon and the two wizard images are found in two steps: a configuration key gives
            // a resource name, which SettingsManager then loads. The folder button image uses a
            // fixed file name instead.
            this.Icon = SytaNor.Framework.Utility.SettingsManager.GetIcon
                (SettingsManager.GetConfiguration("Icon"));
            this.ExportContactsWizard.WelcomeImage = SytaNor.Framework.Utility.SettingsManager.GetImage
                (SettingsManager.GetConfiguration("Wizard-left-bar"));
            this.ExportContactsWizard.HeaderImage = SytaNor.Framework.Utility.SettingsManager.GetImage
                (SettingsManager.GetConfiguration("Wizard-logo"));
            this.btnChooseFileToExport.Image = SytaNor.Framework.Utility.SettingsManager.GetImage
                ("folder.png");

            // WelcomePage, SelectFilePage and FinishPage share the application title, and
            // ExportPage's title is not set here.
            WelcomePage.Title = _appTitle;
            SelectFilePage.Title = _appTitle;
            SelectFilePage.Description = _localizationManager.GetString("ExportToExcel_SelectFilePage");
            FinishPage.Title = _appTitle;

            ckbCriptExport.Text = _localizationManager.GetString("ExportToExcel_ckbCriptExport");
            lblSelectFileToExport.Text = _localizationManager.GetString("ExportToExcel_lblSelectFileToExport");
            // Pages are reached by enum index, which relies on the AddRange order in
            // InitializeComponent.
            this.ExportContactsWizard.Pages[(int)CurrentWizardPages.Finish].Description = _localizationManager.GetString("ExportContactsWizard_FinishPage");
            this.ExportContactsWizard.Pages[(int)CurrentWizardPages.Welcome].Description = _localizationManager.GetString("ExportContactsWizard_WelcomePage");
        }

        private void ExportContactsWizard_BeforeSwitchPages(object sender,
        Wizard.BeforeSwitchPagesEventArgs e)
        {
            // Checks run only on forward moves, and only when leaving SelectFile. Going back, or
            // leaving any other page, is never blocked.
            if (e.NewIndex > e.OldIndex)
            {
                // Assigned on both branches below before it is used in the confirmation text.
                string exportDataName;
                switch (e.OldIndex) // Current Visible Wizard Page
                {
                    //Selezione del File di Export
                    case (int)CurrentWizardPages.SelectFile:
                        // Checks run in order: the file name must be non-empty, then a folder must
                        // be chosen, then the folder must hold at least one item. Each failure
                        // shows a message and sets Cancel, which keeps the user on SelectFile.
                        if (!string.IsNullOrEmpty(this.tbxExportFileName.Text))
                        {
                            if (string.IsNullOrEmpty(_exportFolderID))
                            {
                                MessageBox.Show(this, this._localizationManager.GetString("ExportContactsWizard_Message1"),
                                    this._localizationManager.GetString("btnEmailAddress_Text"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.Cancel = true;
                            }
                            else
                            {
                                // A count of 0, which is also the starting value, leads to the
                                // warning further down instead of the confirmation.
                                if (this._exportDataCount > 0)
                                {

                                    exportDataName = string.Empty;
                                    // A case-insensitive match of the contacts folder name anywhere
                                    // in the folder path selects the contact wording. Every other
                                    // folder gets the second pair of strings. Singular or plural is
                                    // picked by whether the count is exactly 1.
                                    if (this._exportFolderPath.IndexOf(SettingsManager.GetConfiguration("DefaultContactsFolderName"), StringComparison.CurrentCultureIgnoreCase) > -1)
                                    {
                                        // For example, a count of 1 in the contacts folder gives
                                        // ExportContactsDataName1, and a count of 5 gives
                                        // ExportContactsDataName2.
                                        if (this._exportDataCount == 1)
                                            exportDataName = this._localizationManager.GetString("ExportContactsDataName1");
                                        else
                                            exportDataName = this._localizationManager.GetString("ExportContactsDataName2");
                                    }
                                    else
                                    {
                                        if (this._exportDataCount == 1)
                                            exportDataName = this._localizationManager.GetString("ExportContactsDataName3");
                                        else
                                            exportDataName = this._localizationManager.GetString("ExportContactsDataName4");
                                    }

                                    // For the "MessagesSentLetter" folder with encryption checked,
                                    // the user is only informed. The export is not blocked, and
                                    // the confirmation below still follows.
                                    if ((string.Compare(this._exportFolderID, "MessagesSentLetter", true) == 0) && (this.ckbCriptExport.Checked == true))
                                    {
                                        MessageBox.Show(this, _localizationManager.GetString("ExportContacts_EvteRexarning"), this._appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }

                                    // The message is built from three localized parts plus the
                                    // count, the item wording and the folder name. For example,
                                    // with 3 contacts it uses Part1, "3 ", the plural contact
                                    // name, Part2, the folder name, then Part3. Any answer other
                                    // than Yes keeps the user on the page.
                                    if (MessageBox.Show(this, this._localizationManager.GetString("ExportContactsDataMessage_Part1") + this._exportDataCount + " " + exportDataName +
                                        this._localizationManager.GetString("ExportContactsDataMessage_Part2") + this._exportFolderName + this._localizationManager.GetString("ExportContactsDataMessage_Part3"), this._appTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                                    {
                                        e.Cancel = true;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show(this, this._localizationManager.GetString("ExportContactsMessage1"), this._appTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    e.Cancel = true;
                                }
                            }
                        }
                        else
                        {
                            // This warning takes its caption from the "label1_Text" key, while
                            // most other messages use the application title.
                            MessageBox.Show(this, this._localizationManager.GetString("ExportContactsMessage2"), this._localizationManager.GetString("label1_Text"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            e.Cancel = true;
                        }
                        break;
                }
            }
        }



        /// <summary>
        /// Runs after every page change, including the change made in code at the end of this
        /// handler.
        /// </summary>
        private void ExportContactsWizard_AfterSwitchPages(object sender,
            Wizard.AfterSwitchPagesEventArgs e)
        {
            // Entering SelectFile, including by going back, clears the file name, so a target file
            // must be picked again every time. Back is enabled only on this page.
            if (e.NewIndex == (int)CurrentWizardPages.SelectFile)
            {
                this.tbxExportFileName.Text = string.Empty;
                // Back is off on every page except SelectFile, so Welcome, Export and Finish
                // cannot be left backwards.
                this.ExportContactsWizard.BackEnabled = true;
            }
            else
            {
                this.ExportContactsWizard.BackEnabled = false;
            }

            // The export runs synchronously inside the page-switch handler, so the dialog does not
            // respond to input until ContactsHelper returns.
            if (e.NewIndex == (int)CurrentWizardPages.Export)
            {
                try
                {
                    // A new helper is created for each export run, so nothing is carried over
                    // between runs.
                    ContactsHelper contactHelper = new ContactsHelper();

                    // The bar's maximum is the item count captured when the folder was chosen, so
                    // ContactsHelper is expected to advance it once per exported item.
                    ExportprogressBar.Maximum = _exportDataCount;
                    // The helper gets the bar itself so it can update it while exporting.
                    contactHelper.ExportBar = ExportprogressBar;

                    // Folder identity, name and path come from the folder dialog, the target comes
                    // from the text box, and the checkbox decides encryption.
                    contactHelper.ExportToExcel(_exportFolderID, this._exportFolderName,
                        this._exportFolderPath, this.tbxExportFileName.Text, ckbCriptExport.Checked);

                    // Reached only when ExportToExcel returns without throwing.
                    MessageBox.Show(this, this._localizationManager.GetString("ExportContactsMessage3"), this._appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    // Two log entries are written: one with the folder ID and the message, then
                    // one with the full exception text and the inner exception, or empty if there
                    // is none.
                    SytaNor.Framework.Utility.Log.Write("Errore Esportazione " +  _exportFolderID, ex.Message);
                    SytaNor.Framework.Utility.Log.Write("Dettagli: " + ex.ToString(), ex.InnerException != null ? ex.InnerException.ToString() : string.Empty);
                    MessageBox.Show(this, this._localizationManager.GetString("ExportContactsMessage4"), this._appTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Success or failure, the wizard then jumps straight to FinishPage. Back stays
                // disabled there, so the export cannot be repeated from this dialog.
                ExportprogressBar.Visible = false;
                // When the Finish index reaches the handler above, it only disables Back, because
                // Finish is neither SelectFile nor Export.
                this.ExportContactsWizard.SelectedPage = this.FinishPage;
            }
        }

        private void btnChooseFileToExport_Click(object sender, EventArgs e)
        {
            // A single filter entry, so the dialog offers only .xls. Together with DefaultExt
            // "xls", a name typed without an extension gets .xls added.
            this.saveFileDialog1.Filter = "Microsoft Excel 97; 2000; XP; 2003|*.xls";
            // Clearing the file name each time means the dialog never starts from the previous
            // selection.
            this.saveFileDialog1.FileName = string.Empty;
            // The dialog's return value is ignored, because the chosen name reaches the form only
            // through the FileOk handler.
            this.saveFileDialog1.ShowDialog();
        }

        /// <summary>
        /// Wired to FileOk in InitializeComponent. Cancelling the dialog does not raise FileOk.
        /// </summary>
        private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The text box is filled only when the user confirms the dialog. Cancelling leaves the
            // earlier value in place.
            this.tbxExportFileName.Text = this.saveFileDialog1.FileName;
        }

        private void btnSelectExportFolder_Click(object sender, EventArgs e)
        {
            // A new dialog is created on each click and gets the same manager for its own texts.
            ChooseFolderToExport chooseExportFolder = new ChooseFolderToExport(_localizationManager);
            // The four fields and the label are replaced together, and only on OK. Cancelling
            // keeps the previous folder selection as it was.
            if (chooseExportFolder.ShowDialog() == DialogResult.OK)
            {
                this._exportFolderID = chooseExportFolder.ExportFolderID;
                this._exportFolderName = chooseExportFolder.ExportFolderName;
                this._exportFolderPath = chooseExportFolder.ExportFolderPath;
                this._exportDataCount = chooseExportFolder.ExportDataCount;
                // The label shows the folder's display name, while the path and ID stay hidden in
                // the fields.
                this.label1.Text = chooseExportFolder.ExportFolderName;
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Standard Form dispose pattern: the components container is disposed only on an explicit
        /// Dispose, and only when it exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
        #region Component Designer Area

        /// <summary>
        /// Page indexes come from the Pages.AddRange order below, not from the Controls.Add order,
        /// which differs. The switch handlers and the Load event are also wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.ExportContactsWizard = new CristiPotlog.Controls.Wizard();
            this.SelectFilePage = new CristiPotlog.Controls.WizardPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckbCriptExport = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelectExportFolder = new System.Windows.Forms.Button();
            this.lblFolder = new System.Windows.Forms.Label();
            this.btnChooseFileToExport = new System.Windows.Forms.Button();
            this.tbxExportFileName = new System.Windows.Forms.TextBox();
            this.lblSelectFileToExport = new System.Windows.Forms.Label();
            this.WelcomePage = new CristiPotlog.Controls.WizardPage();
            this.FinishPage = new CristiPotlog.Controls.WizardPage();
            this.ExportPage = new CristiPotlog.Controls.WizardPage();
            this.label2 = new System.Windows.Forms.Label();
            this.ExportprogressBar = new System.Windows.Forms.ProgressBar();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.ExportContactsWizard.SuspendLayout();
            this.SelectFilePage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.ExportPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // ExportContactsWizard
            // 
            this.ExportContactsWizard.AutoSize = true;
            this.ExportContactsWizard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ExportContactsWizard.Controls.Add(this.SelectFilePage);
            this.ExportContactsWizard.Controls.Add(this.WelcomePage);
            this.ExportContactsWizard.Controls.Add(this.FinishPage);
            this.ExportContactsWizard.Controls.Add(this.ExportPage);
            this.ExportContactsWizard.Location = new System.Drawing.Point(0, 0);
            this.ExportContactsWizard.Name = "ExportContactsWizard";
            this.ExportContactsWizard.Pages.AddRange(new CristiPotlog.Controls.WizardPage[] {
            this.WelcomePage,
            this.SelectFilePage,
            this.ExportPage,
            this.FinishPage});
            this.ExportContactsWizard.Size = new System.Drawing.Size(457, 448);
            this.ExportContactsWizard.TabIndex = 1;
            this.ExportContactsWizard.AfterSwitchPages += new CristiPotlog.Controls.Wizard.AfterSwitchPagesEventHandler(this.ExportContactsWizard_AfterSwitchPages);
            this.ExportContactsWizard.BeforeSwitchPages += new CristiPotlog.Controls.Wizard.BeforeSwitchPagesEventHandler(this.ExportContactsWizard_BeforeSwitchPages);
            // 
            // SelectFilePage
            // 
            this.SelectFilePage.Controls.Add(this.groupBox1);
            this.SelectFilePage.Controls.Add(this.btnChooseFileToExport);
            this.SelectFilePage.Controls.Add(this.tbxExportFileName);
            this.SelectFilePage.Controls.Add(this.lblSelectFileToExport);
            this.SelectFilePage.Location = new System.Drawing.Point(0, 0);
            this.SelectFilePage.Name = "SelectFilePage";
            this.SelectFilePage.Size = new System.Drawing.Size(457, 400);
            this.SelectFilePage.TabIndex = 17;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckbCriptExport);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnSelectExportFolder);
            this.groupBox1.Controls.Add(this.lblFolder);
            this.groupBox1.Location = new System.Drawing.Point(29, 227);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(398, 138);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // ckbCriptExport
            // 
            this.ckbCriptExport.AutoSize = true;
            this.ckbCriptExport.Location = new System.Drawing.Point(9, 92);
            this.ckbCriptExport.Name = "ckbCriptExport";
            this.ckbCriptExport.Size = new System.Drawing.Size(15, 14);
            this.ckbCriptExport.TabIndex = 7;
            this.ckbCriptExport.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(60, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(219, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Selezionare una cartella da esportare";
            // 
            // btnSelectExportFolder
            // 
            this.btnSelectExportFolder.Location = new System.Drawing.Point(9, 49);
            this.btnSelectExportFolder.Name = "btnSelectExportFolder";
            this.btnSelectExportFolder.Size = new System.Drawing.Size(75, 23);
            this.btnSelectExportFolder.TabIndex = 5;
            this.btnSelectExportFolder.UseVisualStyleBackColor = true;
            this.btnSelectExportFolder.Click += new System.EventHandler(this.btnSelectExportFolder_Click);
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(6, 22);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(0, 13);
            this.lblFolder.TabIndex = 4;
            // 
            // btnChooseFileToExport
            // 
            this.btnChooseFileToExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnChooseFileToExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnChooseFileToExport.Location = new System.Drawing.Point(288, 147);
            this.btnChooseFileToExport.Name = "btnChooseFileToExport";
            this.btnChooseFileToExport.Size = new System.Drawing.Size(139, 23);
            this.btnChooseFileToExport.TabIndex = 2;
            this.btnChooseFileToExport.UseVisualStyleBackColor = true;
            this.btnChooseFileToExport.Click += new System.EventHandler(this.btnChooseFileToExport_Click);
            // 
            // tbxExportFileName
            // 
            this.tbxExportFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxExportFileName.Location = new System.Drawing.Point(29, 121);
            this.tbxExportFileName.Name = "tbxExportFileName";
            this.tbxExportFileName.Size = new System.Drawing.Size(398, 20);
            this.tbxExportFileName.TabIndex = 1;
            // 
            // lblSelectFileToExport
            // 
            this.lblSelectFileToExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSelectFileToExport.Location = new System.Drawing.Point(26, 82);
            this.lblSelectFileToExport.Name = "lblSelectFileToExport";
            this.lblSelectFileToExport.Size = new System.Drawing.Size(401, 36);
            this.lblSelectFileToExport.TabIndex = 0;
            this.lblSelectFileToExport.Text = "[In Code]";
            // 
            // WelcomePage
            // 
            this.WelcomePage.Description = "[In code]";
            this.WelcomePage.Location = new System.Drawing.Point(0, 0);
            this.WelcomePage.Name = "WelcomePage";
            this.WelcomePage.Size = new System.Drawing.Size(457, 400);
            this.WelcomePage.Style = CristiPotlog.Controls.WizardPageStyle.Welcome;
            this.WelcomePage.TabIndex = 16;
            this.WelcomePage.Title = "[In code]";
            // 
            // FinishPage
            // 
            this.FinishPage.Description = "[in Code]";
            this.FinishPage.Location = new System.Drawing.Point(0, 0);
            this.FinishPage.Name = "FinishPage";
            this.FinishPage.Size = new System.Drawing.Size(457, 400);
            this.FinishPage.Style = CristiPotlog.Controls.WizardPageStyle.Finish;
            this.FinishPage.TabIndex = 19;
            this.FinishPage.Title = "[In code]";
            // 
            // ExportPage
            // 
            this.ExportPage.Controls.Add(this.label2);
            this.ExportPage.Controls.Add(this.ExportprogressBar);
            this.ExportPage.Location = new System.Drawing.Point(0, 0);
            this.ExportPage.Name = "ExportPage";
            this.ExportPage.Size = new System.Drawing.Size(428, 208);
            this.ExportPage.TabIndex = 20;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 184);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 9;
            // 
            // ExportprogressBar
            // 
            this.ExportprogressBar.Location = new System.Drawing.Point(32, 218);
            this.ExportprogressBar.Name = "ExportprogressBar";
            this.ExportprogressBar.Size = new System.Drawing.Size(398, 23);
            this.ExportprogressBar.TabIndex = 8;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // ExportToExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 448);
            this.Controls.Add(this.ExportContactsWizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ExportToExcel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ExportContacts_Load);
            this.ExportContactsWizard.ResumeLayout(false);
            this.SelectFilePage.ResumeLayout(false);
            this.SelectFilePage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ExportPage.ResumeLayout(false);
            this.ExportPage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion




    }
}
