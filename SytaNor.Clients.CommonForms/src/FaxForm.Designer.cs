namespace SytaNor.Clients.CommonForms
{
    partial class FaxForm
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
            this.toolStripFaxProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.btnDeliveryDate = new System.Windows.Forms.Button();
            this.btnDeliveryTime = new System.Windows.Forms.Button();
            this.datepicker = new System.Windows.Forms.DateTimePicker();
            this.timepicker = new System.Windows.Forms.DateTimePicker();
            this.process1 = new System.Diagnostics.Process();
            this.voiceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.attachmentsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.FaxBackgroundWorker = new System.ComponentModel.BackgroundWorker();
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
            this.toolStrip1.Size = new System.Drawing.Size(683, 25);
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
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slCounter,
            this.toolStripFaxProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 409);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(683, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // slCounter
            // 
            this.slCounter.Name = "slCounter";
            this.slCounter.Size = new System.Drawing.Size(19, 17);
            this.slCounter.Text = "    ";
            // 
            // toolStripFaxProgressBar
            // 
            this.toolStripFaxProgressBar.Name = "toolStripFaxProgressBar";
            this.toolStripFaxProgressBar.Size = new System.Drawing.Size(100, 16);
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
            this.btnDeliveryTime.Location = new System.Drawing.Point(438, 150);
            this.btnDeliveryTime.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnDeliveryTime.Name = "btnDeliveryTime";
            this.btnDeliveryTime.Size = new System.Drawing.Size(105, 23);
            this.btnDeliveryTime.TabIndex = 7;
            this.btnDeliveryTime.TabStop = false;
            this.btnDeliveryTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryTime.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeliveryTime.UseVisualStyleBackColor = true;
            // 
            // datepicker
            // 
            this.datepicker.Location = new System.Drawing.Point(156, 151);
            this.datepicker.Name = "datepicker";
            this.datepicker.Size = new System.Drawing.Size(215, 20);
            this.datepicker.TabIndex = 6;
            // 
            // timepicker
            // 
            this.timepicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.timepicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timepicker.Location = new System.Drawing.Point(556, 149);
            this.timepicker.Name = "timepicker";
            this.timepicker.ShowUpDown = true;
            this.timepicker.Size = new System.Drawing.Size(115, 20);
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
            // sRecipients1
            // 
            this.sRecipients1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sRecipients1.BackColor = System.Drawing.Color.Transparent;
            this.sRecipients1.Location = new System.Drawing.Point(8, 39);
            this.sRecipients1.Name = "sRecipients1";
            this.sRecipients1.OutlookApplication = null;
            this.sRecipients1.RecipientMessageType = SytaNor.Framework.EntitiesAndCollections.Entities.MessageType.Fax;
            this.sRecipients1.Size = new System.Drawing.Size(663, 104);
            this.sRecipients1.TabIndex = 18;
            // 
            // fileAttachmentsList1
            // 
            this.fileAttachmentsList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileAttachmentsList1.AttachmentDiaolgType = SytaNor.Clients.ExtendedControls.FileAttachmentsList.DialogType.Open;
            this.fileAttachmentsList1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.fileAttachmentsList1.InsertButtonImage = null;
            this.fileAttachmentsList1.Location = new System.Drawing.Point(8, 179);
            this.fileAttachmentsList1.Name = "fileAttachmentsList1";
            this.fileAttachmentsList1.Size = new System.Drawing.Size(663, 215);
            this.fileAttachmentsList1.TabIndex = 17;
            this.fileAttachmentsList1.ToolStripDeleteImage = null;
            // 
            // FaxBackgroundWorker
            // 
            this.FaxBackgroundWorker.WorkerReportsProgress = true;
            this.FaxBackgroundWorker.WorkerSupportsCancellation = true;
            this.FaxBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.FaxBackgroundWorker_DoWork);
            this.FaxBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.FaxBackgroundWorker_RunWorkerCompleted);
            this.FaxBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.FaxBackgroundWorker_ProgressChanged);
            // 
            // FaxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 431);
            this.Controls.Add(this.sRecipients1);
            this.Controls.Add(this.fileAttachmentsList1);
            this.Controls.Add(this.timepicker);
            this.Controls.Add(this.datepicker);
            this.Controls.Add(this.btnDeliveryTime);
            this.Controls.Add(this.btnDeliveryDate);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FaxForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FaxForm_FormClosing);
            this.Load += new System.EventHandler(this.FaxForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.voiceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attachmentsBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSend;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel slCounter;
        private System.Windows.Forms.Button btnDeliveryDate;
        private System.Windows.Forms.Button btnDeliveryTime;
        private System.Windows.Forms.DateTimePicker datepicker;
        private System.Windows.Forms.DateTimePicker timepicker;
        private System.Diagnostics.Process process1;
        private System.Windows.Forms.BindingSource voiceBindingSource;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.BindingSource attachmentsBindingSource;
        private SytaNor.Clients.ExtendedControls.FileAttachmentsList fileAttachmentsList1;
        private SytaNor.Clients.Outlook.ExtendedControls.SRecipients sRecipients1;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ToolStripButton btnEnqueue;
        private System.ComponentModel.BackgroundWorker FaxBackgroundWorker;
        private System.Windows.Forms.ToolStripProgressBar toolStripFaxProgressBar;
    }
}
