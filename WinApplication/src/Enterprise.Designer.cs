namespace WinApplication
{
    partial class Enterprise
    {
        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSpeditionProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tstripContactsnumber = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.esciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inviaMessaggioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.faxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mmsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messaggioVocaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.postaIbridaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opzioniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.creditoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.creditoResiduoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ricaricaCreditoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rubricaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inserisciContattoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.avanzateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.esportaContattiInMicrosoftExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modalitàDiRicercaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.avanzataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.informazioniSuSytaNorEnterpriseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.richiediAssistenzaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvFolders = new System.Windows.Forms.TreeView();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.Home_Pb = new System.Windows.Forms.PictureBox();
            this.RecipientsGridView = new System.Windows.Forms.DataGridView();
            this.dgvQueuedMessages = new System.Windows.Forms.DataGridView();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.contextTreeMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripNewItem = new System.Windows.Forms.ToolStripMenuItem();
            this._icon = new Aga.Controls.Tree.NodeControls.NodeIcon();
            this._name = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.ilFolders = new System.Windows.Forms.ImageList(this.components);
            this.timerQueuedMessages = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nuovoMessaggioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEditMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.eliminaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDeleteSingleMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDeleteAllMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.inviaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSendSelectedMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.SendAllMessagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContactsMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nuovoContattoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tagliaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.incollaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eliminaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteSelectedContactsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteAllContactsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inviaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.SendsMSToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.SendfaxToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.SendmMSToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.SendmessaggioVocaleToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.SendletteraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SpeditionWorker = new System.ComponentModel.BackgroundWorker();
            this.ImportaDaExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteAllMessagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nuovaCartellaToolStripTreeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eliminaCartellaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rinominaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.condividiRubricaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Home_Pb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecipientsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQueuedMessages)).BeginInit();
            this.contextTreeMenuStrip.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.ContactsMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel,
            this.toolStripSpeditionProgressBar,
            this.tstripContactsnumber});
            this.statusStrip1.Location = new System.Drawing.Point(0, 481);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(859, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(114, 17);
            this.StatusLabel.Text = "SytaNor Enterprise";
            // 
            // toolStripSpeditionProgressBar
            // 
            this.toolStripSpeditionProgressBar.Name = "toolStripSpeditionProgressBar";
            this.toolStripSpeditionProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // tstripContactsnumber
            // 
            this.tstripContactsnumber.Name = "tstripContactsnumber";
            this.tstripContactsnumber.Size = new System.Drawing.Size(99, 17);
            this.tstripContactsnumber.Text = "contatti numero: ";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.inviaMessaggioToolStripMenuItem,
            this.opzioniToolStripMenuItem,
            this.creditoToolStripMenuItem,
            this.rubricaToolStripMenuItem,
            this.avanzateToolStripMenuItem,
            this.toolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(859, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.esciToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            // 
            // esciToolStripMenuItem
            // 
            this.esciToolStripMenuItem.Name = "esciToolStripMenuItem";
            this.esciToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.esciToolStripMenuItem.Click += new System.EventHandler(this.esciToolStripMenuItem_Click);
            // 
            // inviaMessaggioToolStripMenuItem
            // 
            this.inviaMessaggioToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.smsToolStripMenuItem,
            this.faxToolStripMenuItem,
            this.mmsToolStripMenuItem,
            this.messaggioVocaleToolStripMenuItem,
            this.postaIbridaToolStripMenuItem});
            this.inviaMessaggioToolStripMenuItem.Name = "inviaMessaggioToolStripMenuItem";
            this.inviaMessaggioToolStripMenuItem.Size = new System.Drawing.Size(115, 20);
            // 
            // smsToolStripMenuItem
            // 
            this.smsToolStripMenuItem.Name = "smsToolStripMenuItem";
            this.smsToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.smsToolStripMenuItem.Click += new System.EventHandler(this.smsToolStripMenuItem_Click);
            // 
            // faxToolStripMenuItem
            // 
            this.faxToolStripMenuItem.Name = "faxToolStripMenuItem";
            this.faxToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.faxToolStripMenuItem.Click += new System.EventHandler(this.faxToolStripMenuItem_Click);
            // 
            // mmsToolStripMenuItem
            // 
            this.mmsToolStripMenuItem.Name = "mmsToolStripMenuItem";
            this.mmsToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.mmsToolStripMenuItem.Click += new System.EventHandler(this.mmsToolStripMenuItem_Click);
            // 
            // messaggioVocaleToolStripMenuItem
            // 
            this.messaggioVocaleToolStripMenuItem.Name = "messaggioVocaleToolStripMenuItem";
            this.messaggioVocaleToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.messaggioVocaleToolStripMenuItem.Click += new System.EventHandler(this.messaggioVocaleToolStripMenuItem_Click);
            // 
            // postaIbridaToolStripMenuItem
            // 
            this.postaIbridaToolStripMenuItem.Name = "postaIbridaToolStripMenuItem";
            this.postaIbridaToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.postaIbridaToolStripMenuItem.Click += new System.EventHandler(this.postaIbridaToolStripMenuItem_Click);
            // 
            // opzioniToolStripMenuItem
            // 
            this.opzioniToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OptionsToolStripMenuItem});
            this.opzioniToolStripMenuItem.Name = "opzioniToolStripMenuItem";
            this.opzioniToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            // 
            // OptionsToolStripMenuItem
            // 
            this.OptionsToolStripMenuItem.Name = "OptionsToolStripMenuItem";
            this.OptionsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.OptionsToolStripMenuItem.Click += new System.EventHandler(this.configuraToolStripMenuItem_Click);
            // 
            // creditoToolStripMenuItem
            // 
            this.creditoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.creditoResiduoToolStripMenuItem,
            this.ricaricaCreditoToolStripMenuItem});
            this.creditoToolStripMenuItem.Name = "creditoToolStripMenuItem";
            this.creditoToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            // 
            // creditoResiduoToolStripMenuItem
            // 
            this.creditoResiduoToolStripMenuItem.Name = "creditoResiduoToolStripMenuItem";
            this.creditoResiduoToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.creditoResiduoToolStripMenuItem.Click += new System.EventHandler(this.creditoResiduoToolStripMenuItem_Click);
            // 
            // ricaricaCreditoToolStripMenuItem
            // 
            this.ricaricaCreditoToolStripMenuItem.Name = "ricaricaCreditoToolStripMenuItem";
            this.ricaricaCreditoToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.ricaricaCreditoToolStripMenuItem.Click += new System.EventHandler(this.ricaricaCreditoToolStripMenuItem_Click);
            // 
            // rubricaToolStripMenuItem
            // 
            this.rubricaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inserisciContattoToolStripMenuItem,
            this.importaToolStripMenuItem});
            this.rubricaToolStripMenuItem.Name = "rubricaToolStripMenuItem";
            this.rubricaToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            // 
            // inserisciContattoToolStripMenuItem
            // 
            this.inserisciContattoToolStripMenuItem.Name = "inserisciContattoToolStripMenuItem";
            this.inserisciContattoToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.inserisciContattoToolStripMenuItem.Click += new System.EventHandler(this.inserisciContattoToolStripMenuItem_Click);
            // 
            // importaToolStripMenuItem
            // 
            this.importaToolStripMenuItem.Name = "importaToolStripMenuItem";
            this.importaToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.importaToolStripMenuItem.Click += new System.EventHandler(this.importaToolStripMenuItem_Click);
            // 
            // avanzateToolStripMenuItem
            // 
            this.avanzateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.esportaContattiInMicrosoftExcelToolStripMenuItem,
            this.modalitàDiRicercaToolStripMenuItem,
            this.condividiRubricaToolStripMenuItem});
            this.avanzateToolStripMenuItem.Name = "avanzateToolStripMenuItem";
            this.avanzateToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            // 
            // esportaContattiInMicrosoftExcelToolStripMenuItem
            // 
            this.esportaContattiInMicrosoftExcelToolStripMenuItem.Name = "esportaContattiInMicrosoftExcelToolStripMenuItem";
            this.esportaContattiInMicrosoftExcelToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.esportaContattiInMicrosoftExcelToolStripMenuItem.Click += new System.EventHandler(this.esportaContattiInMicrosoftExcelToolStripMenuItem_Click);
            // 
            // modalitàDiRicercaToolStripMenuItem
            // 
            this.modalitàDiRicercaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.normaleToolStripMenuItem,
            this.avanzataToolStripMenuItem});
            this.modalitàDiRicercaToolStripMenuItem.Name = "modalitàDiRicercaToolStripMenuItem";
            this.modalitàDiRicercaToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            // 
            // normaleToolStripMenuItem
            // 
            this.normaleToolStripMenuItem.Name = "normaleToolStripMenuItem";
            this.normaleToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.normaleToolStripMenuItem.Click += new System.EventHandler(this.normaleToolStripMenuItem_Click);
            // 
            // avanzataToolStripMenuItem
            // 
            this.avanzataToolStripMenuItem.Name = "avanzataToolStripMenuItem";
            this.avanzataToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.avanzataToolStripMenuItem.Click += new System.EventHandler(this.avanzataToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.informazioniSuSytaNorEnterpriseToolStripMenuItem,
            this.richiediAssistenzaToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(24, 20);
            this.toolStripMenuItem1.Text = "&?";
            // 
            // informazioniSuSytaNorEnterpriseToolStripMenuItem
            // 
            this.informazioniSuSytaNorEnterpriseToolStripMenuItem.Name = "informazioniSuSytaNorEnterpriseToolStripMenuItem";
            this.informazioniSuSytaNorEnterpriseToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.informazioniSuSytaNorEnterpriseToolStripMenuItem.Click += new System.EventHandler(this.informazioniSuSytaNorEnterpriseToolStripMenuItem_Click);
            // 
            // richiediAssistenzaToolStripMenuItem
            // 
            this.richiediAssistenzaToolStripMenuItem.Name = "richiediAssistenzaToolStripMenuItem";
            this.richiediAssistenzaToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.richiediAssistenzaToolStripMenuItem.Click += new System.EventHandler(this.richiediAssistenzaToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(859, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvFolders);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(859, 432);
            this.splitContainer1.SplitterDistance = 217;
            this.splitContainer1.TabIndex = 4;
            // 
            // tvFolders
            // 
            this.tvFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvFolders.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvFolders.Location = new System.Drawing.Point(0, 0);
            this.tvFolders.Name = "tvFolders";
            this.tvFolders.Size = new System.Drawing.Size(217, 432);
            this.tvFolders.TabIndex = 0;
            this.tvFolders.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvFolders_AfterLabelEdit);
            this.tvFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFolders_AfterSelect);
            this.tvFolders.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvFolders_NodeMouseClick);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.Home_Pb);
            this.splitContainer2.Panel1.Controls.Add(this.RecipientsGridView);
            this.splitContainer2.Panel1.Controls.Add(this.dgvQueuedMessages);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.webBrowser1);
            this.splitContainer2.Size = new System.Drawing.Size(638, 432);
            this.splitContainer2.SplitterDistance = 181;
            this.splitContainer2.TabIndex = 1;
            // 
            // Home_Pb
            // 
            this.Home_Pb.BackColor = System.Drawing.SystemColors.Control;
            this.Home_Pb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Home_Pb.Location = new System.Drawing.Point(0, 0);
            this.Home_Pb.Name = "Home_Pb";
            this.Home_Pb.Size = new System.Drawing.Size(638, 181);
            this.Home_Pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.Home_Pb.TabIndex = 2;
            this.Home_Pb.TabStop = false;
            // 
            // RecipientsGridView
            // 
            this.RecipientsGridView.AllowUserToAddRows = false;
            this.RecipientsGridView.AllowUserToDeleteRows = false;
            this.RecipientsGridView.AllowUserToOrderColumns = true;
            this.RecipientsGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.RecipientsGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.RecipientsGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.RecipientsGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.RecipientsGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.RecipientsGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.RecipientsGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.RecipientsGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.RecipientsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RecipientsGridView.Location = new System.Drawing.Point(0, 0);
            this.RecipientsGridView.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.RecipientsGridView.Name = "RecipientsGridView";
            this.RecipientsGridView.ReadOnly = true;
            this.RecipientsGridView.RowHeadersVisible = false;
            this.RecipientsGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.RecipientsGridView.Size = new System.Drawing.Size(638, 181);
            this.RecipientsGridView.TabIndex = 1;
            this.RecipientsGridView.VirtualMode = true;
            this.RecipientsGridView.Visible = false;
            this.RecipientsGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.RecipientsGridView_CellMouseClick);
            this.RecipientsGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.RecipientsGridView_ColumnHeaderMouseClick);
            this.RecipientsGridView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.RecipientsGridView_MouseClick);
            this.RecipientsGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.RecipientsGridView_CellValueNeeded);
            this.RecipientsGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.RecipientsGridView_CellPainting);
            this.RecipientsGridView.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.RecipientsGridView_CellMouseDoubleClick);
            this.RecipientsGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RecipientsGridView_KeyDown);
            // 
            // dgvQueuedMessages
            // 
            this.dgvQueuedMessages.AllowUserToAddRows = false;
            this.dgvQueuedMessages.AllowUserToDeleteRows = false;
            this.dgvQueuedMessages.AllowUserToOrderColumns = true;
            this.dgvQueuedMessages.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvQueuedMessages.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvQueuedMessages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvQueuedMessages.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvQueuedMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvQueuedMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvQueuedMessages.Location = new System.Drawing.Point(0, 0);
            this.dgvQueuedMessages.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.dgvQueuedMessages.Name = "dgvQueuedMessages";
            this.dgvQueuedMessages.ReadOnly = true;
            this.dgvQueuedMessages.RowHeadersVisible = false;
            this.dgvQueuedMessages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvQueuedMessages.Size = new System.Drawing.Size(638, 181);
            this.dgvQueuedMessages.TabIndex = 0;
            this.dgvQueuedMessages.Visible = false;
            this.dgvQueuedMessages.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvQueuedMessages_RowEnter);
            this.dgvQueuedMessages.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvQueuedMessages_MouseClick);
            this.dgvQueuedMessages.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvQueuedMessages_CellMouseDoubleClick);
            this.dgvQueuedMessages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvQueuedMessages_KeyDown);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(638, 247);
            this.webBrowser1.TabIndex = 1;
            this.webBrowser1.Visible = false;
            // 
            // contextTreeMenuStrip
            // 
            this.contextTreeMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripNewItem});
            this.contextTreeMenuStrip.Name = "ContactsMenuStrip";
            this.contextTreeMenuStrip.Size = new System.Drawing.Size(111, 26);
            // 
            // toolStripNewItem
            // 
            this.toolStripNewItem.Name = "toolStripNewItem";
            this.toolStripNewItem.Size = new System.Drawing.Size(110, 22);
            this.toolStripNewItem.Click += new System.EventHandler(this.toolStripNewItem_Click);
            // 
            // _icon
            // 
            this._icon.LeftMargin = 1;
            this._icon.ParentColumn = null;
            // 
            // _name
            // 
            this._name.IncrementalSearchEnabled = true;
            this._name.LeftMargin = 3;
            this._name.ParentColumn = null;
            // 
            // ilFolders
            // 
            this.ilFolders.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ilFolders.ImageSize = new System.Drawing.Size(16, 16);
            this.ilFolders.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timerQueuedMessages
            // 
            this.timerQueuedMessages.Enabled = true;
            this.timerQueuedMessages.Interval = 5000;
            this.timerQueuedMessages.Tick += new System.EventHandler(this.timerQueuedMessages_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nuovoMessaggioToolStripMenuItem,
            this.btnEditMessage,
            this.eliminaToolStripMenuItem,
            this.inviaToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(171, 92);
            // 
            // nuovoMessaggioToolStripMenuItem
            // 
            this.nuovoMessaggioToolStripMenuItem.Name = "nuovoMessaggioToolStripMenuItem";
            this.nuovoMessaggioToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.nuovoMessaggioToolStripMenuItem.Click += new System.EventHandler(this.nuovoMessaggioToolStripMenuItem_Click);
            // 
            // btnEditMessage
            // 
            this.btnEditMessage.Name = "btnEditMessage";
            this.btnEditMessage.Size = new System.Drawing.Size(170, 22);
            this.btnEditMessage.Click += new System.EventHandler(this.btnEditMessage_Click);
            // 
            // eliminaToolStripMenuItem
            // 
            this.eliminaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDeleteSingleMessage,
            this.btnDeleteAllMessage});
            this.eliminaToolStripMenuItem.Name = "eliminaToolStripMenuItem";
            this.eliminaToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            // 
            // btnDeleteSingleMessage
            // 
            this.btnDeleteSingleMessage.Name = "btnDeleteSingleMessage";
            this.btnDeleteSingleMessage.Size = new System.Drawing.Size(200, 22);
            this.btnDeleteSingleMessage.Click += new System.EventHandler(this.btnDeleteSingleMessage_Click);
            // 
            // btnDeleteAllMessage
            // 
            this.btnDeleteAllMessage.Name = "btnDeleteAllMessage";
            this.btnDeleteAllMessage.Size = new System.Drawing.Size(200, 22);
            this.btnDeleteAllMessage.Click += new System.EventHandler(this.btnDeleteAllMessage_Click);
            // 
            // inviaToolStripMenuItem
            // 
            this.inviaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSendSelectedMessage,
            this.SendAllMessagesToolStripMenuItem});
            this.inviaToolStripMenuItem.Name = "inviaToolStripMenuItem";
            this.inviaToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            // 
            // btnSendSelectedMessage
            // 
            this.btnSendSelectedMessage.Name = "btnSendSelectedMessage";
            this.btnSendSelectedMessage.Size = new System.Drawing.Size(200, 22);
            this.btnSendSelectedMessage.Click += new System.EventHandler(this.btnSendSelectedMessage_Click);
            // 
            // SendAllMessagesToolStripMenuItem
            // 
            this.SendAllMessagesToolStripMenuItem.Name = "SendAllMessagesToolStripMenuItem";
            this.SendAllMessagesToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.SendAllMessagesToolStripMenuItem.Click += new System.EventHandler(this.SendAllMessagesToolStripMenuItem_Click);
            // 
            // ContactsMenuStrip
            // 
            this.ContactsMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nuovoContattoToolStripMenuItem,
            this.EditContactToolStripMenuItem,
            this.tagliaToolStripMenuItem,
            this.copiaToolStripMenuItem,
            this.incollaToolStripMenuItem,
            this.eliminaToolStripMenuItem1,
            this.inviaToolStripMenuItem1});
            this.ContactsMenuStrip.Name = "ContactsMenuStrip";
            this.ContactsMenuStrip.Size = new System.Drawing.Size(159, 158);
            // 
            // nuovoContattoToolStripMenuItem
            // 
            this.nuovoContattoToolStripMenuItem.Name = "nuovoContattoToolStripMenuItem";
            this.nuovoContattoToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.nuovoContattoToolStripMenuItem.Click += new System.EventHandler(this.nuovoContattoToolStripMenuItem_Click);
            // 
            // EditContactToolStripMenuItem
            // 
            this.EditContactToolStripMenuItem.Name = "EditContactToolStripMenuItem";
            this.EditContactToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.EditContactToolStripMenuItem.Click += new System.EventHandler(this.EditContactToolStripMenuItem_Click);
            // 
            // tagliaToolStripMenuItem
            // 
            this.tagliaToolStripMenuItem.Name = "tagliaToolStripMenuItem";
            this.tagliaToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.tagliaToolStripMenuItem.Click += new System.EventHandler(this.tagliaToolStripMenuItem_Click);
            // 
            // copiaToolStripMenuItem
            // 
            this.copiaToolStripMenuItem.Name = "copiaToolStripMenuItem";
            this.copiaToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.copiaToolStripMenuItem.Click += new System.EventHandler(this.copiaToolStripMenuItem_Click);
            // 
            // incollaToolStripMenuItem
            // 
            this.incollaToolStripMenuItem.Name = "incollaToolStripMenuItem";
            this.incollaToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.incollaToolStripMenuItem.Click += new System.EventHandler(this.incollaToolStripMenuItem_Click);
            // 
            // eliminaToolStripMenuItem1
            // 
            this.eliminaToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteSelectedContactsToolStripMenuItem,
            this.DeleteAllContactsToolStripMenuItem});
            this.eliminaToolStripMenuItem1.Name = "eliminaToolStripMenuItem1";
            this.eliminaToolStripMenuItem1.Size = new System.Drawing.Size(158, 22);
            // 
            // DeleteSelectedContactsToolStripMenuItem
            // 
            this.DeleteSelectedContactsToolStripMenuItem.Name = "DeleteSelectedContactsToolStripMenuItem";
            this.DeleteSelectedContactsToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.DeleteSelectedContactsToolStripMenuItem.Click += new System.EventHandler(this.DeleteSelectedContactsToolStripMenuItem_Click);
            // 
            // DeleteAllContactsToolStripMenuItem
            // 
            this.DeleteAllContactsToolStripMenuItem.Name = "DeleteAllContactsToolStripMenuItem";
            this.DeleteAllContactsToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.DeleteAllContactsToolStripMenuItem.Click += new System.EventHandler(this.DeleteAllContactsToolStripMenuItem_Click);
            // 
            // inviaToolStripMenuItem1
            // 
            this.inviaToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SendsMSToolStripMenuItem1,
            this.SendfaxToolStripMenuItem1,
            this.SendmMSToolStripMenuItem1,
            this.SendmessaggioVocaleToolStripMenuItem1,
            this.SendletteraToolStripMenuItem});
            this.inviaToolStripMenuItem1.Name = "inviaToolStripMenuItem1";
            this.inviaToolStripMenuItem1.Size = new System.Drawing.Size(158, 22);
            // 
            // SendsMSToolStripMenuItem1
            // 
            this.SendsMSToolStripMenuItem1.Name = "SendsMSToolStripMenuItem1";
            this.SendsMSToolStripMenuItem1.Size = new System.Drawing.Size(197, 22);
            this.SendsMSToolStripMenuItem1.Click += new System.EventHandler(this.SendsMSToolStripMenuItem1_Click);
            // 
            // SendfaxToolStripMenuItem1
            // 
            this.SendfaxToolStripMenuItem1.Name = "SendfaxToolStripMenuItem1";
            this.SendfaxToolStripMenuItem1.Size = new System.Drawing.Size(197, 22);
            this.SendfaxToolStripMenuItem1.Click += new System.EventHandler(this.SendfaxToolStripMenuItem1_Click);
            // 
            // SendmMSToolStripMenuItem1
            // 
            this.SendmMSToolStripMenuItem1.Name = "SendmMSToolStripMenuItem1";
            this.SendmMSToolStripMenuItem1.Size = new System.Drawing.Size(197, 22);
            this.SendmMSToolStripMenuItem1.Click += new System.EventHandler(this.SendmMSToolStripMenuItem1_Click);
            // 
            // SendmessaggioVocaleToolStripMenuItem1
            // 
            this.SendmessaggioVocaleToolStripMenuItem1.Name = "SendmessaggioVocaleToolStripMenuItem1";
            this.SendmessaggioVocaleToolStripMenuItem1.Size = new System.Drawing.Size(197, 22);
            this.SendmessaggioVocaleToolStripMenuItem1.Click += new System.EventHandler(this.SendmessaggioVocaleToolStripMenuItem1_Click);
            // 
            // SendletteraToolStripMenuItem
            // 
            this.SendletteraToolStripMenuItem.Name = "SendletteraToolStripMenuItem";
            this.SendletteraToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.SendletteraToolStripMenuItem.Click += new System.EventHandler(this.SendletteraToolStripMenuItem_Click);
            // 
            // SpeditionWorker
            // 
            this.SpeditionWorker.WorkerReportsProgress = true;
            this.SpeditionWorker.WorkerSupportsCancellation = true;
            this.SpeditionWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SpeditionWorker_DoWork);
            this.SpeditionWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.SpeditionWorker_RunWorkerCompleted);
            this.SpeditionWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.SpeditionWorker_ProgressChanged);
            // 
            // ImportaDaExcelToolStripMenuItem
            // 
            this.ImportaDaExcelToolStripMenuItem.Name = "ImportaDaExcelToolStripMenuItem";
            this.ImportaDaExcelToolStripMenuItem.Size = new System.Drawing.Size(269, 22);
            this.ImportaDaExcelToolStripMenuItem.Click += new System.EventHandler(this.ImportaDaExcelToolStripMenuItem_Click);
            // 
            // DeleteAllMessagesToolStripMenuItem
            // 
            this.DeleteAllMessagesToolStripMenuItem.Name = "DeleteAllMessagesToolStripMenuItem";
            this.DeleteAllMessagesToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.DeleteAllMessagesToolStripMenuItem.Click += new System.EventHandler(this.DeleteAllMessagesToolStripMenuItem_Click);
            // 
            // nuovaCartellaToolStripTreeMenuItem
            // 
            this.nuovaCartellaToolStripTreeMenuItem.Name = "nuovaCartellaToolStripTreeMenuItem";
            this.nuovaCartellaToolStripTreeMenuItem.Size = new System.Drawing.Size(167, 22);
            this.nuovaCartellaToolStripTreeMenuItem.Click += new System.EventHandler(this.nuovaCartellaToolStripTreeMenuItem_Click);
            // 
            // eliminaCartellaToolStripMenuItem
            // 
            this.eliminaCartellaToolStripMenuItem.Name = "eliminaCartellaToolStripMenuItem";
            this.eliminaCartellaToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.eliminaCartellaToolStripMenuItem.Click += new System.EventHandler(this.eliminaCartellaToolStripMenuItem_Click);
            // 
            // rinominaToolStripMenuItem
            // 
            this.rinominaToolStripMenuItem.Name = "rinominaToolStripMenuItem";
            this.rinominaToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.rinominaToolStripMenuItem.Click += new System.EventHandler(this.rinominaToolStripMenuItem_Click);
            // 
            // condividiRubricaToolStripMenuItem
            // 
            this.condividiRubricaToolStripMenuItem.Name = "condividiRubricaToolStripMenuItem";
            this.condividiRubricaToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.condividiRubricaToolStripMenuItem.Visible = false;
            this.condividiRubricaToolStripMenuItem.Click += new System.EventHandler(this.condividiRubricaToolStripMenuItem_Click);
            // 
            // Enterprise
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(859, 503);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Enterprise";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Home_Pb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecipientsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQueuedMessages)).EndInit();
            this.contextTreeMenuStrip.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ContactsMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
