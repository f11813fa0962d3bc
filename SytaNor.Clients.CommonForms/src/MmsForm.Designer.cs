using System.Windows.Forms;
using SytaNor.Clients.Outlook.ExtendedControls;

namespace SytaNor.Clients.CommonForms
{
	partial class MmsForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MmsForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSend = new System.Windows.Forms.ToolStripButton();
            this.btnEnqueue = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.btnSubject = new System.Windows.Forms.Button();
            this.tbSubject = new System.Windows.Forms.TextBox();
            this.btnMessage = new System.Windows.Forms.Button();
            this.datePicker = new System.Windows.Forms.DateTimePicker();
            this.timePicker = new System.Windows.Forms.DateTimePicker();
            this.btnDeliveryDate = new System.Windows.Forms.Button();
            this.tbxMessage = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.slCounter = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripMMSProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.btnDeliveryTime = new System.Windows.Forms.Button();
            this.btnAddImage = new System.Windows.Forms.Button();
            this.btnAddSoundFile = new System.Windows.Forms.Button();
            this.pbSoundControlPlay = new System.Windows.Forms.PictureBox();
            this.pbSoundControlStop = new System.Windows.Forms.PictureBox();
            this.pbSoundControlPause = new System.Windows.Forms.PictureBox();
            this.pbSoundControlRecord = new System.Windows.Forms.PictureBox();
            this.gbImage = new System.Windows.Forms.GroupBox();
            this.lblImageFile = new System.Windows.Forms.Label();
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.gbSoundFile = new System.Windows.Forms.GroupBox();
            this.lblSoundFile = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.MmsBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSoundControlPlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSoundControlStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSoundControlPause)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSoundControlRecord)).BeginInit();
            this.gbImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.gbSoundFile.SuspendLayout();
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
            this.toolStrip1.Size = new System.Drawing.Size(614, 25);
            this.toolStrip1.TabIndex = 10;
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
            // btnSubject
            // 
            this.btnSubject.CausesValidation = false;
            this.btnSubject.FlatAppearance.BorderSize = 0;
            this.btnSubject.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnSubject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubject.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSubject.Location = new System.Drawing.Point(8, 145);
            this.btnSubject.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnSubject.Name = "btnSubject";
            this.btnSubject.Size = new System.Drawing.Size(142, 23);
            this.btnSubject.TabIndex = 22;
            this.btnSubject.TabStop = false;
            this.btnSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSubject.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSubject.UseVisualStyleBackColor = true;
            // 
            // tbSubject
            // 
            this.tbSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSubject.Location = new System.Drawing.Point(159, 147);
            this.tbSubject.MaxLength = 25;
            this.tbSubject.Name = "tbSubject";
            this.tbSubject.Size = new System.Drawing.Size(446, 20);
            this.tbSubject.TabIndex = 23;
            // 
            // btnMessage
            // 
            this.btnMessage.CausesValidation = false;
            this.btnMessage.FlatAppearance.BorderSize = 0;
            this.btnMessage.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnMessage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMessage.Location = new System.Drawing.Point(8, 203);
            this.btnMessage.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnMessage.Name = "btnMessage";
            this.btnMessage.Size = new System.Drawing.Size(142, 23);
            this.btnMessage.TabIndex = 28;
            this.btnMessage.TabStop = false;
            this.btnMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMessage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMessage.UseVisualStyleBackColor = true;
            // 
            // datePicker
            // 
            this.datePicker.Location = new System.Drawing.Point(157, 177);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new System.Drawing.Size(225, 20);
            this.datePicker.TabIndex = 24;
            // 
            // timePicker
            // 
            this.timePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePicker.Location = new System.Drawing.Point(508, 177);
            this.timePicker.Name = "timePicker";
            this.timePicker.ShowUpDown = true;
            this.timePicker.Size = new System.Drawing.Size(97, 20);
            this.timePicker.TabIndex = 25;
            // 
            // btnDeliveryDate
            // 
            this.btnDeliveryDate.CausesValidation = false;
            this.btnDeliveryDate.FlatAppearance.BorderSize = 0;
            this.btnDeliveryDate.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnDeliveryDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeliveryDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryDate.Location = new System.Drawing.Point(8, 174);
            this.btnDeliveryDate.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnDeliveryDate.Name = "btnDeliveryDate";
            this.btnDeliveryDate.Size = new System.Drawing.Size(142, 23);
            this.btnDeliveryDate.TabIndex = 27;
            this.btnDeliveryDate.TabStop = false;
            this.btnDeliveryDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryDate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeliveryDate.UseVisualStyleBackColor = true;
            // 
            // tbxMessage
            // 
            this.tbxMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxMessage.Location = new System.Drawing.Point(12, 228);
            this.tbxMessage.MaxLength = 2400;
            this.tbxMessage.Multiline = true;
            this.tbxMessage.Name = "tbxMessage";
            this.tbxMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxMessage.Size = new System.Drawing.Size(593, 137);
            this.tbxMessage.TabIndex = 26;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slCounter,
            this.toolStripMMSProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 537);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(614, 22);
            this.statusStrip1.TabIndex = 29;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // slCounter
            // 
            this.slCounter.Name = "slCounter";
            this.slCounter.Size = new System.Drawing.Size(19, 17);
            this.slCounter.Text = "    ";
            // 
            // toolStripMMSProgressBar
            // 
            this.toolStripMMSProgressBar.Name = "toolStripMMSProgressBar";
            this.toolStripMMSProgressBar.Size = new System.Drawing.Size(100, 16);
            this.toolStripMMSProgressBar.Visible = false;
            // 
            // btnDeliveryTime
            // 
            this.btnDeliveryTime.CausesValidation = false;
            this.btnDeliveryTime.FlatAppearance.BorderSize = 0;
            this.btnDeliveryTime.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnDeliveryTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeliveryTime.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryTime.Location = new System.Drawing.Point(395, 174);
            this.btnDeliveryTime.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnDeliveryTime.Name = "btnDeliveryTime";
            this.btnDeliveryTime.Size = new System.Drawing.Size(102, 23);
            this.btnDeliveryTime.TabIndex = 30;
            this.btnDeliveryTime.TabStop = false;
            this.btnDeliveryTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeliveryTime.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDeliveryTime.UseVisualStyleBackColor = true;
            // 
            // btnAddImage
            // 
            this.btnAddImage.CausesValidation = false;
            this.btnAddImage.FlatAppearance.BorderSize = 0;
            this.btnAddImage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Yellow;
            this.btnAddImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddImage.ForeColor = System.Drawing.Color.Blue;
            this.btnAddImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddImage.Location = new System.Drawing.Point(12, 28);
            this.btnAddImage.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnAddImage.Name = "btnAddImage";
            this.btnAddImage.Size = new System.Drawing.Size(142, 23);
            this.btnAddImage.TabIndex = 32;
            this.btnAddImage.TabStop = false;
            this.btnAddImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddImage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddImage.UseVisualStyleBackColor = true;
            this.btnAddImage.Click += new System.EventHandler(this.btnAddImage_Click);
            // 
            // btnAddSoundFile
            // 
            this.btnAddSoundFile.CausesValidation = false;
            this.btnAddSoundFile.FlatAppearance.BorderSize = 0;
            this.btnAddSoundFile.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Yellow;
            this.btnAddSoundFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddSoundFile.ForeColor = System.Drawing.Color.Blue;
            this.btnAddSoundFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddSoundFile.Location = new System.Drawing.Point(12, 28);
            this.btnAddSoundFile.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnAddSoundFile.Name = "btnAddSoundFile";
            this.btnAddSoundFile.Size = new System.Drawing.Size(157, 23);
            this.btnAddSoundFile.TabIndex = 33;
            this.btnAddSoundFile.TabStop = false;
            this.btnAddSoundFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddSoundFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddSoundFile.UseVisualStyleBackColor = true;
            this.btnAddSoundFile.Click += new System.EventHandler(this.btnAddSoundFile_Click);
            // 
            // pbSoundControlPlay
            // 
            this.pbSoundControlPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbSoundControlPlay.Image = ((System.Drawing.Image)(resources.GetObject("pbSoundControlPlay.Image")));
            this.pbSoundControlPlay.Location = new System.Drawing.Point(258, 72);
            this.pbSoundControlPlay.Name = "pbSoundControlPlay";
            this.pbSoundControlPlay.Size = new System.Drawing.Size(16, 16);
            this.pbSoundControlPlay.TabIndex = 36;
            this.pbSoundControlPlay.TabStop = false;
            this.pbSoundControlPlay.Click += new System.EventHandler(this.pbSoundControlPlay_Click);
            // 
            // pbSoundControlStop
            // 
            this.pbSoundControlStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbSoundControlStop.Image = ((System.Drawing.Image)(resources.GetObject("pbSoundControlStop.Image")));
            this.pbSoundControlStop.Location = new System.Drawing.Point(258, 28);
            this.pbSoundControlStop.Name = "pbSoundControlStop";
            this.pbSoundControlStop.Size = new System.Drawing.Size(16, 16);
            this.pbSoundControlStop.TabIndex = 37;
            this.pbSoundControlStop.TabStop = false;
            this.pbSoundControlStop.Click += new System.EventHandler(this.pbSoundControlStop_Click);
            // 
            // pbSoundControlPause
            // 
            this.pbSoundControlPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbSoundControlPause.Image = ((System.Drawing.Image)(resources.GetObject("pbSoundControlPause.Image")));
            this.pbSoundControlPause.Location = new System.Drawing.Point(258, 50);
            this.pbSoundControlPause.Name = "pbSoundControlPause";
            this.pbSoundControlPause.Size = new System.Drawing.Size(16, 16);
            this.pbSoundControlPause.TabIndex = 38;
            this.pbSoundControlPause.TabStop = false;
            this.pbSoundControlPause.Click += new System.EventHandler(this.pbSoundControlPause_Click);
            // 
            // pbSoundControlRecord
            // 
            this.pbSoundControlRecord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbSoundControlRecord.Image = ((System.Drawing.Image)(resources.GetObject("pbSoundControlRecord.Image")));
            this.pbSoundControlRecord.Location = new System.Drawing.Point(258, 94);
            this.pbSoundControlRecord.Name = "pbSoundControlRecord";
            this.pbSoundControlRecord.Size = new System.Drawing.Size(16, 16);
            this.pbSoundControlRecord.TabIndex = 39;
            this.pbSoundControlRecord.TabStop = false;
            this.pbSoundControlRecord.Visible = false;
            // 
            // gbImage
            // 
            this.gbImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbImage.Controls.Add(this.lblImageFile);
            this.gbImage.Controls.Add(this.pbImage);
            this.gbImage.Controls.Add(this.btnAddImage);
            this.gbImage.Location = new System.Drawing.Point(9, 381);
            this.gbImage.Name = "gbImage";
            this.gbImage.Size = new System.Drawing.Size(290, 141);
            this.gbImage.TabIndex = 40;
            this.gbImage.TabStop = false;
            // 
            // lblImageFile
            // 
            this.lblImageFile.Location = new System.Drawing.Point(12, 58);
            this.lblImageFile.Name = "lblImageFile";
            this.lblImageFile.Size = new System.Drawing.Size(134, 77);
            this.lblImageFile.TabIndex = 36;
            // 
            // pbImage
            // 
            this.pbImage.Location = new System.Drawing.Point(152, 28);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(132, 107);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImage.TabIndex = 35;
            this.pbImage.TabStop = false;
            // 
            // gbSoundFile
            // 
            this.gbSoundFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSoundFile.Controls.Add(this.lblSoundFile);
            this.gbSoundFile.Controls.Add(this.btnAddSoundFile);
            this.gbSoundFile.Controls.Add(this.pbSoundControlRecord);
            this.gbSoundFile.Controls.Add(this.pbSoundControlStop);
            this.gbSoundFile.Controls.Add(this.pbSoundControlPause);
            this.gbSoundFile.Controls.Add(this.pbSoundControlPlay);
            this.gbSoundFile.Location = new System.Drawing.Point(315, 381);
            this.gbSoundFile.Name = "gbSoundFile";
            this.gbSoundFile.Size = new System.Drawing.Size(290, 141);
            this.gbSoundFile.TabIndex = 41;
            this.gbSoundFile.TabStop = false;
            // 
            // lblSoundFile
            // 
            this.lblSoundFile.Location = new System.Drawing.Point(12, 58);
            this.lblSoundFile.Name = "lblSoundFile";
            this.lblSoundFile.Size = new System.Drawing.Size(231, 77);
            this.lblSoundFile.TabIndex = 40;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // MmsBackgroundWorker
            // 
            this.MmsBackgroundWorker.WorkerReportsProgress = true;
            this.MmsBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.MmsBackgroundWorker_DoWork);
            this.MmsBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.MmsBackgroundWorker_RunWorkerCompleted);
            this.MmsBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.MmsBackgroundWorker_ProgressChanged);
            // 
            // sRecipients
            // 
            this.sRecipients.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
            this.sRecipients.BackColor = System.Drawing.Color.Transparent;
            this.sRecipients.Location = new System.Drawing.Point(12, 37);
            this.sRecipients.Name = "sRecipients";
            this.sRecipients.OutlookApplication = null;
            this.sRecipients.RecipientMessageType = SytaNor.Framework.EntitiesAndCollections.Entities.MessageType.SMS;
            this.sRecipients.Size = new System.Drawing.Size(593, 104);
            this.sRecipients.TabIndex = 21;
            // 
            // MmsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 559);
            this.Controls.Add(this.gbSoundFile);
            this.Controls.Add(this.gbImage);
            this.Controls.Add(this.btnDeliveryTime);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnMessage);
            this.Controls.Add(this.datePicker);
            this.Controls.Add(this.timePicker);
            this.Controls.Add(this.btnDeliveryDate);
            this.Controls.Add(this.tbxMessage);
            this.Controls.Add(this.tbSubject);
            this.Controls.Add(this.btnSubject);
            this.Controls.Add(this.sRecipients);
            this.Controls.Add(this.toolStrip1);
            this.Name = "MmsForm";
            this.Load += new System.EventHandler(this.MmsForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MmsForm_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSoundControlPlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSoundControlStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSoundControlPause)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSoundControlRecord)).EndInit();
            this.gbImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.gbSoundFile.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #region Controls

        private ToolStrip toolStrip1;
        private ToolStripButton btnSend;
        private ToolStripButton btnEnqueue;
        private ToolStripButton btnCancel;
		private SRecipients sRecipients;
        private Button btnSubject;
        private TextBox tbSubject;
        private Button btnMessage;
        private DateTimePicker datePicker;
        private DateTimePicker timePicker;
        private Button btnDeliveryDate;
        private TextBox tbxMessage;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel slCounter;
        private ToolStripProgressBar toolStripMMSProgressBar;
        private Button btnDeliveryTime;
        private Button btnAddImage;
        private Button btnAddSoundFile;
        private PictureBox pbSoundControlPlay;
        private PictureBox pbSoundControlStop;
        private PictureBox pbSoundControlPause;
        private PictureBox pbSoundControlRecord;
        private GroupBox gbImage;
        private GroupBox gbSoundFile;
        private PictureBox pbImage;
        private Label lblImageFile;
        private Label lblSoundFile;
        private OpenFileDialog openFileDialog1;
        #endregion
        private System.ComponentModel.BackgroundWorker MmsBackgroundWorker;
    }
}
