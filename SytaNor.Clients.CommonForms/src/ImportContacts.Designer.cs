namespace SytaNor.Clients.CommonForms
{
	partial class ImportContacts
	{
		/// <summary>
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Liberare le risorse in uso.
		/// </summary>
		/// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Codice generato da Progettazione Windows Form

		private void InitializeComponent()
		{
			this.openContactsFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.ImportContactsWizard = new CristiPotlog.Controls.Wizard();
			this.WelcomePage = new CristiPotlog.Controls.WizardPage();
			this.SelectFilePage = new CristiPotlog.Controls.WizardPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ckbSkipHeaders = new System.Windows.Forms.CheckBox();
			this.lblSelectContacts = new System.Windows.Forms.Label();
			this.cmbContactsFolder = new System.Windows.Forms.ComboBox();
			this.btnImport = new System.Windows.Forms.Button();
			this.tbxContactsFileName = new System.Windows.Forms.TextBox();
			this.lblSelectFileToimport = new System.Windows.Forms.Label();
			this.FinishPage = new CristiPotlog.Controls.WizardPage();
			this.SelectFieldsPage = new CristiPotlog.Controls.WizardPage();
			this.lblUnionField = new System.Windows.Forms.Label();
			this.prgBarImport = new System.Windows.Forms.ProgressBar();
			this.ContactsGridView = new System.Windows.Forms.DataGridView();
			this.ImportContactsWizard.SuspendLayout();
			this.SelectFilePage.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SelectFieldsPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ContactsGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// openContactsFileDialog
			// 
			this.openContactsFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openContactsFileDialog_FileOk);
			// 
			// ImportContactsWizard
			// 
			this.ImportContactsWizard.AutoSize = true;
			this.ImportContactsWizard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ImportContactsWizard.Controls.Add(this.SelectFilePage);
			this.ImportContactsWizard.Controls.Add(this.SelectFieldsPage);
			this.ImportContactsWizard.Controls.Add(this.FinishPage);
			this.ImportContactsWizard.Controls.Add(this.WelcomePage);
			this.ImportContactsWizard.Location = new System.Drawing.Point(0, 0);
			this.ImportContactsWizard.Name = "ImportContactsWizard";
			this.ImportContactsWizard.Pages.AddRange(new CristiPotlog.Controls.WizardPage[] {
			this.WelcomePage,
			this.SelectFilePage,
			this.SelectFieldsPage,
			this.FinishPage});
			this.ImportContactsWizard.Size = new System.Drawing.Size(457, 448);
			this.ImportContactsWizard.TabIndex = 1;
			this.ImportContactsWizard.AfterSwitchPages += new CristiPotlog.Controls.Wizard.AfterSwitchPagesEventHandler(this.ImportContactsWizard_AfterSwitchPages);
			this.ImportContactsWizard.BeforeSwitchPages += new CristiPotlog.Controls.Wizard.BeforeSwitchPagesEventHandler(this.ImportContactsWizard_BeforeSwitchPages);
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
			// SelectFilePage
			// 
			this.SelectFilePage.Controls.Add(this.groupBox1);
			this.SelectFilePage.Controls.Add(this.btnImport);
			this.SelectFilePage.Controls.Add(this.tbxContactsFileName);
			this.SelectFilePage.Controls.Add(this.lblSelectFileToimport);
			this.SelectFilePage.Location = new System.Drawing.Point(0, 0);
			this.SelectFilePage.Name = "SelectFilePage";
			this.SelectFilePage.Size = new System.Drawing.Size(457, 400);
			this.SelectFilePage.TabIndex = 17;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ckbSkipHeaders);
			this.groupBox1.Controls.Add(this.lblSelectContacts);
			this.groupBox1.Controls.Add(this.cmbContactsFolder);
			this.groupBox1.Location = new System.Drawing.Point(29, 216);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(398, 145);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Opzioni";
			// 
			// ckbSkipHeaders
			// 
			this.ckbSkipHeaders.AutoSize = true;
			this.ckbSkipHeaders.Location = new System.Drawing.Point(9, 106);
			this.ckbSkipHeaders.Name = "ckbSkipHeaders";
			this.ckbSkipHeaders.Size = new System.Drawing.Size(15, 14);
			this.ckbSkipHeaders.TabIndex = 3;
			this.ckbSkipHeaders.UseVisualStyleBackColor = true;
			// 
			// lblSelectContacts
			// 
			this.lblSelectContacts.AutoSize = true;
			this.lblSelectContacts.Location = new System.Drawing.Point(6, 29);
			this.lblSelectContacts.Name = "lblSelectContacts";
			this.lblSelectContacts.Size = new System.Drawing.Size(0, 13);
			this.lblSelectContacts.TabIndex = 4;
			// 
			// cmbContactsFolder
			// 
			this.cmbContactsFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbContactsFolder.FormattingEnabled = true;
			this.cmbContactsFolder.Location = new System.Drawing.Point(9, 61);
			this.cmbContactsFolder.Name = "cmbContactsFolder";
			this.cmbContactsFolder.Size = new System.Drawing.Size(383, 21);
			this.cmbContactsFolder.TabIndex = 5;
			// 
			// btnImport
			// 
			this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.btnImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnImport.Location = new System.Drawing.Point(352, 147);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(75, 23);
			this.btnImport.TabIndex = 2;
			this.btnImport.Text = "Apri..";
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// tbxContactsFileName
			// 
			this.tbxContactsFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tbxContactsFileName.Location = new System.Drawing.Point(29, 121);
			this.tbxContactsFileName.Name = "tbxContactsFileName";
			this.tbxContactsFileName.Size = new System.Drawing.Size(398, 20);
			this.tbxContactsFileName.TabIndex = 1;
			// 
			// lblSelectFileToimport
			// 
			this.lblSelectFileToimport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblSelectFileToimport.Location = new System.Drawing.Point(26, 82);
			this.lblSelectFileToimport.Name = "lblSelectFileToimport";
			this.lblSelectFileToimport.Size = new System.Drawing.Size(401, 36);
			this.lblSelectFileToimport.TabIndex = 0;
			this.lblSelectFileToimport.Text = "[In Code]";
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
			// SelectFieldsPage
			// 
			this.SelectFieldsPage.Controls.Add(this.lblUnionField);
			this.SelectFieldsPage.Controls.Add(this.prgBarImport);
			this.SelectFieldsPage.Controls.Add(this.ContactsGridView);
			this.SelectFieldsPage.Location = new System.Drawing.Point(0, 0);
			this.SelectFieldsPage.Name = "SelectFieldsPage";
			this.SelectFieldsPage.Size = new System.Drawing.Size(457, 400);
			this.SelectFieldsPage.TabIndex = 18;
			// 
			// lblUnionField
			// 
			this.lblUnionField.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblUnionField.Location = new System.Drawing.Point(26, 82);
			this.lblUnionField.Name = "lblUnionField";
			this.lblUnionField.Size = new System.Drawing.Size(407, 36);
			this.lblUnionField.TabIndex = 3;
			this.lblUnionField.Text = "[In Code]";
			// 
			// prgBarImport
			// 
			this.prgBarImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.prgBarImport.Location = new System.Drawing.Point(29, 360);
			this.prgBarImport.Name = "prgBarImport";
			this.prgBarImport.Size = new System.Drawing.Size(404, 23);
			this.prgBarImport.TabIndex = 2;
			// 
			// ContactsGridView
			// 
			this.ContactsGridView.AllowUserToAddRows = false;
			this.ContactsGridView.AllowUserToDeleteRows = false;
			this.ContactsGridView.AllowUserToResizeColumns = false;
			this.ContactsGridView.AllowUserToResizeRows = false;
			this.ContactsGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ContactsGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.ContactsGridView.BackgroundColor = System.Drawing.SystemColors.Control;
			this.ContactsGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ContactsGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.ContactsGridView.Location = new System.Drawing.Point(29, 133);
			this.ContactsGridView.MultiSelect = false;
			this.ContactsGridView.Name = "ContactsGridView";
			this.ContactsGridView.RowHeadersVisible = false;
			this.ContactsGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.ContactsGridView.Size = new System.Drawing.Size(404, 221);
			this.ContactsGridView.TabIndex = 1;
			this.ContactsGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ContactsGridView_CellValueChanged);
			// 
			// ImportContacts
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(457, 448);
			this.Controls.Add(this.ImportContactsWizard);
			this.Name = "ImportContacts";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Importazione contatti da Microsoft Excel";
			this.Load += new System.EventHandler(this.ImportContacts_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportContacts_FormClosing);
			this.ImportContactsWizard.ResumeLayout(false);
			this.SelectFilePage.ResumeLayout(false);
			this.SelectFilePage.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.SelectFieldsPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ContactsGridView)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private CristiPotlog.Controls.Wizard ImportContactsWizard;
		private CristiPotlog.Controls.WizardPage SelectFilePage;
		private CristiPotlog.Controls.WizardPage WelcomePage;
		private CristiPotlog.Controls.WizardPage SelectFieldsPage;
		private CristiPotlog.Controls.WizardPage FinishPage;
		private System.Windows.Forms.Label lblSelectFileToimport;
		private System.Windows.Forms.OpenFileDialog openContactsFileDialog;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.TextBox tbxContactsFileName;
		private System.Windows.Forms.DataGridView ContactsGridView;
		private System.Windows.Forms.ProgressBar prgBarImport;
		private System.Windows.Forms.Label lblUnionField;
		private System.Windows.Forms.CheckBox ckbSkipHeaders;
		private System.Windows.Forms.Label lblSelectContacts;
		private System.Windows.Forms.ComboBox cmbContactsFolder;
		private System.Windows.Forms.GroupBox groupBox1;
	}
}
