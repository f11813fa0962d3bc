namespace SytaNor.Clients.CommonForms
{
    partial class LetterForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSend = new System.Windows.Forms.ToolStripButton();
            this.btnEnqueue = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.slCounter = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripLetterProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabLetter = new System.Windows.Forms.TabPage();
            this.tabSender = new System.Windows.Forms.TabPage();
            this.tabOptions = new System.Windows.Forms.TabPage();
            this.btnDeliveryDate = new System.Windows.Forms.Button();
            this.btnDeliveryTime = new System.Windows.Forms.Button();
            this.datepicker = new System.Windows.Forms.DateTimePicker();
            this.timepicker = new System.Windows.Forms.DateTimePicker();
            this.lblFirstPageText = new System.Windows.Forms.Label();
            this.tbFirstPageText = new System.Windows.Forms.TextBox();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.tbFirstName = new System.Windows.Forms.TextBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.tbLastName = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.tbCompany = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.tbAddress = new System.Windows.Forms.TextBox();
            this.lblZip = new System.Windows.Forms.Label();
            this.tbZip = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.tbCity = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.tbState = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.tbCountry = new System.Windows.Forms.TextBox();
            this.lblStampType = new System.Windows.Forms.Label();
            this.cbStampType = new System.Windows.Forms.ComboBox();
            this.cbFrontAndBackPrint = new System.Windows.Forms.CheckBox();
            this.cbColorPrint = new System.Windows.Forms.CheckBox();
            this.LetterBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabLetter.SuspendLayout();
            this.tabSender.SuspendLayout();
            this.tabOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSend,
            this.btnEnqueue,
            this.btnCancel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(683, 25);
            this.toolStrip1.TabIndex = 9;
            // 
            // btnSend
            // 
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(36, 22);
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnEnqueue
            // 
            this.btnEnqueue.Name = "btnEnqueue";
            this.btnEnqueue.Size = new System.Drawing.Size(51, 22);
            this.btnEnqueue.Click += new System.EventHandler(this.btnEnqueue_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(52, 22);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slCounter,
            this.toolStripLetterProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 458);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(683, 22);
            this.statusStrip1.TabIndex = 5;
            // 
            // slCounter
            // 
            this.slCounter.Name = "slCounter";
            this.slCounter.Size = new System.Drawing.Size(19, 17);
            this.slCounter.Text = "    ";
            // 
            // toolStripLetterProgressBar
            // 
            this.toolStripLetterProgressBar.Name = "toolStripLetterProgressBar";
            this.toolStripLetterProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabLetter);
            this.tabControl1.Controls.Add(this.tabSender);
            this.tabControl1.Controls.Add(this.tabOptions);
            this.tabControl1.Location = new System.Drawing.Point(4, 28);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(675, 426);
            this.tabControl1.TabIndex = 0;
            // 
            // tabLetter
            // 
            this.tabLetter.Controls.Add(this.sRecipients1);
            this.tabLetter.Controls.Add(this.btnDeliveryDate);
            this.tabLetter.Controls.Add(this.datepicker);
            this.tabLetter.Controls.Add(this.btnDeliveryTime);
            this.tabLetter.Controls.Add(this.timepicker);
            this.tabLetter.Controls.Add(this.fileAttachmentsList1);
            this.tabLetter.Controls.Add(this.lblFirstPageText);
            this.tabLetter.Controls.Add(this.tbFirstPageText);
            this.tabLetter.Location = new System.Drawing.Point(4, 22);
            this.tabLetter.Name = "tabLetter";
            this.tabLetter.Size = new System.Drawing.Size(667, 400);
            this.tabLetter.TabIndex = 0;
            // 
            // sRecipients1
            // 
            this.sRecipients1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sRecipients1.BackColor = System.Drawing.Color.Transparent;
            this.sRecipients1.Location = new System.Drawing.Point(4, 6);
            this.sRecipients1.Name = "sRecipients1";
            this.sRecipients1.OutlookApplication = null;
            this.sRecipients1.RecipientMessageType = SytaNor.Framework.EntitiesAndCollections.Entities.MessageType.Letter;
            this.sRecipients1.Size = new System.Drawing.Size(656, 104);
            this.sRecipients1.TabIndex = 1;
            // 
            // btnDeliveryDate
            // 
            this.btnDeliveryDate.CausesValidation = false;
            this.btnDeliveryDate.FlatAppearance.BorderSize = 0;
            this.btnDeliveryDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeliveryDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryDate.Location = new System.Drawing.Point(4, 116);
            this.btnDeliveryDate.Name = "btnDeliveryDate";
            this.btnDeliveryDate.Size = new System.Drawing.Size(121, 23);
            this.btnDeliveryDate.TabStop = false;
            this.btnDeliveryDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryDate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // datepicker
            // 
            this.datepicker.Location = new System.Drawing.Point(152, 117);
            this.datepicker.Name = "datepicker";
            this.datepicker.Size = new System.Drawing.Size(215, 20);
            this.datepicker.TabIndex = 2;
            // 
            // btnDeliveryTime
            // 
            this.btnDeliveryTime.CausesValidation = false;
            this.btnDeliveryTime.FlatAppearance.BorderSize = 0;
            this.btnDeliveryTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeliveryTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryTime.Location = new System.Drawing.Point(420, 116);
            this.btnDeliveryTime.Name = "btnDeliveryTime";
            this.btnDeliveryTime.Size = new System.Drawing.Size(105, 23);
            this.btnDeliveryTime.TabStop = false;
            this.btnDeliveryTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryTime.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // timepicker
            // 
            this.timepicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timepicker.Location = new System.Drawing.Point(540, 117);
            this.timepicker.Name = "timepicker";
            this.timepicker.ShowUpDown = true;
            this.timepicker.Size = new System.Drawing.Size(115, 20);
            this.timepicker.TabIndex = 3;
            // 
            // fileAttachmentsList1
            // 
            this.fileAttachmentsList1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileAttachmentsList1.AttachmentDiaolgType = SytaNor.Clients.ExtendedControls.FileAttachmentsList.DialogType.Open;
            this.fileAttachmentsList1.Location = new System.Drawing.Point(4, 146);
            this.fileAttachmentsList1.Name = "fileAttachmentsList1";
            this.fileAttachmentsList1.Size = new System.Drawing.Size(656, 100);
            this.fileAttachmentsList1.TabIndex = 4;
            // 
            // lblFirstPageText
            // 
            this.lblFirstPageText.Location = new System.Drawing.Point(4, 254);
            this.lblFirstPageText.Name = "lblFirstPageText";
            this.lblFirstPageText.Size = new System.Drawing.Size(400, 18);
            // 
            // tbFirstPageText
            // 
            this.tbFirstPageText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFirstPageText.Location = new System.Drawing.Point(4, 274);
            this.tbFirstPageText.Multiline = true;
            this.tbFirstPageText.Name = "tbFirstPageText";
            this.tbFirstPageText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbFirstPageText.Size = new System.Drawing.Size(656, 120);
            this.tbFirstPageText.TabIndex = 5;
            // 
            // tabSender
            // 
            this.tabSender.Controls.Add(this.lblFirstName);
            this.tabSender.Controls.Add(this.tbFirstName);
            this.tabSender.Controls.Add(this.lblLastName);
            this.tabSender.Controls.Add(this.tbLastName);
            this.tabSender.Controls.Add(this.lblCompany);
            this.tabSender.Controls.Add(this.tbCompany);
            this.tabSender.Controls.Add(this.lblAddress);
            this.tabSender.Controls.Add(this.tbAddress);
            this.tabSender.Controls.Add(this.lblZip);
            this.tabSender.Controls.Add(this.tbZip);
            this.tabSender.Controls.Add(this.lblCity);
            this.tabSender.Controls.Add(this.tbCity);
            this.tabSender.Controls.Add(this.lblState);
            this.tabSender.Controls.Add(this.tbState);
            this.tabSender.Controls.Add(this.lblCountry);
            this.tabSender.Controls.Add(this.tbCountry);
            this.tabSender.Location = new System.Drawing.Point(4, 22);
            this.tabSender.Name = "tabSender";
            this.tabSender.Size = new System.Drawing.Size(667, 400);
            this.tabSender.TabIndex = 1;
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
            this.tbFirstName.Size = new System.Drawing.Size(300, 20);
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
            this.tbLastName.Size = new System.Drawing.Size(300, 20);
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
            this.tbCompany.Size = new System.Drawing.Size(300, 20);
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
            this.tbAddress.Size = new System.Drawing.Size(300, 20);
            this.tbAddress.TabIndex = 4;
            // 
            // lblZip
            // 
            this.lblZip.Location = new System.Drawing.Point(8, 129);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(130, 20);
            // 
            // tbZip
            // 
            this.tbZip.Location = new System.Drawing.Point(145, 126);
            this.tbZip.Name = "tbZip";
            this.tbZip.Size = new System.Drawing.Size(300, 20);
            this.tbZip.TabIndex = 5;
            // 
            // lblCity
            // 
            this.lblCity.Location = new System.Drawing.Point(8, 157);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(130, 20);
            // 
            // tbCity
            // 
            this.tbCity.Location = new System.Drawing.Point(145, 154);
            this.tbCity.Name = "tbCity";
            this.tbCity.Size = new System.Drawing.Size(300, 20);
            this.tbCity.TabIndex = 6;
            // 
            // lblState
            // 
            this.lblState.Location = new System.Drawing.Point(8, 185);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(130, 20);
            // 
            // tbState
            // 
            this.tbState.Location = new System.Drawing.Point(145, 182);
            this.tbState.Name = "tbState";
            this.tbState.Size = new System.Drawing.Size(300, 20);
            this.tbState.TabIndex = 7;
            // 
            // lblCountry
            // 
            this.lblCountry.Location = new System.Drawing.Point(8, 213);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(130, 20);
            // 
            // tbCountry
            // 
            this.tbCountry.Location = new System.Drawing.Point(145, 210);
            this.tbCountry.Name = "tbCountry";
            this.tbCountry.Size = new System.Drawing.Size(300, 20);
            this.tbCountry.TabIndex = 8;
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.lblStampType);
            this.tabOptions.Controls.Add(this.cbStampType);
            this.tabOptions.Controls.Add(this.cbFrontAndBackPrint);
            this.tabOptions.Controls.Add(this.cbColorPrint);
            this.tabOptions.Location = new System.Drawing.Point(4, 22);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.Size = new System.Drawing.Size(667, 400);
            this.tabOptions.TabIndex = 2;
            // 
            // lblStampType
            // 
            this.lblStampType.Location = new System.Drawing.Point(8, 17);
            this.lblStampType.Name = "lblStampType";
            this.lblStampType.Size = new System.Drawing.Size(130, 20);
            // 
            // cbStampType
            // 
            this.cbStampType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStampType.Location = new System.Drawing.Point(145, 14);
            this.cbStampType.Name = "cbStampType";
            this.cbStampType.Size = new System.Drawing.Size(200, 21);
            this.cbStampType.TabIndex = 1;
            // 
            // cbFrontAndBackPrint
            // 
            this.cbFrontAndBackPrint.AutoSize = true;
            this.cbFrontAndBackPrint.Location = new System.Drawing.Point(145, 46);
            this.cbFrontAndBackPrint.Name = "cbFrontAndBackPrint";
            this.cbFrontAndBackPrint.TabIndex = 2;
            // 
            // cbColorPrint
            // 
            this.cbColorPrint.AutoSize = true;
            this.cbColorPrint.Location = new System.Drawing.Point(145, 74);
            this.cbColorPrint.Name = "cbColorPrint";
            this.cbColorPrint.TabIndex = 3;
            // 
            // LetterBackgroundWorker
            // 
            this.LetterBackgroundWorker.WorkerReportsProgress = true;
            this.LetterBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.LetterBackgroundWorker_DoWork);
            this.LetterBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.LetterBackgroundWorker_RunWorkerCompleted);
            this.LetterBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.LetterBackgroundWorker_ProgressChanged);
            // 
            // LetterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 480);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "LetterForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LetterForm_FormClosing);
            this.Load += new System.EventHandler(this.LetterForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabLetter.ResumeLayout(false);
            this.tabLetter.PerformLayout();
            this.tabSender.ResumeLayout(false);
            this.tabSender.PerformLayout();
            this.tabOptions.ResumeLayout(false);
            this.tabOptions.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSend;
        private System.Windows.Forms.ToolStripButton btnEnqueue;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel slCounter;
        private System.Windows.Forms.ToolStripProgressBar toolStripLetterProgressBar;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabLetter;
        private System.Windows.Forms.TabPage tabSender;
        private System.Windows.Forms.TabPage tabOptions;
        private System.Windows.Forms.Button btnDeliveryDate;
        private System.Windows.Forms.Button btnDeliveryTime;
        private System.Windows.Forms.DateTimePicker datepicker;
        private System.Windows.Forms.DateTimePicker timepicker;
        private System.Windows.Forms.Label lblFirstPageText;
        private System.Windows.Forms.TextBox tbFirstPageText;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.TextBox tbFirstName;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.TextBox tbLastName;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.TextBox tbCompany;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox tbAddress;
        private System.Windows.Forms.Label lblZip;
        private System.Windows.Forms.TextBox tbZip;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.TextBox tbCity;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.TextBox tbState;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.TextBox tbCountry;
        private System.Windows.Forms.Label lblStampType;
        private System.Windows.Forms.ComboBox cbStampType;
        private System.Windows.Forms.CheckBox cbFrontAndBackPrint;
        private System.Windows.Forms.CheckBox cbColorPrint;
        private SytaNor.Clients.ExtendedControls.FileAttachmentsList fileAttachmentsList1;
        private SytaNor.Clients.Outlook.ExtendedControls.SRecipients sRecipients1;
        private System.ComponentModel.BackgroundWorker LetterBackgroundWorker;
    }
}
