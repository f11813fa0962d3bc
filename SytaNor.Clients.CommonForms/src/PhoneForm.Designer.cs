namespace SytaNor.Clients.CommonForms
{
    partial class PhoneForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                sRecipients.Dispose();
                fileAttachmentsList.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSend = new System.Windows.Forms.ToolStripButton();
            this.btnEnqueue = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.tbMessage = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.slCounter = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripPhoneProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.btnDeliveryDate = new System.Windows.Forms.Button();
            this.btnDeliveryTime = new System.Windows.Forms.Button();
            this.btnMessage = new System.Windows.Forms.Button();
            this.datepicker = new System.Windows.Forms.DateTimePicker();
            this.timepicker = new System.Windows.Forms.DateTimePicker();
            this.process1 = new System.Diagnostics.Process();
            this.voiceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.attachmentsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.PhoneBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voiceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentsBindingSource)).BeginInit();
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
            this.toolStrip1.Size = new System.Drawing.Size(668, 25);
            this.toolStrip1.TabIndex = 9;
            this.toolStrip1.Text = "toolStrip1";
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
            // tbMessage
            // 
            this.tbMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMessage.Location = new System.Drawing.Point(12, 326);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbMessage.Size = new System.Drawing.Size(644, 116);
            this.tbMessage.TabIndex = 8;
            this.tbMessage.TextChanged += new System.EventHandler(this.tbMessage_TextChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slCounter,
            this.toolStripPhoneProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 455);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(668, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // slCounter
            // 
            this.slCounter.Name = "slCounter";
            this.slCounter.Size = new System.Drawing.Size(19, 17);
            this.slCounter.Text = "    ";
            // 
            // toolStripPhoneProgressBar
            // 
            this.toolStripPhoneProgressBar.Name = "toolStripPhoneProgressBar";
            this.toolStripPhoneProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // btnDeliveryDate
            // 
            this.btnDeliveryDate.CausesValidation = false;
            this.btnDeliveryDate.FlatAppearance.BorderSize = 0;
            this.btnDeliveryDate.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnDeliveryDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeliveryDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryDate.Location = new System.Drawing.Point(8, 150);
            this.btnDeliveryDate.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnDeliveryDate.Name = "btnDeliveryDate";
            this.btnDeliveryDate.Size = new System.Drawing.Size(121, 23);
            this.btnDeliveryDate.TabIndex = 13;
            this.btnDeliveryDate.TabStop = false;
            this.btnDeliveryDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryDate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeliveryDate.UseVisualStyleBackColor = true;
            // 
            // btnDeliveryTime
            // 
            this.btnDeliveryTime.CausesValidation = false;
            this.btnDeliveryTime.FlatAppearance.BorderSize = 0;
            this.btnDeliveryTime.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnDeliveryTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeliveryTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryTime.Location = new System.Drawing.Point(423, 149);
            this.btnDeliveryTime.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnDeliveryTime.Name = "btnDeliveryTime";
            this.btnDeliveryTime.Size = new System.Drawing.Size(105, 23);
            this.btnDeliveryTime.TabIndex = 7;
            this.btnDeliveryTime.TabStop = false;
            this.btnDeliveryTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryTime.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeliveryTime.UseVisualStyleBackColor = true;
            // 
            // btnMessage
            // 
            this.btnMessage.CausesValidation = false;
            this.btnMessage.FlatAppearance.BorderSize = 0;
            this.btnMessage.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMessage.Location = new System.Drawing.Point(8, 297);
            this.btnMessage.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnMessage.Name = "btnMessage";
            this.btnMessage.Size = new System.Drawing.Size(185, 23);
            this.btnMessage.TabIndex = 15;
            this.btnMessage.TabStop = false;
            this.btnMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMessage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMessage.UseVisualStyleBackColor = true;
            // 
            // datepicker
            // 
            this.datepicker.CustomFormat = "";
            this.datepicker.Location = new System.Drawing.Point(160, 151);
            this.datepicker.Name = "datepicker";
            this.datepicker.Size = new System.Drawing.Size(215, 20);
            this.datepicker.TabIndex = 6;
            // 
            // timepicker
            // 
            this.timepicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timepicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timepicker.Location = new System.Drawing.Point(533, 151);
            this.timepicker.Name = "timepicker";
            this.timepicker.ShowUpDown = true;
            this.timepicker.Size = new System.Drawing.Size(123, 20);
            this.timepicker.TabIndex = 7;
            // 
            // process1
            // 
            this.process1.StartInfo.Domain = "";
            this.process1.StartInfo.LoadUserProfile = false;
            this.process1.StartInfo.Password = null;
            this.process1.StartInfo.StandardErrorEncoding = null;
            this.process1.StartInfo.StandardOutputEncoding = null;
            this.process1.StartInfo.UserName = "";
            this.process1.SynchronizingObject = this;
            // 
            // voiceBindingSource
            // 
            this.voiceBindingSource.DataSource = typeof(SytaNor.Framework.EntitiesAndCollections.Entities.Voice);
            // 
            // attachmentsBindingSource
            // 
            this.attachmentsBindingSource.DataMember = "Attachments";
            this.attachmentsBindingSource.DataSource = this.voiceBindingSource;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Multiselect = true;
            // 
            // fileAttachmentsList
            // 
            this.fileAttachmentsList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileAttachmentsList.AttachmentDiaolgType = SytaNor.Clients.ExtendedControls.FileAttachmentsList.DialogType.Voice;
            this.fileAttachmentsList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fileAttachmentsList.InsertButtonImage = null;
            this.fileAttachmentsList.Location = new System.Drawing.Point(8, 179);
            this.fileAttachmentsList.Name = "fileAttachmentsList";
            this.fileAttachmentsList.Size = new System.Drawing.Size(648, 112);
            this.fileAttachmentsList.TabIndex = 17;
            this.fileAttachmentsList.ToolStripDeleteImage = null;
            // 
            // sRecipients
            // 
            this.sRecipients.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sRecipients.BackColor = System.Drawing.Color.Transparent;
            this.sRecipients.Location = new System.Drawing.Point(12, 41);
            this.sRecipients.Name = "sRecipients";
            this.sRecipients.OutlookApplication = null;
            this.sRecipients.RecipientMessageType = SytaNor.Framework.EntitiesAndCollections.Entities.MessageType.Voice;
            this.sRecipients.Size = new System.Drawing.Size(644, 104);
            this.sRecipients.TabIndex = 19;
            // 
            // PhoneBackgroundWorker
            // 
            this.PhoneBackgroundWorker.WorkerReportsProgress = true;
            this.PhoneBackgroundWorker.WorkerSupportsCancellation = true;
            this.PhoneBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.PhoneBackgroundWorker_DoWork);
            this.PhoneBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.PhoneBackgroundWorker_RunWorkerCompleted);
            this.PhoneBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.PhoneBackgroundWorker_ProgressChanged);
            // 
            // PhoneForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(668, 477);
            this.Controls.Add(this.sRecipients);
            this.Controls.Add(this.fileAttachmentsList);
            this.Controls.Add(this.timepicker);
            this.Controls.Add(this.datepicker);
            this.Controls.Add(this.btnMessage);
            this.Controls.Add(this.btnDeliveryTime);
            this.Controls.Add(this.btnDeliveryDate);
            this.Controls.Add(this.tbMessage);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "PhoneForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PhoneForm_FormClosing);
            this.Load += new System.EventHandler(this.PhoneForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voiceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentsBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSend;
        private System.Windows.Forms.TextBox tbMessage;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel slCounter;
        private System.Windows.Forms.Button btnDeliveryDate;
        private System.Windows.Forms.Button btnDeliveryTime;
        private System.Windows.Forms.Button btnMessage;
        private System.Windows.Forms.DateTimePicker datepicker;
        private System.Windows.Forms.DateTimePicker timepicker;
        private System.Diagnostics.Process process1;
        private System.Windows.Forms.BindingSource voiceBindingSource;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.BindingSource attachmentsBindingSource;
        private SytaNor.Clients.ExtendedControls.FileAttachmentsList fileAttachmentsList;
        private SytaNor.Clients.Outlook.ExtendedControls.SRecipients sRecipients;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripButton btnEnqueue;
        private System.ComponentModel.BackgroundWorker PhoneBackgroundWorker;
        private System.Windows.Forms.ToolStripProgressBar toolStripPhoneProgressBar;
    }
}
