namespace SytaNor.Clients.CommonForms
{
    partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnDiscard = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabAccount = new System.Windows.Forms.TabPage();
            this.lblUsername = new System.Windows.Forms.Label();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.cbAutoUpdate = new System.Windows.Forms.CheckBox();
            this.tabMessages = new System.Windows.Forms.TabPage();
            this.lblSmsFrom = new System.Windows.Forms.Label();
            this.tbSmsFrom = new System.Windows.Forms.TextBox();
            this.lblSmsType = new System.Windows.Forms.Label();
            this.cbSmsType = new System.Windows.Forms.ComboBox();
            this.lblFaxFirstName = new System.Windows.Forms.Label();
            this.tbFaxFirstName = new System.Windows.Forms.TextBox();
            this.lblFaxLastName = new System.Windows.Forms.Label();
            this.tbFaxLastName = new System.Windows.Forms.TextBox();
            this.lblFaxCompany = new System.Windows.Forms.Label();
            this.tbFaxCompany = new System.Windows.Forms.TextBox();
            this.lblFaxNumber = new System.Windows.Forms.Label();
            this.tbFaxNumber = new System.Windows.Forms.TextBox();
            this.tabLetter = new System.Windows.Forms.TabPage();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.tbFirstName = new System.Windows.Forms.TextBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.tbLastName = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.tbCompany = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.lblHouseNumber = new System.Windows.Forms.Label();
            this.tbHouseNumber = new System.Windows.Forms.TextBox();
            this.lblZip = new System.Windows.Forms.Label();
            this.tbZip = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.tbCity = new System.Windows.Forms.TextBox();
            this.lblProv = new System.Windows.Forms.Label();
            this.tbProv = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.tbState = new System.Windows.Forms.TextBox();
            this.lblStampType = new System.Windows.Forms.Label();
            this.cbStampType = new System.Windows.Forms.ComboBox();
            this.cbFrontAndBackPrint = new System.Windows.Forms.CheckBox();
            this.cbColorPrint = new System.Windows.Forms.CheckBox();
            this.tabContacts = new System.Windows.Forms.TabPage();
            this.lblContactsFolder = new System.Windows.Forms.Label();
            this.tbContactsFolder = new System.Windows.Forms.TextBox();
            this.btnPickFolder = new System.Windows.Forms.Button();
            this.tabLanguage = new System.Windows.Forms.TabPage();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.rbItalian = new System.Windows.Forms.RadioButton();
            this.rbEnglish = new System.Windows.Forms.RadioButton();
            this.rbFrench = new System.Windows.Forms.RadioButton();
            this.rbSpanish = new System.Windows.Forms.RadioButton();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabAccount.SuspendLayout();
            this.tabMessages.SuspendLayout();
            this.tabLetter.SuspendLayout();
            this.tabContacts.SuspendLayout();
            this.tabLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSave,
            this.btnDiscard});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(444, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(40, 22);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDiscard
            // 
            this.btnDiscard.Name = "btnDiscard";
            this.btnDiscard.Size = new System.Drawing.Size(50, 22);
            this.btnDiscard.Click += new System.EventHandler(this.btnDiscard_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabAccount);
            this.tabControl1.Controls.Add(this.tabMessages);
            this.tabControl1.Controls.Add(this.tabLetter);
            this.tabControl1.Controls.Add(this.tabContacts);
            this.tabControl1.Controls.Add(this.tabLanguage);
            this.tabControl1.Location = new System.Drawing.Point(2, 28);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(440, 396);
            this.tabControl1.TabIndex = 0;
            // 
            // tabAccount
            // 
            this.tabAccount.Controls.Add(this.lblUsername);
            this.tabAccount.Controls.Add(this.tbUsername);
            this.tabAccount.Controls.Add(this.lblPassword);
            this.tabAccount.Controls.Add(this.tbPassword);
            this.tabAccount.Controls.Add(this.cbAutoUpdate);
            this.tabAccount.Location = new System.Drawing.Point(4, 22);
            this.tabAccount.Name = "tabAccount";
            this.tabAccount.Size = new System.Drawing.Size(432, 370);
            this.tabAccount.TabIndex = 0;
            // 
            // lblUsername
            // 
            this.lblUsername.Location = new System.Drawing.Point(8, 17);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(130, 20);
            // 
            // tbUsername
            // 
            this.tbUsername.Location = new System.Drawing.Point(145, 14);
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new System.Drawing.Size(260, 20);
            this.tbUsername.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(8, 45);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(130, 20);
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(145, 42);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(260, 20);
            this.tbPassword.TabIndex = 2;
            // 
            // cbAutoUpdate
            // 
            this.cbAutoUpdate.AutoSize = true;
            this.cbAutoUpdate.Location = new System.Drawing.Point(145, 70);
            this.cbAutoUpdate.Name = "cbAutoUpdate";
            this.cbAutoUpdate.TabIndex = 3;
            // 
            // tabMessages
            // 
            this.tabMessages.Controls.Add(this.lblSmsFrom);
            this.tabMessages.Controls.Add(this.tbSmsFrom);
            this.tabMessages.Controls.Add(this.lblSmsType);
            this.tabMessages.Controls.Add(this.cbSmsType);
            this.tabMessages.Controls.Add(this.lblFaxFirstName);
            this.tabMessages.Controls.Add(this.tbFaxFirstName);
            this.tabMessages.Controls.Add(this.lblFaxLastName);
            this.tabMessages.Controls.Add(this.tbFaxLastName);
            this.tabMessages.Controls.Add(this.lblFaxCompany);
            this.tabMessages.Controls.Add(this.tbFaxCompany);
            this.tabMessages.Controls.Add(this.lblFaxNumber);
            this.tabMessages.Controls.Add(this.tbFaxNumber);
            this.tabMessages.Location = new System.Drawing.Point(4, 22);
            this.tabMessages.Name = "tabMessages";
            this.tabMessages.Size = new System.Drawing.Size(432, 370);
            this.tabMessages.TabIndex = 1;
            // 
            // lblSmsFrom
            // 
            this.lblSmsFrom.Location = new System.Drawing.Point(8, 17);
            this.lblSmsFrom.Name = "lblSmsFrom";
            this.lblSmsFrom.Size = new System.Drawing.Size(130, 20);
            // 
            // tbSmsFrom
            // 
            this.tbSmsFrom.Location = new System.Drawing.Point(145, 14);
            this.tbSmsFrom.Name = "tbSmsFrom";
            this.tbSmsFrom.Size = new System.Drawing.Size(260, 20);
            this.tbSmsFrom.TabIndex = 1;
            // 
            // lblSmsType
            // 
            this.lblSmsType.Location = new System.Drawing.Point(8, 45);
            this.lblSmsType.Name = "lblSmsType";
            this.lblSmsType.Size = new System.Drawing.Size(130, 20);
            // 
            // cbSmsType
            // 
            this.cbSmsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSmsType.Location = new System.Drawing.Point(145, 42);
            this.cbSmsType.Name = "cbSmsType";
            this.cbSmsType.Size = new System.Drawing.Size(200, 21);
            this.cbSmsType.TabIndex = 2;
            // 
            // lblFaxFirstName
            // 
            this.lblFaxFirstName.Location = new System.Drawing.Point(8, 73);
            this.lblFaxFirstName.Name = "lblFaxFirstName";
            this.lblFaxFirstName.Size = new System.Drawing.Size(130, 20);
            // 
            // tbFaxFirstName
            // 
            this.tbFaxFirstName.Location = new System.Drawing.Point(145, 70);
            this.tbFaxFirstName.Name = "tbFaxFirstName";
            this.tbFaxFirstName.Size = new System.Drawing.Size(260, 20);
            this.tbFaxFirstName.TabIndex = 3;
            // 
            // lblFaxLastName
            // 
            this.lblFaxLastName.Location = new System.Drawing.Point(8, 101);
            this.lblFaxLastName.Name = "lblFaxLastName";
            this.lblFaxLastName.Size = new System.Drawing.Size(130, 20);
            // 
            // tbFaxLastName
            // 
            this.tbFaxLastName.Location = new System.Drawing.Point(145, 98);
            this.tbFaxLastName.Name = "tbFaxLastName";
            this.tbFaxLastName.Size = new System.Drawing.Size(260, 20);
            this.tbFaxLastName.TabIndex = 4;
            // 
            // lblFaxCompany
            // 
            this.lblFaxCompany.Location = new System.Drawing.Point(8, 129);
            this.lblFaxCompany.Name = "lblFaxCompany";
            this.lblFaxCompany.Size = new System.Drawing.Size(130, 20);
            // 
            // tbFaxCompany
            // 
            this.tbFaxCompany.Location = new System.Drawing.Point(145, 126);
            this.tbFaxCompany.Name = "tbFaxCompany";
            this.tbFaxCompany.Size = new System.Drawing.Size(260, 20);
            this.tbFaxCompany.TabIndex = 5;
            // 
            // lblFaxNumber
            // 
            this.lblFaxNumber.Location = new System.Drawing.Point(8, 157);
            this.lblFaxNumber.Name = "lblFaxNumber";
            this.lblFaxNumber.Size = new System.Drawing.Size(130, 20);
            // 
            // tbFaxNumber
            // 
            this.tbFaxNumber.Location = new System.Drawing.Point(145, 154);
            this.tbFaxNumber.Name = "tbFaxNumber";
            this.tbFaxNumber.Size = new System.Drawing.Size(260, 20);
            this.tbFaxNumber.TabIndex = 6;
            // 
            // tabLetter
            // 
            this.tabLetter.Controls.Add(this.lblFirstName);
            this.tabLetter.Controls.Add(this.tbFirstName);
            this.tabLetter.Controls.Add(this.lblLastName);
            this.tabLetter.Controls.Add(this.tbLastName);
            this.tabLetter.Controls.Add(this.lblCompany);
            this.tabLetter.Controls.Add(this.tbCompany);
            this.tabLetter.Controls.Add(this.lblAddress);
            this.tabLetter.Controls.Add(this.tbAddress);
            this.tabLetter.Controls.Add(this.lblHouseNumber);
            this.tabLetter.Controls.Add(this.tbHouseNumber);
            this.tabLetter.Controls.Add(this.lblZip);
            this.tabLetter.Controls.Add(this.tbZip);
            this.tabLetter.Controls.Add(this.lblCity);
            this.tabLetter.Controls.Add(this.tbCity);
            this.tabLetter.Controls.Add(this.lblProv);
            this.tabLetter.Controls.Add(this.tbProv);
            this.tabLetter.Controls.Add(this.lblState);
            this.tabLetter.Controls.Add(this.tbState);
            this.tabLetter.Controls.Add(this.lblStampType);
            this.tabLetter.Controls.Add(this.cbStampType);
            this.tabLetter.Controls.Add(this.cbFrontAndBackPrint);
            this.tabLetter.Controls.Add(this.cbColorPrint);
            this.tabLetter.Location = new System.Drawing.Point(4, 22);
            this.tabLetter.Name = "tabLetter";
            this.tabLetter.Size = new System.Drawing.Size(432, 370);
            this.tabLetter.TabIndex = 2;
            // 
            // lblFirstName
            // 
            this.lblFirstName.Location = new System.Drawing.Point(8, 17);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(130, 20);
            // 
            // tbFirstName
            // 
            this.tbFirstName.Location = new System.Drawing.Point(145, 14);
            this.tbFirstName.Name = "tbFirstName";
            this.tbFirstName.Size = new System.Drawing.Size(260, 20);
            this.tbFirstName.TabIndex = 1;
            // 
            // lblLastName
            // 
            this.lblLastName.Location = new System.Drawing.Point(8, 45);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(130, 20);
            // 
            // tbLastName
            // 
            this.tbLastName.Location = new System.Drawing.Point(145, 42);
            this.tbLastName.Name = "tbLastName";
            this.tbLastName.Size = new System.Drawing.Size(260, 20);
            this.tbLastName.TabIndex = 2;
            // 
            // lblCompany
            // 
            this.lblCompany.Location = new System.Drawing.Point(8, 73);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(130, 20);
            // 
            // tbCompany
            // 
            this.tbCompany.Location = new System.Drawing.Point(145, 70);
            this.tbCompany.Name = "tbCompany";
            this.tbCompany.Size = new System.Drawing.Size(260, 20);
            this.tbCompany.TabIndex = 3;
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(8, 101);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(130, 20);
            // 
            // tbAddress
            // 
            this.tbAddress.Location = new System.Drawing.Point(145, 98);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(260, 20);
            this.tbAddress.TabIndex = 4;
            // 
            // lblHouseNumber
            // 
            this.lblHouseNumber.Location = new System.Drawing.Point(8, 129);
            this.lblHouseNumber.Name = "lblHouseNumber";
            this.lblHouseNumber.Size = new System.Drawing.Size(130, 20);
            // 
            // tbHouseNumber
            // 
            this.tbHouseNumber.Location = new System.Drawing.Point(145, 126);
            this.tbHouseNumber.Name = "tbHouseNumber";
            this.tbHouseNumber.Size = new System.Drawing.Size(260, 20);
            this.tbHouseNumber.TabIndex = 5;
            // 
            // lblZip
            // 
            this.lblZip.Location = new System.Drawing.Point(8, 157);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(130, 20);
            // 
            // tbZip
            // 
            this.tbZip.Location = new System.Drawing.Point(145, 154);
            this.tbZip.Name = "tbZip";
            this.tbZip.Size = new System.Drawing.Size(260, 20);
            this.tbZip.TabIndex = 6;
            // 
            // lblCity
            // 
            this.lblCity.Location = new System.Drawing.Point(8, 185);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(130, 20);
            // 
            // tbCity
            // 
            this.tbCity.Location = new System.Drawing.Point(145, 182);
            this.tbCity.Name = "tbCity";
            this.tbCity.Size = new System.Drawing.Size(260, 20);
            this.tbCity.TabIndex = 7;
            // 
            // lblProv
            // 
            this.lblProv.Location = new System.Drawing.Point(8, 213);
            this.lblProv.Name = "lblProv";
            this.lblProv.Size = new System.Drawing.Size(130, 20);
            // 
            // tbProv
            // 
            this.tbProv.Location = new System.Drawing.Point(145, 210);
            this.tbProv.Name = "tbProv";
            this.tbProv.Size = new System.Drawing.Size(260, 20);
            this.tbProv.TabIndex = 8;
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(8, 241);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(130, 20);
            // 
            // tbState
            // 
            this.tbState.Location = new System.Drawing.Point(145, 238);
            this.tbState.Name = "tbState";
            this.tbState.Size = new System.Drawing.Size(260, 20);
            this.tbState.TabIndex = 9;
            // 
            // lblStampType
            // 
            this.lblStampType.Location = new System.Drawing.Point(8, 269);
            this.lblStampType.Name = "lblStampType";
            this.lblStampType.Size = new System.Drawing.Size(130, 20);
            // 
            // cbStampType
            // 
            this.cbStampType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStampType.Location = new System.Drawing.Point(145, 266);
            this.cbStampType.Name = "cbStampType";
            this.cbStampType.Size = new System.Drawing.Size(200, 21);
            this.cbStampType.TabIndex = 10;
            // 
            // cbFrontAndBackPrint
            // 
            this.cbFrontAndBackPrint.AutoSize = true;
            this.cbFrontAndBackPrint.Location = new System.Drawing.Point(145, 294);
            this.cbFrontAndBackPrint.Name = "cbFrontAndBackPrint";
            this.cbFrontAndBackPrint.TabIndex = 11;
            // 
            // cbColorPrint
            // 
            this.cbColorPrint.AutoSize = true;
            this.cbColorPrint.Location = new System.Drawing.Point(145, 322);
            this.cbColorPrint.Name = "cbColorPrint";
            this.cbColorPrint.TabIndex = 12;
            // 
            // tabContacts
            // 
            this.tabContacts.Controls.Add(this.lblContactsFolder);
            this.tabContacts.Controls.Add(this.tbContactsFolder);
            this.tabContacts.Controls.Add(this.btnPickFolder);
            this.tabContacts.Location = new System.Drawing.Point(4, 22);
            this.tabContacts.Name = "tabContacts";
            this.tabContacts.Size = new System.Drawing.Size(432, 370);
            this.tabContacts.TabIndex = 3;
            // 
            // lblContactsFolder
            // 
            this.lblContactsFolder.Location = new System.Drawing.Point(8, 17);
            this.lblContactsFolder.Name = "lblContactsFolder";
            this.lblContactsFolder.Size = new System.Drawing.Size(130, 20);
            // 
            // tbContactsFolder
            // 
            this.tbContactsFolder.Location = new System.Drawing.Point(145, 14);
            this.tbContactsFolder.Name = "tbContactsFolder";
            this.tbContactsFolder.ReadOnly = true;
            this.tbContactsFolder.Size = new System.Drawing.Size(260, 20);
            this.tbContactsFolder.TabIndex = 1;
            // 
            // btnPickFolder
            // 
            this.btnPickFolder.Location = new System.Drawing.Point(145, 42);
            this.btnPickFolder.Name = "btnPickFolder";
            this.btnPickFolder.Size = new System.Drawing.Size(120, 23);
            this.btnPickFolder.TabIndex = 2;
            this.btnPickFolder.Click += new System.EventHandler(this.btnPickFolder_Click);
            // 
            // tabLanguage
            // 
            this.tabLanguage.Controls.Add(this.lblLanguage);
            this.tabLanguage.Controls.Add(this.rbItalian);
            this.tabLanguage.Controls.Add(this.rbEnglish);
            this.tabLanguage.Controls.Add(this.rbFrench);
            this.tabLanguage.Controls.Add(this.rbSpanish);
            this.tabLanguage.Location = new System.Drawing.Point(4, 22);
            this.tabLanguage.Name = "tabLanguage";
            this.tabLanguage.Size = new System.Drawing.Size(432, 370);
            this.tabLanguage.TabIndex = 4;
            // 
            // lblLanguage
            // 
            this.lblLanguage.Location = new System.Drawing.Point(8, 17);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(400, 20);
            // 
            // rbItalian
            // 
            this.rbItalian.AutoSize = true;
            this.rbItalian.Location = new System.Drawing.Point(145, 42);
            this.rbItalian.Name = "rbItalian";
            this.rbItalian.TabIndex = 2;
            // 
            // rbEnglish
            // 
            this.rbEnglish.AutoSize = true;
            this.rbEnglish.Location = new System.Drawing.Point(145, 70);
            this.rbEnglish.Name = "rbEnglish";
            this.rbEnglish.TabIndex = 3;
            // 
            // rbFrench
            // 
            this.rbFrench.AutoSize = true;
            this.rbFrench.Location = new System.Drawing.Point(145, 98);
            this.rbFrench.Name = "rbFrench";
            this.rbFrench.TabIndex = 4;
            // 
            // rbSpanish
            // 
            this.rbSpanish.AutoSize = true;
            this.rbSpanish.Location = new System.Drawing.Point(145, 126);
            this.rbSpanish.Name = "rbSpanish";
            this.rbSpanish.TabIndex = 5;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 426);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabAccount.ResumeLayout(false);
            this.tabAccount.PerformLayout();
            this.tabMessages.ResumeLayout(false);
            this.tabMessages.PerformLayout();
            this.tabLetter.ResumeLayout(false);
            this.tabLetter.PerformLayout();
            this.tabContacts.ResumeLayout(false);
            this.tabContacts.PerformLayout();
            this.tabLanguage.ResumeLayout(false);
            this.tabLanguage.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnDiscard;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabAccount;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.TextBox tbUsername;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.CheckBox cbAutoUpdate;
        private System.Windows.Forms.TabPage tabMessages;
        private System.Windows.Forms.Label lblSmsFrom;
        private System.Windows.Forms.TextBox tbSmsFrom;
        private System.Windows.Forms.Label lblSmsType;
        private System.Windows.Forms.ComboBox cbSmsType;
        private System.Windows.Forms.Label lblFaxFirstName;
        private System.Windows.Forms.TextBox tbFaxFirstName;
        private System.Windows.Forms.Label lblFaxLastName;
        private System.Windows.Forms.TextBox tbFaxLastName;
        private System.Windows.Forms.Label lblFaxCompany;
        private System.Windows.Forms.TextBox tbFaxCompany;
        private System.Windows.Forms.Label lblFaxNumber;
        private System.Windows.Forms.TextBox tbFaxNumber;
        private System.Windows.Forms.TabPage tabLetter;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.TextBox tbFirstName;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.TextBox tbLastName;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.TextBox tbCompany;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.Label lblHouseNumber;
        private System.Windows.Forms.TextBox tbHouseNumber;
        private System.Windows.Forms.Label lblZip;
        private System.Windows.Forms.TextBox tbZip;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.TextBox tbCity;
        private System.Windows.Forms.Label lblProv;
        private System.Windows.Forms.TextBox tbProv;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.TextBox tbState;
        private System.Windows.Forms.Label lblStampType;
        private System.Windows.Forms.ComboBox cbStampType;
        private System.Windows.Forms.CheckBox cbFrontAndBackPrint;
        private System.Windows.Forms.CheckBox cbColorPrint;
        private System.Windows.Forms.TabPage tabContacts;
        private System.Windows.Forms.Label lblContactsFolder;
        private System.Windows.Forms.TextBox tbContactsFolder;
        private System.Windows.Forms.Button btnPickFolder;
        private System.Windows.Forms.TabPage tabLanguage;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.RadioButton rbItalian;
        private System.Windows.Forms.RadioButton rbEnglish;
        private System.Windows.Forms.RadioButton rbFrench;
        private System.Windows.Forms.RadioButton rbSpanish;
    }
}
