namespace SytaNor.Clients.Outlook.ExtendedControls
{
    partial class SRecipients
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnAddRecipient = new System.Windows.Forms.Button();
            this.gwRecipient = new System.Windows.Forms.DataGridView();
            this.btnRecipients = new System.Windows.Forms.Button();
            this.cmsContacts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rimuoviToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aggiungiUnDestinatarioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aggiungiDestinatariDaRubricaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.svuotaIDestinatariToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnContacts = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gwRecipient)).BeginInit();
            this.cmsContacts.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddRecipient
            // 
            this.btnAddRecipient.CausesValidation = false;
            this.btnAddRecipient.FlatAppearance.BorderSize = 0;
            this.btnAddRecipient.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Yellow;
            this.btnAddRecipient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddRecipient.ForeColor = System.Drawing.Color.Blue;
            this.btnAddRecipient.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddRecipient.Location = new System.Drawing.Point(0, 0);
            this.btnAddRecipient.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnAddRecipient.Name = "btnAddRecipient";
            this.btnAddRecipient.Size = new System.Drawing.Size(142, 23);
            this.btnAddRecipient.TabIndex = 20;
            this.btnAddRecipient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddRecipient.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddRecipient.UseVisualStyleBackColor = false;
            this.btnAddRecipient.Click += new System.EventHandler(this.btnAddRecipient_Click);
            // 
            // gwRecipient
            // 
            this.gwRecipient.AllowUserToAddRows = false;
            this.gwRecipient.AllowUserToOrderColumns = true;
            this.gwRecipient.AllowUserToResizeRows = false;
            this.gwRecipient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gwRecipient.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.gwRecipient.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.gwRecipient.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gwRecipient.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.gwRecipient.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gwRecipient.ColumnHeadersVisible = false;
            this.gwRecipient.Location = new System.Drawing.Point(148, 0);
            this.gwRecipient.Name = "gwRecipient";
            this.gwRecipient.ReadOnly = true;
            this.gwRecipient.RowHeadersVisible = false;
            this.gwRecipient.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gwRecipient.Size = new System.Drawing.Size(572, 108);
            this.gwRecipient.TabIndex = 19;
            this.gwRecipient.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gwRecipient_MouseClick);
            this.gwRecipient.SelectionChanged += new System.EventHandler(this.gwRecipient_SelectionChanged);
            // 
            // btnRecipients
            // 
            this.btnRecipients.CausesValidation = false;
            this.btnRecipients.FlatAppearance.BorderSize = 0;
            this.btnRecipients.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Yellow;
            this.btnRecipients.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecipients.ForeColor = System.Drawing.Color.Blue;
            this.btnRecipients.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecipients.Location = new System.Drawing.Point(0, 30);
            this.btnRecipients.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnRecipients.Name = "btnRecipients";
            this.btnRecipients.Size = new System.Drawing.Size(142, 23);
            this.btnRecipients.TabIndex = 18;
            this.btnRecipients.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecipients.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRecipients.UseVisualStyleBackColor = false;
            this.btnRecipients.Click += new System.EventHandler(this.btnRecipients_Click);
            // 
            // cmsContacts
            // 
            this.cmsContacts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rimuoviToolStripMenuItem,
            this.aggiungiUnDestinatarioToolStripMenuItem,
            this.aggiungiDestinatariDaRubricaToolStripMenuItem,
            this.svuotaIDestinatariToolStripMenuItem});
            this.cmsContacts.Name = "cmsContactsSelected";
            this.cmsContacts.Size = new System.Drawing.Size(238, 92);
            // 
            // rimuoviToolStripMenuItem
            // 
            this.rimuoviToolStripMenuItem.Name = "rimuoviToolStripMenuItem";
            this.rimuoviToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.rimuoviToolStripMenuItem.Click += new System.EventHandler(this.rimuoviToolStripMenuItem_Click);
            // 
            // aggiungiUnDestinatarioToolStripMenuItem
            // 
            this.aggiungiUnDestinatarioToolStripMenuItem.Name = "aggiungiUnDestinatarioToolStripMenuItem";
            this.aggiungiUnDestinatarioToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.aggiungiUnDestinatarioToolStripMenuItem.Click += new System.EventHandler(this.aggiungiUnDestinatarioToolStripMenuItem_Click);
            // 
            // aggiungiDestinatariDaRubricaToolStripMenuItem
            // 
            this.aggiungiDestinatariDaRubricaToolStripMenuItem.Name = "aggiungiDestinatariDaRubricaToolStripMenuItem";
            this.aggiungiDestinatariDaRubricaToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.aggiungiDestinatariDaRubricaToolStripMenuItem.Click += new System.EventHandler(this.aggiungiDestinatariDaRubricaToolStripMenuItem_Click);
            // 
            // svuotaIDestinatariToolStripMenuItem
            // 
            this.svuotaIDestinatariToolStripMenuItem.Name = "svuotaIDestinatariToolStripMenuItem";
            this.svuotaIDestinatariToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.svuotaIDestinatariToolStripMenuItem.Click += new System.EventHandler(this.svuotaIDestinatariToolStripMenuItem_Click);
            // 
            // btnContacts
            // 
            this.btnContacts.CausesValidation = false;
            this.btnContacts.FlatAppearance.BorderSize = 0;
            this.btnContacts.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Yellow;
            this.btnContacts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnContacts.ForeColor = System.Drawing.Color.Blue;
            this.btnContacts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnContacts.Location = new System.Drawing.Point(0, 59);
            this.btnContacts.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnContacts.Name = "btnContacts";
            this.btnContacts.Size = new System.Drawing.Size(142, 23);
            this.btnContacts.TabIndex = 21;
            this.btnContacts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnContacts.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnContacts.UseVisualStyleBackColor = false;
            this.btnContacts.Click += new System.EventHandler(this.btnContacts_Click);
            // 
            // SRecipients
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnContacts);
            this.Controls.Add(this.btnAddRecipient);
            this.Controls.Add(this.gwRecipient);
            this.Controls.Add(this.btnRecipients);
            this.Name = "SRecipients";
            this.Size = new System.Drawing.Size(720, 108);
            this.Load += new System.EventHandler(this.SRecipients_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gwRecipient)).EndInit();
            this.cmsContacts.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnAddRecipient;
        private System.Windows.Forms.DataGridView gwRecipient;
        private System.Windows.Forms.Button btnRecipients;
        private System.Windows.Forms.ContextMenuStrip cmsContacts;
        private System.Windows.Forms.ToolStripMenuItem rimuoviToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aggiungiUnDestinatarioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aggiungiDestinatariDaRubricaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem svuotaIDestinatariToolStripMenuItem;
        private System.Windows.Forms.Button btnContacts;
    }
}
