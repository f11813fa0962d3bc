using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SytaNor.Framework.Utility;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.BusinessLogic;
using WOSI.NET.inTELIPhone;
using System.Reflection;
using System.IO;
using System.Data.SqlClient;

namespace SytaNor.Clients.CommonForms
{
    /// <summary>
    /// While the activation panel is shown, ipClient is null, and the controls that use it are
    /// hidden together with tabControlVoip and the Call and Hang up buttons. ProcessCmdKey and
    /// VoipForm_FormClosing check ipClient for null themselves.
    /// </summary>
    public class VoipForm : Form
    {
        #region ControlsDeclaration

        /// <summary>
        /// The designer container that notifyIcon1 is created in, so Dispose releases the tray icon
        /// through it. Controls are released by the base form through its Controls collection.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TabPage Telefono;
        /// <summary>
        /// These are the twelve keypad buttons. Their click handlers show that button10 is star,
        /// button11 is zero and button12 is pound, and each other button sends the digit in its own
        /// name.
        /// </summary>
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        /// <summary>
        /// Its Visible flag is also state. The designer sets it to true, minimizing leaves it true,
        /// and only VoipForm_FormClosing sets it to false.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.TabControl tabControlVoip;
        private System.Windows.Forms.TabPage Opzioni;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.CheckBox muteOutput;
        private System.Windows.Forms.TrackBar outputVolume;
        private System.Windows.Forms.CheckBox muteInput;
        private System.Windows.Forms.ComboBox listOutputDevices;
        private System.Windows.Forms.TrackBar inputVolume;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel btnAudioTuning;
        private System.Windows.Forms.Button btnRecipients;
        private System.Windows.Forms.Button btnAddRecipient;
        private System.Windows.Forms.TextBox txtDest;
        private System.Windows.Forms.ComboBox listInputDevices;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnChiama;
        private System.Windows.Forms.ToolStripButton btnAggancia;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.Button btnAttiva;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// It is placed at the same y offset of 26 as tabControlVoip, so the two overlap.
        /// ShowActivation and ShowSoftPhone keep exactly one of them visible.
        /// </summary>
        private System.Windows.Forms.Panel panelAttivazione;
        private System.Windows.Forms.Button btnMic;
        private System.Windows.Forms.Button btnSpeaker;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Its text is the localized prefix set in the constructor, with the account's display name
        /// appended by ShowSoftPhone or RefreshProfile.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel lblSytaNorNumber;

        #endregion

        #region Declarations

        /// <summary>
        /// GetInstance sets it once and nothing in this class clears it, so the same form object is
        /// reused for every later request.
        /// </summary>
        private static VoipForm _formInstance;
        private SIPProfile _sipProfile;
        /// <summary>
        /// A new manager is created for each Call and dropped right after the number has been
        /// normalised.
        /// </summary>
        private SytaNorManager _manager;
        /// <summary>
        /// The latest account from the server. The constructor, RefreshProfile and btnAttiva_Click
        /// replace it, and Call reads its ProviderName.
        /// </summary>
        private SytaNor.Framework.EntitiesAndCollections.Entities.VoipAccount vp;
        private SytaNor.Framework.EntitiesAndCollections.Entities.UserAccount _userAccount;
        /// <summary>
        /// Read once from the settings in the constructor. It is used as the balloon title and as a
        /// message box title.
        /// </summary>
        private string _appTitle = String.Empty;
        /// <summary>
        /// The backing field of RecipientNumber. Only ShowSoftPhone reads it, and
        /// VoipForm_FormClosing empties it after ending a call.
        /// </summary>
        private string _number = String.Empty;
        /// <summary>
        /// Null until ShowSoftPhone builds it. VoipForm_FormClosing only unregisters the profile,
        /// so RefreshProfile registers the same client object again on reopen.
        /// </summary>
        inTELIPhoneClient ipClient;
        /// <summary>
        /// Created in ShowSoftPhone and used only by PlayRing and StopRing. Incoming calls and
        /// transfers reach those methods only through handlers that ShowSoftPhone wires after this
        /// assignment.
        /// </summary>
        SytaNor.Framework.Utility.MP3Player mplayer;
        private LocalizationManager _localizationManager;

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The container is disposed before the base form, so the tray icon is removed along with
        /// the window controls. It is skipped when Dispose runs from the finalizer (disposing
        /// false).
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed 360 by 497 window with the toolbar on top. Below it sit the two-tab
        /// control (the Telefono keypad and the Opzioni audio settings) and the activation panel,
        /// in the same place. The mute check boxes sit at x 453, beyond the 338-pixel width of the
        /// group box that holds them. The tray icon starts out visible, which OnVisibleChanged
        /// relies on at the first show.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VoipForm));
            this.Telefono = new System.Windows.Forms.TabPage();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblSytaNorNumber = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtDest = new System.Windows.Forms.TextBox();
            this.btnAddRecipient = new System.Windows.Forms.Button();
            this.btnRecipients = new System.Windows.Forms.Button();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.button6 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.panelAttivazione = new System.Windows.Forms.Panel();
            this.btnAttiva = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.tabControlVoip = new System.Windows.Forms.TabControl();
            this.Opzioni = new System.Windows.Forms.TabPage();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnMic = new System.Windows.Forms.Button();
            this.btnSpeaker = new System.Windows.Forms.Button();
            this.listInputDevices = new System.Windows.Forms.ComboBox();
            this.btnAudioTuning = new System.Windows.Forms.LinkLabel();
            this.muteOutput = new System.Windows.Forms.CheckBox();
            this.outputVolume = new System.Windows.Forms.TrackBar();
            this.inputVolume = new System.Windows.Forms.TrackBar();
            this.muteInput = new System.Windows.Forms.CheckBox();
            this.listOutputDevices = new System.Windows.Forms.ComboBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnChiama = new System.Windows.Forms.ToolStripButton();
            this.btnAggancia = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.Telefono.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panelAttivazione.SuspendLayout();
            this.tabControlVoip.SuspendLayout();
            this.Opzioni.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outputVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputVolume)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Telefono
            // 
            this.Telefono.BackColor = System.Drawing.SystemColors.Control;
            this.Telefono.Controls.Add(this.statusStrip1);
            this.Telefono.Controls.Add(this.txtDest);
            this.Telefono.Controls.Add(this.btnAddRecipient);
            this.Telefono.Controls.Add(this.btnRecipients);
            this.Telefono.Controls.Add(this.txtInfo);
            this.Telefono.Controls.Add(this.label4);
            this.Telefono.Controls.Add(this.button6);
            this.Telefono.Controls.Add(this.button2);
            this.Telefono.Controls.Add(this.button3);
            this.Telefono.Controls.Add(this.button9);
            this.Telefono.Controls.Add(this.button1);
            this.Telefono.Controls.Add(this.button12);
            this.Telefono.Controls.Add(this.button10);
            this.Telefono.Controls.Add(this.button5);
            this.Telefono.Controls.Add(this.button11);
            this.Telefono.Controls.Add(this.button4);
            this.Telefono.Controls.Add(this.button7);
            this.Telefono.Controls.Add(this.button8);
            this.Telefono.Location = new System.Drawing.Point(4, 22);
            this.Telefono.Margin = new System.Windows.Forms.Padding(0);
            this.Telefono.Name = "Telefono";
            this.Telefono.Size = new System.Drawing.Size(352, 445);
            this.Telefono.TabIndex = 0;
            this.Telefono.Text = "Telefono";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSytaNorNumber});
            this.statusStrip1.Location = new System.Drawing.Point(0, 423);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(352, 22);
            this.statusStrip1.TabIndex = 26;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblSytaNorNumber
            // 
            this.lblSytaNorNumber.Name = "lblSytaNorNumber";
            this.lblSytaNorNumber.Size = new System.Drawing.Size(118, 17);
            // 
            // txtDest
            // 
            this.txtDest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDest.BackColor = System.Drawing.Color.White;
            this.txtDest.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDest.Location = new System.Drawing.Point(39, 47);
            this.txtDest.Name = "txtDest";
            this.txtDest.Size = new System.Drawing.Size(275, 37);
            this.txtDest.TabIndex = 25;
            this.txtDest.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDest_KeyDown);
            // 
            // btnAddRecipient
            // 
            this.btnAddRecipient.CausesValidation = false;
            this.btnAddRecipient.FlatAppearance.BorderSize = 0;
            this.btnAddRecipient.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Yellow;
            this.btnAddRecipient.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddRecipient.ForeColor = System.Drawing.Color.Blue;
            this.btnAddRecipient.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddRecipient.Location = new System.Drawing.Point(21, 9);
            this.btnAddRecipient.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnAddRecipient.Name = "btnAddRecipient";
            this.btnAddRecipient.Size = new System.Drawing.Size(142, 23);
            this.btnAddRecipient.TabIndex = 24;
            this.btnAddRecipient.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddRecipient.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAddRecipient.UseVisualStyleBackColor = false;
            this.btnAddRecipient.Click += new System.EventHandler(this.btnAddRecipient_Click);
            // 
            // btnRecipients
            // 
            this.btnRecipients.CausesValidation = false;
            this.btnRecipients.FlatAppearance.BorderSize = 0;
            this.btnRecipients.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Yellow;
            this.btnRecipients.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRecipients.ForeColor = System.Drawing.Color.Blue;
            this.btnRecipients.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecipients.Location = new System.Drawing.Point(189, 9);
            this.btnRecipients.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnRecipients.Name = "btnRecipients";
            this.btnRecipients.Size = new System.Drawing.Size(142, 23);
            this.btnRecipients.TabIndex = 23;
            this.btnRecipients.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRecipients.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRecipients.UseVisualStyleBackColor = false;
            this.btnRecipients.Click += new System.EventHandler(this.btnRecipients_Click);
            // 
            // txtInfo
            // 
            this.txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInfo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtInfo.CausesValidation = false;
            this.txtInfo.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInfo.ForeColor = System.Drawing.Color.DimGray;
            this.txtInfo.Location = new System.Drawing.Point(8, 371);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.Size = new System.Drawing.Size(336, 45);
            this.txtInfo.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 355);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 13);
            this.label4.TabIndex = 22;
            // 
            // button6
            // 
            this.button6.BackColor = System.Drawing.SystemColors.Control;
            this.button6.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.button6.FlatAppearance.BorderSize = 0;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6.Font = new System.Drawing.Font("Arial Rounded MT Bold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button6.Location = new System.Drawing.Point(208, 156);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(58, 60);
            this.button6.TabIndex = 7;
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.SystemColors.Control;
            this.button2.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("Arial Rounded MT Bold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new System.Drawing.Point(144, 90);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(58, 60);
            this.button2.TabIndex = 3;
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.SystemColors.Control;
            this.button3.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Font = new System.Drawing.Font("Arial Rounded MT Bold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button3.Location = new System.Drawing.Point(208, 90);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(58, 60);
            this.button3.TabIndex = 4;
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button9
            // 
            this.button9.BackColor = System.Drawing.SystemColors.Control;
            this.button9.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.button9.FlatAppearance.BorderSize = 0;
            this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button9.Font = new System.Drawing.Font("Arial Rounded MT Bold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button9.Location = new System.Drawing.Point(208, 222);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(58, 60);
            this.button9.TabIndex = 10;
            this.button9.UseVisualStyleBackColor = false;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Arial Rounded MT Bold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(80, 90);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(58, 60);
            this.button1.TabIndex = 2;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button12
            // 
            this.button12.BackColor = System.Drawing.SystemColors.Control;
            this.button12.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.button12.FlatAppearance.BorderSize = 0;
            this.button12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button12.Font = new System.Drawing.Font("Arial Rounded MT Bold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button12.Location = new System.Drawing.Point(208, 288);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(58, 60);
            this.button12.TabIndex = 10;
            this.button12.UseVisualStyleBackColor = false;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button10
            // 
            this.button10.BackColor = System.Drawing.SystemColors.Control;
            this.button10.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.button10.FlatAppearance.BorderSize = 0;
            this.button10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button10.Font = new System.Drawing.Font("Arial Rounded MT Bold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button10.Location = new System.Drawing.Point(80, 288);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(58, 60);
            this.button10.TabIndex = 8;
            this.button10.UseVisualStyleBackColor = false;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button5
            // 
            this.button5.BackColor = System.Drawing.SystemColors.Control;
            this.button5.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.button5.FlatAppearance.BorderSize = 0;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.Font = new System.Drawing.Font("Arial Rounded MT Bold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button5.Location = new System.Drawing.Point(144, 156);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(58, 60);
            this.button5.TabIndex = 6;
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button11
            // 
            this.button11.BackColor = System.Drawing.SystemColors.Control;
            this.button11.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.button11.FlatAppearance.BorderSize = 0;
            this.button11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button11.Font = new System.Drawing.Font("Arial Rounded MT Bold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button11.Location = new System.Drawing.Point(144, 288);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(58, 60);
            this.button11.TabIndex = 9;
            this.button11.UseVisualStyleBackColor = false;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.SystemColors.Control;
            this.button4.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.button4.FlatAppearance.BorderSize = 0;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.Font = new System.Drawing.Font("Arial Rounded MT Bold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button4.Location = new System.Drawing.Point(80, 156);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(58, 60);
            this.button4.TabIndex = 5;
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.SystemColors.Control;
            this.button7.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.button7.FlatAppearance.BorderSize = 0;
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7.Font = new System.Drawing.Font("Arial Rounded MT Bold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7.Location = new System.Drawing.Point(80, 222);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(58, 60);
            this.button7.TabIndex = 8;
            this.button7.UseVisualStyleBackColor = false;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.BackColor = System.Drawing.SystemColors.Control;
            this.button8.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.button8.FlatAppearance.BorderSize = 0;
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8.Font = new System.Drawing.Font("Arial Rounded MT Bold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button8.Location = new System.Drawing.Point(144, 222);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(58, 60);
            this.button8.TabIndex = 9;
            this.button8.UseVisualStyleBackColor = false;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // panelAttivazione
            // 
            this.panelAttivazione.Controls.Add(this.btnAttiva);
            this.panelAttivazione.Controls.Add(this.label5);
            this.panelAttivazione.Location = new System.Drawing.Point(0, 26);
            this.panelAttivazione.Name = "panelAttivazione";
            this.panelAttivazione.Size = new System.Drawing.Size(360, 150);
            this.panelAttivazione.TabIndex = 18;
            // 
            // btnAttiva
            // 
            this.btnAttiva.Location = new System.Drawing.Point(116, 112);
            this.btnAttiva.Name = "btnAttiva";
            this.btnAttiva.Size = new System.Drawing.Size(133, 26);
            this.btnAttiva.TabIndex = 1;
            this.btnAttiva.UseVisualStyleBackColor = true;
            this.btnAttiva.Click += new System.EventHandler(this.btnAttiva_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(8, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(345, 99);
            this.label5.TabIndex = 0;
            this.label5.Text = resources.GetString("label5.Text");
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            // 
            // tabControlVoip
            // 
            this.tabControlVoip.Controls.Add(this.Telefono);
            this.tabControlVoip.Controls.Add(this.Opzioni);
            this.tabControlVoip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControlVoip.Location = new System.Drawing.Point(0, 26);
            this.tabControlVoip.Name = "tabControlVoip";
            this.tabControlVoip.SelectedIndex = 0;
            this.tabControlVoip.Size = new System.Drawing.Size(360, 471);
            this.tabControlVoip.TabIndex = 15;
            // 
            // Opzioni
            // 
            this.Opzioni.BackColor = System.Drawing.SystemColors.Control;
            this.Opzioni.Controls.Add(this.txtLog);
            this.Opzioni.Controls.Add(this.label3);
            this.Opzioni.Controls.Add(this.groupBox1);
            this.Opzioni.Location = new System.Drawing.Point(4, 22);
            this.Opzioni.Name = "Opzioni";
            this.Opzioni.Padding = new System.Windows.Forms.Padding(3);
            this.Opzioni.Size = new System.Drawing.Size(352, 445);
            this.Opzioni.TabIndex = 1;
            // 
            // txtLog
            // 
            this.txtLog.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtLog.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLog.Location = new System.Drawing.Point(8, 249);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.Size = new System.Drawing.Size(336, 158);
            this.txtLog.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 233);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 13);
            this.label3.TabIndex = 10;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnMic);
            this.groupBox1.Controls.Add(this.btnSpeaker);
            this.groupBox1.Controls.Add(this.listInputDevices);
            this.groupBox1.Controls.Add(this.btnAudioTuning);
            this.groupBox1.Controls.Add(this.muteOutput);
            this.groupBox1.Controls.Add(this.outputVolume);
            this.groupBox1.Controls.Add(this.inputVolume);
            this.groupBox1.Controls.Add(this.muteInput);
            this.groupBox1.Controls.Add(this.listOutputDevices);
            this.groupBox1.Location = new System.Drawing.Point(8, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(338, 213);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            // 
            // btnMic
            // 
            this.btnMic.CausesValidation = false;
            this.btnMic.FlatAppearance.BorderSize = 0;
            this.btnMic.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnMic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMic.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMic.Location = new System.Drawing.Point(3, 30);
            this.btnMic.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnMic.Name = "btnMic";
            this.btnMic.Size = new System.Drawing.Size(110, 23);
            this.btnMic.TabIndex = 26;
            this.btnMic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMic.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMic.UseVisualStyleBackColor = false;
            // 
            // btnSpeaker
            // 
            this.btnSpeaker.CausesValidation = false;
            this.btnSpeaker.FlatAppearance.BorderSize = 0;
            this.btnSpeaker.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.btnSpeaker.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSpeaker.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSpeaker.Location = new System.Drawing.Point(3, 110);
            this.btnSpeaker.Margin = new System.Windows.Forms.Padding(25, 3, 25, 3);
            this.btnSpeaker.Name = "btnSpeaker";
            this.btnSpeaker.Size = new System.Drawing.Size(110, 23);
            this.btnSpeaker.TabIndex = 25;
            this.btnSpeaker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSpeaker.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSpeaker.UseVisualStyleBackColor = false;
            // 
            // listInputDevices
            // 
            this.listInputDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listInputDevices.FormattingEnabled = true;
            this.listInputDevices.Location = new System.Drawing.Point(117, 32);
            this.listInputDevices.Name = "listInputDevices";
            this.listInputDevices.Size = new System.Drawing.Size(207, 21);
            this.listInputDevices.TabIndex = 10;
            this.listInputDevices.SelectedIndexChanged += new System.EventHandler(this.listInputDevices_SelectedIndexChanged);
            // 
            // btnAudioTuning
            // 
            this.btnAudioTuning.AutoSize = true;
            this.btnAudioTuning.Location = new System.Drawing.Point(101, 187);
            this.btnAudioTuning.Name = "btnAudioTuning";
            this.btnAudioTuning.Size = new System.Drawing.Size(224, 13);
            this.btnAudioTuning.TabIndex = 8;
            this.btnAudioTuning.TabStop = true;
            this.btnAudioTuning.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnAudioTuning_LinkClicked);
            // 
            // muteOutput
            // 
            this.muteOutput.AutoSize = true;
            this.muteOutput.Location = new System.Drawing.Point(453, 65);
            this.muteOutput.Name = "muteOutput";
            this.muteOutput.Size = new System.Drawing.Size(50, 17);
            this.muteOutput.TabIndex = 7;
            this.muteOutput.UseVisualStyleBackColor = true;
            this.muteOutput.CheckedChanged += new System.EventHandler(this.muteOutput_CheckedChanged);
            // 
            // outputVolume
            // 
            this.outputVolume.Location = new System.Drawing.Point(6, 139);
            this.outputVolume.Maximum = 255;
            this.outputVolume.Name = "outputVolume";
            this.outputVolume.Size = new System.Drawing.Size(318, 45);
            this.outputVolume.TabIndex = 6;
            this.outputVolume.TickFrequency = 15;
            this.outputVolume.Scroll += new System.EventHandler(this.outputVolume_Scroll);
            // 
            // inputVolume
            // 
            this.inputVolume.Location = new System.Drawing.Point(6, 59);
            this.inputVolume.Maximum = 255;
            this.inputVolume.Name = "inputVolume";
            this.inputVolume.Size = new System.Drawing.Size(318, 45);
            this.inputVolume.TabIndex = 2;
            this.inputVolume.TickFrequency = 15;
            this.inputVolume.Scroll += new System.EventHandler(this.inputVolume_Scroll);
            // 
            // muteInput
            // 
            this.muteInput.AutoSize = true;
            this.muteInput.Location = new System.Drawing.Point(453, 34);
            this.muteInput.Name = "muteInput";
            this.muteInput.Size = new System.Drawing.Size(50, 17);
            this.muteInput.TabIndex = 5;
            this.muteInput.UseVisualStyleBackColor = true;
            this.muteInput.CheckedChanged += new System.EventHandler(this.muteInput_CheckedChanged);
            // 
            // listOutputDevices
            // 
            this.listOutputDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.listOutputDevices.FormattingEnabled = true;
            this.listOutputDevices.Location = new System.Drawing.Point(117, 112);
            this.listOutputDevices.Name = "listOutputDevices";
            this.listOutputDevices.Size = new System.Drawing.Size(207, 21);
            this.listOutputDevices.TabIndex = 4;
            this.listOutputDevices.SelectedIndexChanged += new System.EventHandler(this.listOutputDevices_SelectedIndexChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnChiama,
            this.btnAggancia,
            this.btnClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(360, 25);
            this.toolStrip1.TabIndex = 16;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnChiama
            // 
            this.btnChiama.Name = "btnChiama";
            this.btnChiama.Size = new System.Drawing.Size(52, 22);
            this.btnChiama.Click += new System.EventHandler(this.btnChiama_Click);
            // 
            // btnAggancia
            // 
            this.btnAggancia.Name = "btnAggancia";
            this.btnAggancia.Size = new System.Drawing.Size(61, 22);
            this.btnAggancia.Click += new System.EventHandler(this.btnAggancia_Click);
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(46, 22);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // VoipForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(360, 497);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.tabControlVoip);
            this.Controls.Add(this.panelAttivazione);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "VoipForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.VoipForm_Load);
            this.Move += new System.EventHandler(this.Form1_Move);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VoipForm_FormClosing);
            this.Telefono.ResumeLayout(false);
            this.Telefono.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelAttivazione.ResumeLayout(false);
            this.tabControlVoip.ResumeLayout(false);
            this.Opzioni.ResumeLayout(false);
            this.Opzioni.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outputVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputVolume)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Set this before the softphone is built. ShowSoftPhone copies a non-empty value into
        /// txtDest. After construction, that happens again only when btnAttiva_Click calls
        /// ShowSoftPhone.
        /// </summary>
        public string RecipientNumber
        {
            get { return _number; }
            set { _number = value; }
        }

        /// <summary>
        /// Only the first call creates the form. Later calls return the same instance and ignore
        /// the account and localization arguments they are passed.
        /// </summary>
        public static VoipForm GetInstance(UserAccount UserAccount, LocalizationManager Manager)
        {

            if (_formInstance == null)
            {
                _formInstance = new VoipForm(UserAccount, Manager);
            }

            return _formInstance;
        }


        /// <summary>
        /// The constructor decides between the activation panel and the softphone, based on whether
        /// the server configuration for this user is valid.
        /// </summary>
        protected VoipForm( UserAccount UserAccount, LocalizationManager Manager)
        {
            _userAccount = UserAccount;
            _localizationManager = Manager;

            ////Get intro from xml config file
            _appTitle = SettingsManager.GetString("App_Title");

            // InitializeComponent must run before the translations below, because they set text on
            // controls it creates.
            InitializeComponent();

            //Translation
            this.lblSytaNorNumber.Text = _localizationManager.GetString("Form_Voip_lblSytaNorNumber");
            this.btnAddRecipient.Text = _localizationManager.GetString("btnAddRecipient_Text");
            this.btnRecipients.Text = _localizationManager.GetString("Voip_Form_btnRubrica");
            this.label4.Text = _localizationManager.GetString("Voip_Form_label4");
            this.btnAttiva.Text = _localizationManager.GetString("Voip_Form_btnAttiva");
            this.Opzioni.Text = _localizationManager.GetString("ExportToExcel_groupBox1");
            this.label3.Text = _localizationManager.GetString("Voip_Form_label3");
            this.groupBox1.Text = _localizationManager.GetString("Voip_Form_groupBox1");
            this.btnMic.Text = _localizationManager.GetString("Voip_Form_btnMic");
            this.btnSpeaker.Text = _localizationManager.GetString("Voip_Form_btnSpeaker");
            this.btnAudioTuning.Text = _localizationManager.GetString("Voip_Form_btnAudioTuning");
            this.muteOutput.Text = _localizationManager.GetString("Voip_Form_muteOutput");
            this.muteInput.Text = _localizationManager.GetString("Voip_Form_muteOutput");
            this.btnChiama.Text = _localizationManager.GetString("Voip_Form_btnChiama");
            this.btnAggancia.Text = _localizationManager.GetString("Voip_Form_btnAggancia");
            this.btnClose.Text = _localizationManager.GetString("Voip_Form_btnClose");
            this.Text = _localizationManager.GetString("Voip_Form_Title");

            //VOIP. Show call panel or licence form. Get it from server.
            vp = SettingsManager.GetVoipConfiguration(_userAccount.Username, _userAccount.Password);
            // When the account is not valid, ipClient is never created here. The SIP client
            // appears only after btnAttiva_Click gets a valid account.
            if(!vp.IsValid)
                ShowActivation();
            else
                ShowSoftPhone(vp);
        }

        #endregion

        #region register / new registaion / call / incoming call
        /// <summary>
        /// The configuration is fetched again from the server, and the client unregisters before
        /// the new values are copied in and registered. Registering without unregistering first
        /// would leave the old profile active.
        /// </summary>
        private void RefreshProfile()
        {
            // The credentials come from the UserAccount given at construction, so the server
            // always sees the same user. Only the returned SIP settings can change between
            // reopenings.
            vp = SettingsManager.GetVoipConfiguration(_userAccount.Username, _userAccount.Password);
            ipClient.UnregisterProfile();
            _sipProfile = new SIPProfile();
            // ShowSoftPhone sets the same seven profile fields. A field set in only one of the two
            // places would make the first registration differ from the one done after a reopen.
            ipClient.Profile.DisplayName = vp.DisplayName;
            ipClient.Profile.Username = vp.Username;
            ipClient.Profile.AuthUsername = vp.AuthUsername;
            ipClient.Profile.AuthPassword = vp.AuthPassword;
            ipClient.Profile.DomainRealm = vp.DomainRealm;
            ipClient.Profile.SIPProxyServer = vp.SIPProxyServer;
            ipClient.Profile.SIPRegistrarServer = vp.SIPRegistrarServer;
            WriteToLog("Sending register Request");
            // The outcome arrives later through ProfileRegistered or ProfileRegistrationError.
            // Both only write to the log, so a failed registration leaves the softphone on screen.
            ipClient.RegisterProfile();
            // The display name is appended to the label, not assigned. This relies on
            // VoipForm_FormClosing having reset the label beforehand.
            lblSytaNorNumber.Text += vp.DisplayName;
        }

        /// <summary>
        /// The profile is refreshed only when the form becomes visible while the tray icon is
        /// hidden, which means after the form was closed. Restoring from a minimize leaves the icon visible,
        /// so no re-registration happens then.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // At the very first show the icon is already visible because the designer sets it. The
            // registration made in ShowSoftPhone is therefore not repeated at startup.
            if (Visible == true && notifyIcon1.Visible == false)
            {
                // ipClient is null for a form that was never activated, so reopening it only
                // restores the tray icon.
                if (ipClient != null)
                {
                    RefreshProfile();
                }
                // Setting the icon visible again here means the Hide and Show calls of Form1_Move
                // during minimize and restore do not count as a reopen.
                notifyIcon1.Visible = true;
            }
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Closing is always cancelled and the form is only hidden, so the single instance from
        /// GetInstance survives. VoipForm_FormClosing then unregisters the SIP profile and resets
        /// the number label, so the next RefreshProfile does not append the display name twice.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// All calls use line 1 only. Nothing is dialled while that line is busy.
        /// </summary>
        private void Call(string number)
        {
            // The busy check comes first, so a press during a call returns without changing the
            // buttons or writing any message.
            if (ipClient.LineInUse(1)) return; // active call
            // Numbers shorter than two characters are ignored. An empty box or a single digit
            // never places a call.
            if (number.Length < 2) return; // do not call empty number

            // The toolbar is switched before dialling. ipClient_CallEnded, ipClient_CallFailed and
            // btnAggancia_Click switch it back.
            btnChiama.Visible = false;
            btnAggancia.Visible = true;
            WriteToInfo(_localizationManager.GetString("Voip_Form_CallInfo_Message_Part1") + number + _localizationManager.GetString("Voip_Form_CallInfo_Message_Part2"));
            _manager = new SytaNorManager();
            // The dialled number is normalised through the manager for the account's provider
            // before it is sent. What the user typed is shown in the info text unchanged.
            number = _manager.CheckPhoneNumber(number, vp.ProviderName);
            _manager = null;
            WriteToLog("Line count: " + ipClient.LineCount);
            // Progress comes back through the CallTrying, CallConnected, CallFailed and CallEnded
            // handlers, which all report on the line number the event gives.
            ipClient.Call(1, number);
        }

        #endregion

        #region logger
        private void WriteToLog(string text)
        {
            // The newest text goes on top. Writing "A" and then "B" to an empty box leaves
            // "B\r\nA\r\n".
            txtLog.Text = text + "\r\n" + txtLog.Text;
        }

        private void WriteToInfo(string text)
        {
            // Same prepend rule as WriteToLog. VoipForm_FormClosing empties this box when the
            // window is closed, and the log is kept.
            txtInfo.Text = text + "\r\n" + txtInfo.Text;
        }
        #endregion

        /// <summary>
        /// Only Close stays on the toolbar, and the tab control is swapped for the activation
        /// panel. ipClient is left as it is.
        /// </summary>
        private void ShowActivation()
        {
            btnChiama.Visible = false;
            btnAggancia.Visible = false;
            btnClose.Visible = true;

            tabControlVoip.Visible = false;
            panelAttivazione.Visible = true;
        }

        /// <summary>
        /// This sets up the SIP client. It wires the events before registering, so
        /// ProfileRegistered and ProfileRegistrationError from this registration reach the
        /// handlers.
        /// </summary>
        private void ShowSoftPhone(SytaNor.Framework.EntitiesAndCollections.Entities.VoipAccount vp)
        {
            // mp3Player
            mplayer = new SytaNor.Framework.Utility.MP3Player();

            // Hang up appears only once a call is placed or accepted. Close is hidden, so the form
            // is closed with Escape or the window's close box.
            btnChiama.Visible = true ;
            btnAggancia.Visible = false;
            btnClose.Visible = false ;

            tabControlVoip.Visible = true;
            panelAttivazione.Visible = false;

            // Only the client constructor is guarded. On failure the full exception text is shown,
            // then a localized error. Close is called, which OnClosing turns into hiding, and the
            // method returns before any event is wired.
            try
            {
                // The client is created with STUN NAT traversal.
                ipClient = new inTELIPhoneClient(NATTraversalType.STUN, "stun.xten.com");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                MessageBox.Show(_localizationManager.GetString("Voip_Form_ShowSoftPhone_Message1"), _localizationManager.GetString("label1_Text"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }
            
            // Each ShowSoftPhone call builds a new client and wires these twelve handlers to it.
            ipClient.AuthorizationError += new EventHandler(ipClient_AuthorizationError);
            ipClient.CallConnected += new CallStateEventHandler(ipClient_CallConnected);
            ipClient.CallEnded += new CallStateEventHandler(ipClient_CallEnded);
            ipClient.CallFailed += new CallFailedEventHandler(ipClient_CallFailed);
            ipClient.IncomingCall += new IncomingCallEventHandler(ipClient_IncomingCall);
            ipClient.ProfileRegistered += new SIPProfileEventHandler(ipClient_ProfileRegistered);
            ipClient.ProfileRegistrationError += new SIPProfileEventHandler(ipClient_ProfileRegistrationError);
            ipClient.ProfileUnregistered += new SIPProfileEventHandler(ipClient_ProfileUnregistered);
            ipClient.TransferFailed += new CallStateEventHandler(ipClient_TransferFailed);
            ipClient.TransferSucceeded += new CallStateEventHandler(ipClient_TransferSucceeded);
            ipClient.CallTrying += new CallStateEventHandler(ipClient_CallTrying);
            ipClient.IncomingTransfer += new IncomingCallEventHandler(ipClient_IncomingTransfer);

            // licence registration of the VOIP library
            ipClient.Register("Example Licensee", "XXXX-XXXX-XXXX-XXXX");

            // This vp is the parameter, which hides the field of the same name. Both callers pass
            // the field itself.
            ipClient.Profile.DisplayName = vp.DisplayName;
            ipClient.Profile.Username = vp.Username;
            ipClient.Profile.AuthUsername = vp.AuthUsername;
            ipClient.Profile.AuthPassword = vp.AuthPassword;
            ipClient.Profile.DomainRealm = vp.DomainRealm;
            ipClient.Profile.SIPProxyServer = vp.SIPProxyServer;
            ipClient.Profile.SIPRegistrarServer = vp.SIPRegistrarServer;
            WriteToLog("Sending register Request");
            // The result arrives through the ProfileRegistered or ProfileRegistrationError handler
            // wired above.
            ipClient.RegisterProfile();

            // Only PCMU, which is G.711 mu-law, is left enabled, and it is set as first priority.
            // Calls therefore negotiate that codec or fail.
            ipClient.AudioCodecs.DisableAllCodecs();
            ipClient.AudioCodecs.SetEnabled(AudioCodecType.PCMU, true);
            ipClient.AudioCodecs.SetToHighestPriority(AudioCodecType.PCMU);
            
            // Appended after the localized prefix that the constructor put on the label.
            lblSytaNorNumber.Text += vp.DisplayName;


            // enumerate audio devices
            listInputDevices.DataSource = ipClient.GetAudioInputDevices();
            listOutputDevices.DataSource = ipClient.GetAudioOutputDevices();
            // The trackbars run from 0 to 255 and are filled from the client's current values for
            // line 1.
            inputVolume.Value = ipClient.GetSoundVolume(1);
            // A TrackBar throws if it is given a value outside 0 to 255. Setting Value from code
            // does not raise Scroll, so nothing is written back to the client.
            outputVolume.Value = ipClient.GetOutputVolume(1);
            // CheckedChanged fires only when the value actually changes, and then it writes the
            // same value back through SetMuteInput or SetMuteOutput.
            muteInput.Checked = ipClient.GetMuteInput(1);
            muteOutput.Checked = ipClient.GetMuteOutput(1);

            // A number set through RecipientNumber before the softphone was built is pre-filled
            // into the destination box.
            if (!String.IsNullOrEmpty(_number))
            {
                txtDest.Text = _number;
            }
        }

        #region ipClient Event Handler

        private void ipClient_CallTemporarilyMoved(object sender, IncomingCallEventArgs e)
        {
            WriteToLog("CallTemporarilyMoved : " + e.LineNumber);
        }

        private void ipClient_CallOnHold(object sender, CallStateEventArgs e)
        {
            WriteToLog("CallOnHold : " + e.LineNumber);
        }

        private void ipClient_CallOffHold(object sender, CallStateEventArgs e)
        {
            WriteToLog("CallOffHold : " + e.LineNumber);
        }

        #endregion

        /// <summary>
        /// Keypad tones are played asynchronously from Resources. "asterisco" and "cancelletto" are
        /// the file names for the star and pound keys. Any other value plays nothing.
        /// </summary>
        void PlayDigitTone(String Tone)
        {
            // A new WSounds object is used for each tone. With SND_ASYNC the call returns while
            // the sound plays, so the keypad stays responsive.
            WSounds wsSNDS = new WSounds();
            switch (Tone)
            {
                case "1":
                    wsSNDS.Play(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6)
                        + "\\Resources\\1.wav", wsSNDS.SND_ASYNC);
                        break;
                case "2":
                    wsSNDS.Play(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6)
                        + "\\Resources\\2.wav", wsSNDS.SND_ASYNC);
                        break;
                case "3":
                    wsSNDS.Play(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6)
                        + "\\Resources\\3.wav", wsSNDS.SND_ASYNC);
                        break;
                case "4":
                    wsSNDS.Play(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6)
                        + "\\Resources\\4.wav", wsSNDS.SND_ASYNC);
                        break;
                case "5":
                    wsSNDS.Play(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6)
                        + "\\Resources\\5.wav", wsSNDS.SND_ASYNC);
                        break;
                case "6":
                    wsSNDS.Play(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6)
                        + "\\Resources\\6.wav", wsSNDS.SND_ASYNC);
                        break;
                case "7":
                    wsSNDS.Play(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6)
                        + "\\Resources\\7.wav", wsSNDS.SND_ASYNC);
                        break;
                case "8":
                    wsSNDS.Play(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6)
                        + "\\Resources\\8.wav", wsSNDS.SND_ASYNC);
                        break;
                case "9":
                    wsSNDS.Play(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6)
                        + "\\Resources\\9.wav", wsSNDS.SND_ASYNC);
                        break;
                case "0":
                    wsSNDS.Play(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6)
                        + "\\Resources\\0.wav", wsSNDS.SND_ASYNC);
                        break;
                // Star and pound have named files, so callers pass these words and not "*" or "#".
                case "asterisco":
                    wsSNDS.Play(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6)
                        + "\\Resources\\asterisco.wav", wsSNDS.SND_ASYNC);
                    break;
                case "cancelletto":
                    wsSNDS.Play(
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6)
                        + "\\Resources\\cancelletto.wav", wsSNDS.SND_ASYNC);
                    break;
            }
        }

        void PlayRing()
        {
            try
            {
                // If the configured ringtone file does not exist, the exception thrown below sends
                // control to the catch, which plays the bundled Ring.wav instead. Any failure
                // opening the configured file takes the same fallback.
                string rington = SettingsManager.GetSetting("settings/voip/ringtone");
                // Opening comes before the existence check, so an error from Open also falls
                // through to the bundled ring.
                mplayer.Open(rington);
                // Looping keeps the ring going until StopRing is called from the accept, decline
                // or transfer-failed paths.
                mplayer.Looping = true;
                //Check wether the file exitsts
                if (new FileInfo(rington).Exists)
                {
                    mplayer.Play();
                }
                else
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                // The fallback path is built the same way as the keypad tones. If this Open fails
                // too, the exception leaves PlayRing and reaches the event handler that called it.
                mplayer.Open(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6) + "\\Resources\\Ring.wav");
                mplayer.Looping = true;
                mplayer.Play();
            }
        }

        void StopRing()
        {
            // Only playback stops. The next PlayRing opens the file again.
            mplayer.Stop();
        }

        #region dial buttons

        /// <summary>
        /// Each keypad button sends its digit as SIP out-of-band DTMF when line 1 is in a call, and
        /// always appends it to the destination box. During a call the box therefore keeps growing
        /// with the tones sent.
        /// </summary>
        void button1_Click(object sender, EventArgs e)
        {
            if (ipClient.LineInUse(1))
            {
                // The DTMF digit is sent before the local tone plays and before the text changes.
                ipClient.SendSIPOutofBandDTMF(1, "1");
            }
            PlayDigitTone("1");
            txtDest.Text += "1";
        }

        void button2_Click(object sender, EventArgs e)
        {
            if (ipClient.LineInUse(1))
            {
                ipClient.SendSIPOutofBandDTMF(1, "2");
            }
            PlayDigitTone("2");
            txtDest.Text += "2";
        }

        void button3_Click(object sender, EventArgs e)
        {
            if (ipClient.LineInUse(1))
            {
                ipClient.SendSIPOutofBandDTMF(1, "3");
            }
            PlayDigitTone("3");
            txtDest.Text += "3";
        }

        void button4_Click(object sender, EventArgs e)
        {
            if (ipClient.LineInUse(1))
            {
                ipClient.SendSIPOutofBandDTMF(1, "4");
            }
            PlayDigitTone("4");
            txtDest.Text += "4";
        }

        void button5_Click(object sender, EventArgs e)
        {
            if (ipClient.LineInUse(1))
            {
                ipClient.SendSIPOutofBandDTMF(1, "5");
            }
            PlayDigitTone("5");
            txtDest.Text += "5";
        }

        void button6_Click(object sender, EventArgs e)
        {
            if (ipClient.LineInUse(1))
            {
                ipClient.SendSIPOutofBandDTMF(1, "6");
            }
            PlayDigitTone("6");
            txtDest.Text += "6";
        }

        void button7_Click(object sender, EventArgs e)
        {
            if (ipClient.LineInUse(1))
            {
                ipClient.SendSIPOutofBandDTMF(1, "7");
            }
            PlayDigitTone("7");
            txtDest.Text += "7";
        }

        void button8_Click(object sender, EventArgs e)
        {
            if (ipClient.LineInUse(1))
            {
                ipClient.SendSIPOutofBandDTMF(1, "8");
            }
            PlayDigitTone("8");
            txtDest.Text += "8";
        }

        void button9_Click(object sender, EventArgs e)
        {
            if (ipClient.LineInUse(1))
            {
                ipClient.SendSIPOutofBandDTMF(1, "9");
            }
            PlayDigitTone("9");
            txtDest.Text += "9";
        }

        void button10_Click(object sender, EventArgs e)
        {
            if (ipClient.LineInUse(1))
            {
                // Star is sent as "*" over SIP, but the tone is requested by its file name
                // "asterisco".
                ipClient.SendSIPOutofBandDTMF(1, "*");
            }
            PlayDigitTone("asterisco");
            txtDest.Text += "*";
        }

        void button11_Click(object sender, EventArgs e)
        {
            if (ipClient.LineInUse(1))
            {
                // button11 is the zero key, which sits in the middle of the bottom keypad row.
                ipClient.SendSIPOutofBandDTMF(1, "0");
            }
            PlayDigitTone("0");
            txtDest.Text += "0";
        }

        void button12_Click(object sender, EventArgs e)
        {
            if (ipClient.LineInUse(1))
            {
                // Pound is sent as "#" and played through the "cancelletto" tone file.
                ipClient.SendSIPOutofBandDTMF(1, "#");
            }
            PlayDigitTone("cancelletto");
            txtDest.Text += "#";
        }

        #endregion

        #region toolbar

        void btnChiama_Click(object sender, EventArgs e)
        {
            // The box may hold a leading "+" added by txtDest_KeyDown. Call passes the whole text
            // to the number check.
            Call(txtDest.Text);
        }

        /// <summary>
        /// The Call button is restored even when no call is active, in which case only an info
        /// message is written.
        /// </summary>
        void btnAggancia_Click(object sender, EventArgs e)
        {
            btnChiama.Visible = true;
            btnAggancia.Visible = false;
            if (ipClient.LineInUse(1))
            {
                // EndCall only starts the hang-up. The CallEnded event that follows plays the
                // hang-up sound and sets the same button states again.
                ipClient.EndCall(1);
            }
            else
            {
                WriteToInfo(_localizationManager.GetString("Voip_Form_btnAggancia_Info"));
            }
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            // OnClosing cancels this, so the close ends in VoipForm_FormClosing, which hides the
            // window and unregisters the profile.
            this.Close();
        }

        #endregion

        void notifyIcon1_Click(object sender, EventArgs e)
        {
            // Minimizing hides the window through Form1_Move, so Show is needed before the state
            // goes back to Normal. A window that is only behind others is just activated.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
            }
            Activate();
            this.Focus();
        }

        private void VoipForm_Load(object sender, EventArgs e)
        {
            // Toolbar and keypad images come from SettingsManager when the form loads, after the
            // constructor has already chosen the activation or softphone layout.
            btnChiama.Image = SettingsManager.GetImage("chiama.png");
            btnAggancia.Image = SettingsManager.GetImage("aggancia.png");
            btnClose.Image = SettingsManager.GetImage("cancel.png");
            
            button1.Image = SettingsManager.GetImage("PulsantiTelefono_1.png");
            button2.Image = SettingsManager.GetImage("PulsantiTelefono_2.png");
            button3.Image = SettingsManager.GetImage("PulsantiTelefono_3.png");
            button4.Image = SettingsManager.GetImage("PulsantiTelefono_4.png");
            button5.Image = SettingsManager.GetImage("PulsantiTelefono_5.png");
            button6.Image = SettingsManager.GetImage("PulsantiTelefono_6.png");
            button7.Image = SettingsManager.GetImage("PulsantiTelefono_7.png");
            button8.Image = SettingsManager.GetImage("PulsantiTelefono_8.png");
            button9.Image = SettingsManager.GetImage("PulsantiTelefono_9.png");
            button10.Image = SettingsManager.GetImage("PulsantiTelefono_Asterisco.png");
            button11.Image = SettingsManager.GetImage("PulsantiTelefono_0.png");
            button12.Image = SettingsManager.GetImage("PulsantiTelefono_Cancelletto.png");

            this.Icon = SettingsManager.GetIcon("voip_ico.ico");

            // Recipients buttons
            this.btnAddRecipient.Image = SettingsManager.GetImage("user_add.png");
            this.btnRecipients.Image = SettingsManager.GetImage("vcard.png");

            this.btnSpeaker.Image = SettingsManager.GetImage("sound.png");
            this.btnMic.Image = SettingsManager.GetImage("microphone-vintage.png");

            this.lblSytaNorNumber.Image = SettingsManager.GetImage("information.png");
            this.lblSytaNorNumber.ImageAlign = ContentAlignment.MiddleLeft;

            // The audio tuning link is always hidden when the form loads.
            btnAudioTuning.Visible = false;

            // The tray tooltip and the balloon title use the same localized string.
            notifyIcon1.Text = _localizationManager.GetString("Voip_Form_notifyIcon1_BalloonTipTitle");
            notifyIcon1.BalloonTipTitle = _localizationManager.GetString("Voip_Form_notifyIcon1_BalloonTipTitle");

        }

        /// <summary>
        /// Minimizing hides the window to the tray and shows a 3-second balloon. The tray icon
        /// stays visible, so OnVisibleChanged does not re-register when the window comes back.
        /// </summary>
        private void Form1_Move(object sender, EventArgs e)
        {
            if(this == null)
                return;
            // Move is also raised when the window is minimized. For any other move, Show is called
            // on a window that is already visible and changes nothing.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
                // The balloon asks for 3000 milliseconds and uses _appTitle as its title.
                notifyIcon1.ShowBalloonTip(3000, _appTitle, _localizationManager.GetString("Voip_From_Move"), ToolTipIcon.Info);
            }
            else
                this.Show();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show(_localizationManager.GetString("Voip_From_FormClosing"), _appTitle , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ipClient.UnregisterProfile();
                lblSytaNorNumber.Text = _localizationManager.GetString("Form_Voip_lblSytaNorNumber");
                ipClient.Dispose();
                ipClient = null;
                GC.Collect();
            }
            else
            {
                e.Cancel = true;
            }
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {

            // 256 and 260 are the Win32 WM_KEYDOWN and WM_SYSKEYDOWN messages, so only key presses
            // are handled here and key-up and char messages pass straight through. The call to
            // base.ProcessCmdKey below still runs for every key, so this handling never swallows
            // the key.
            if(msg.Msg == 256 || msg.Msg == 260)
                   switch (keyData)
                   {
                       // Return only dials when line 1 is idle. Pressing it during a call does
                       // nothing here, so a call is never replaced by accident.
                       case Keys.Return:
                           // A null ipClient means the form was never activated, so Return does
                           // nothing there.
                           if (ipClient != null && !ipClient.LineInUse(1))
                           {
                               // The toolbar handler is called directly, so Return and the Call
                               // button always dial the same text.
                               btnChiama_Click(btnChiama, new EventArgs());
                           }
                           break;
                       // With a call on line 1, Escape asks first, defaulting to No, then hangs up
                       // and closes. Without a call it closes at once. Closing only hides the
                       // form, because OnClosing cancels it.
                       case Keys.Escape:
                           if (ipClient != null && ipClient.LineInUse(1))
                           {
                               // The prompt quotes the current destination text, which during a
                               // call may also hold the DTMF digits typed after dialling.
                               string messageText = _localizationManager.GetString("Voip_Form_ProcessCmdKey_part1") + txtDest.Text + _localizationManager.GetString("Voip_Form_ProcessCmdKey_part2");
                               string messageTitle = _localizationManager.GetString("LicenceFile_ErrorMessage_Title");

                               // With No as the default, pressing Enter or Escape again on the
                               // prompt keeps the call.
                               if (MessageBox.Show(messageText, messageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                               {
                                   //interrompo telefonata
                                   btnAggancia_Click(btnAggancia, new EventArgs());
                                   btnClose_Click(btnClose, new EventArgs());
                               }
                           }
                           else
                           {
                               //chiudo la voip se nn ci sono chiamate attive
                               btnClose_Click(btnClose, new EventArgs());
                           }
                           break;
                       // keyData carries modifier flags, but KeyEventArgs splits them off, so
                       // Shift+1 arrives as D1 and adds "1".
                       default:
                           // Every key other than Return and Escape is forwarded to the
                           // destination box's key handler, even when another control has focus.
                           // This is what lets the keypad be driven from the keyboard anywhere in
                           // the window.
                           txtDest_KeyDown(txtDest, new KeyEventArgs(keyData));
                           break;
                   }
            // Returning the base result, and not true, lets the focused control still receive
            // every key.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Keys are filtered here for both real key-downs in the box and keys forwarded from
        /// ProcessCmdKey. Plus is turned into a single leading "+". Anything that is not a digit, a
        /// navigation key or an editing key is suppressed.
        /// </summary>
        private void txtDest_KeyDown(object sender, KeyEventArgs e)
        {

            // Keys.Add is the numeric-pad plus and Oemplus is the main-keyboard plus key. Both go
            // through the same rule.
            if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Oemplus)
            {
                // The "+" is added only if the text has none yet, and always at the front.
                // Pressing it twice gives "+39..." once, not "++39...".
                if (txtDest.Text.IndexOf('+') < 0)
                {
                    txtDest.Text = "+" + txtDest.Text;
                   
                }
                txtDest.SelectionStart = txtDest.TextLength;
                // Suppressing stops the typed "+" from also being inserted at the caret after it
                // has been placed at the front.
                e.SuppressKeyPress = true;
                return; 
            }
            else if (e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete && e.KeyCode != Keys.Right && e.KeyCode != Keys.Left
                && e.KeyCode != Keys.D0 && e.KeyCode != Keys.D1 && e.KeyCode != Keys.D2 && e.KeyCode != Keys.D3 && e.KeyCode != Keys.D4 
                && e.KeyCode != Keys.D5 && e.KeyCode != Keys.D6 && e.KeyCode != Keys.D7 && e.KeyCode != Keys.D8 && e.KeyCode != Keys.D9
                && e.KeyCode != Keys.NumPad0 && e.KeyCode != Keys.NumPad1 && e.KeyCode != Keys.NumPad2 && e.KeyCode != Keys.NumPad3
                && e.KeyCode != Keys.NumPad4 && e.KeyCode != Keys.NumPad5 && e.KeyCode != Keys.NumPad6 && e.KeyCode != Keys.NumPad7
                && e.KeyCode != Keys.NumPad8 && e.KeyCode != Keys.NumPad9 && e.KeyCode != Keys.Home && e.KeyCode != Keys.End)
            {
                // For keys forwarded from ProcessCmdKey this only sets a flag on a new args
                // object. The real KeyDown of a focused box is what actually suppresses the key.
                e.SuppressKeyPress = true;                
                return;
            }
            else if (!txtDest.Focused)
            {
                // This is reached only for keys forwarded while focus is elsewhere, because a
                // focused box edits itself. Digits are appended at the end with their tone, and no
                // DTMF is sent, unlike the keypad buttons. Back and Delete both drop the last
                // character, and Left, Right, Home and End change nothing.
                switch (e.KeyCode)
                {
                    case Keys.Back:
                    case Keys.Delete:
                        // An empty box is left as it is. For "0612", Back leaves "061".
                        if (txtDest.TextLength > 0)
                            txtDest.Text = txtDest.Text.Substring(0, txtDest.TextLength - 1);
                        break;
                    case Keys.D0:
                    case Keys.NumPad0:
                        PlayDigitTone("0");
                        txtDest.Text += "0";
                        break;
                    case Keys.D1:
                    case Keys.NumPad1:
                        PlayDigitTone("1");
                        txtDest.Text += "1";
                        break;
                    case Keys.D2:
                    case Keys.NumPad2:
                        PlayDigitTone("2");
                        txtDest.Text += "2";
                        break;
                    case Keys.D3:
                    case Keys.NumPad3:
                        PlayDigitTone("3");
                        txtDest.Text += "3";
                        break;
                    case Keys.D4:
                    case Keys.NumPad4:
                        PlayDigitTone("4");
                        txtDest.Text += "4";
                        break;
                    case Keys.D5:
                    case Keys.NumPad5:
                        PlayDigitTone("5");
                        txtDest.Text += "5";
                        break;
                    case Keys.D6:
                    case Keys.NumPad6:
                        PlayDigitTone("6");
                        txtDest.Text += "6";
                        break;
                    case Keys.D7:
                    case Keys.NumPad7:
                        PlayDigitTone("7");
                        txtDest.Text += "7";
                        break;
                    case Keys.D8:
                    case Keys.NumPad8:
                        PlayDigitTone("8");
                        txtDest.Text += "8";
                        break;
                    case Keys.D9:
                    case Keys.NumPad9:
                        PlayDigitTone("9");
                        txtDest.Text += "9";
                        break;
                    case Keys.Help:
                        break;

                }
                // The caret is moved to the end so that later typing appends after the
                // programmatic edits.
                txtDest.SelectionStart = txtDest.TextLength;
            }
            else
            {
                // With focus in the box, the key is left to the TextBox, which inserts or deletes
                // at the caret. This branch runs for both the forwarded call and the real KeyDown
                // of the same key.
                e.SuppressKeyPress = false;
            }
        }

        #region settings buttons

        private void muteInput_CheckedChanged(object sender, EventArgs e)
        {
            ipClient.SetMuteInput(1, muteInput.Checked);
        }

        private void muteOutput_CheckedChanged(object sender, EventArgs e)
        {
            ipClient.SetMuteOutput(1, muteOutput.Checked);
        }

        private void inputVolume_Scroll(object sender, EventArgs e)
        {
            // The cast to short is safe because the trackbar Maximum is 255.
            ipClient.SetSoundVolume(1, (short)inputVolume.Value);
        }

        private void outputVolume_Scroll(object sender, EventArgs e)
        {
            // Like the input trackbar, it is bounded at 255, so the value fits in a short.
            ipClient.SetOutputVolume(1, (short)outputVolume.Value);
        }

        private void listInputDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is used directly as the device ID.
            ipClient.SetAudioInputDeviceID(1, listInputDevices.SelectedIndex);
        }

        private void listOutputDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both device lists are used by position. The list order from GetAudioOutputDevices
            // and GetAudioInputDevices must match the device numbering the client expects.
            ipClient.SetAudioOutputDeviceID(1, listOutputDevices.SelectedIndex);
        }
        #endregion

        private void btnAudioTuning_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show("Da reimplementare dopo l'aggiornamento della libreria VOIP");
        }

        #region Recipients buttons

        private void btnAddRecipient_Click(object sender, EventArgs e)
        {
            AddNewRecipient();
        }

        private void AddNewRecipient()
        {
            // The new recipient is created for the Voip message type. When the dialog returns OK
            // it goes through the same number selection as an address-book pick.
            NewRecipientForm newRecipientForm = new NewRecipientForm(this._userAccount, NewRecipientForm.NewRecipientType.Messages, MessageType.Voip, this._localizationManager);

            // Only an OK result goes on to number selection. Cancel leaves the destination box
            // unchanged.
            if (newRecipientForm.ShowDialog() == DialogResult.OK)
            {
                this.AddRecipient(newRecipientForm.SelectedRecipient);
            }


            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            newRecipientForm.Dispose();
        }

        /// <summary>
        /// Add contacts from address book
        /// </summary>        
        private void btnRecipients_Click(object sender, EventArgs e)
        {
            AddExistingRecipient();
        }

        private void AddExistingRecipient()
        {
            ContactForm contactForm = new ContactForm(MessageType.Sms, this._localizationManager);

            if (contactForm.ShowDialog() == DialogResult.OK)
            {
                // Only the first selected contact is used, even if several are chosen.
                this.AddRecipient(contactForm.SelectedRecipients[0]);
            }
            // Disposed for the same reason as the new-recipient dialog.
            contactForm.Dispose();

        }

        /// <summary>
        /// Imposta il numero del recipient specificato
        /// </summary>
        /// <param name="recipient"></param>
        public void AddRecipient(Recipient recipient)
        {
            // If at least two of the home, mobile and work numbers are present, the user picks
            // one. Otherwise the one non-empty number is used, and the checks below never find
            // more than one. When all three are empty, the box is left unchanged.
            if ((recipient.PhoneHome.Length > 0 && recipient.PhoneMobile.Length > 0)
                    || (recipient.PhoneHome.Length > 0 && recipient.PhoneWork.Length > 0)
                    || (recipient.PhoneMobile.Length > 0 && recipient.PhoneWork.Length > 0))
            {
                // The chooser gets the whole recipient and returns only the number the user
                // picked.
                ChooseRecipientForm chooseRecipientForm = new ChooseRecipientForm(recipient, MessageType.Voip, _localizationManager);

                if (chooseRecipientForm.ShowDialog() == DialogResult.OK)
                {
                    // Only OK changes the box. Cancel keeps whatever was typed before.
                    txtDest.Text = chooseRecipientForm.DestinationNumber;
                }

                chooseRecipientForm.Dispose();

            }
            else
            {
                // For example, home "0612" with empty work and mobile numbers sets the box to
                // "0612".
                if (recipient.PhoneHome.Length > 0)
                {
                    txtDest.Text = recipient.PhoneHome;
                }
                if (recipient.PhoneWork.Length > 0)
                {
                    txtDest.Text = recipient.PhoneWork;
                }
                if (recipient.PhoneMobile.Length > 0)
                {
                    txtDest.Text = recipient.PhoneMobile;
                }
            }
        }

        #endregion Recipients buttons

        private void btnAttiva_Click(object sender, EventArgs e)
        {
            // The wait cursor covers the server round trip and any client build in ShowSoftPhone.
            this.Cursor = Cursors.WaitCursor;
            // Activation asks the server to set up the configuration. The form switches to the
            // softphone only if the returned account is valid, and otherwise stays on the
            // activation panel.
            vp = SettingsManager.SetVoipConfiguration(_userAccount.Username, _userAccount.Password);
            if (vp.IsValid)
                this.ShowSoftPhone(vp);
            else
                this.ShowActivation();
            // The default cursor comes back after either outcome of the validity check.
            this.Cursor = Cursors.Default;
        }

        #region ipClient events
        private void ipClient_ProfileUnregistered(object sender, SIPProfileEventArgs e)
        {
            WriteToLog(_localizationManager.GetString("ipClient_ProfileUnregistered_Message1") + e.SIPProfile.Username + _localizationManager.GetString("ipClient_ProfileUnregistered_Message2"));
        }

        private void ipClient_ProfileRegistrationError(object sender, SIPProfileEventArgs e)
        {
            // A registration error is only logged. The softphone stays usable on screen, and calls
            // are still attempted.
            WriteToLog(_localizationManager.GetString("ipClient_ProfileRegistrationError_Message1") + e.SIPProfile.Username);
        }

        private void ipClient_ProfileRegistered(object sender, SIPProfileEventArgs e)
        {
            WriteToLog(_localizationManager.GetString("ipClient_ProfileRegistered_Message1") + e.SIPProfile.Username + _localizationManager.GetString("ipClient_ProfileRegistered_Message2"));
        }

        private void ipClient_AuthorizationError(object sender, EventArgs e)
        {
            WriteToLog(_localizationManager.GetString("ipClient_AuthorizationError"));
        }

        private void ipClient_CallConnected(object sender, CallStateEventArgs e)
        {
            // The info box gets a short message and the log gets the line number.
            WriteToInfo(_localizationManager.GetString("ipClient_CallConnected_Message1"));
            WriteToLog(_localizationManager.GetString("ipClient_CallConnected_Message2") + e.LineNumber.ToString() + _localizationManager.GetString("ipClient_CallConnected_Message3"));
        }

        /// <summary>
        /// The hang-up sound plays for every ended call, including calls the remote side ended. The
        /// Call and Hang up buttons are reset here, so the toolbar follows the real line state.
        /// </summary>
        private void ipClient_CallEnded(object sender, CallStateEventArgs e)
        {
            WSounds wsSNDS = new WSounds();

            wsSNDS.Play(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Substring(6) 
                + "\\Resources\\Hangup.wav", wsSNDS.SND_ASYNC);

            // These button states match those after btnAggancia_Click, so a hang-up from either
            // side ends in the same toolbar.
            btnChiama.Visible = true;
            btnAggancia.Visible = false;
            WriteToInfo(_localizationManager.GetString("ipClient_CallEnded_Message1"));
            WriteToLog(_localizationManager.GetString("ipClient_CallEnded_Message2") + e.LineNumber.ToString() + _localizationManager.GetString("ipClient_CallEnded_Message3"));
        }

        private void ipClient_CallFailed(object sender, CallFailedEventArgs e)
        {
            // A failed call plays no hang-up sound. The log ends with the reason code and
            // description joined by "-", so code 486 with "Busy Here" gives "486-Busy Here".
            btnChiama.Visible = true;
            btnAggancia.Visible = false;
            WriteToInfo(_localizationManager.GetString("ipClient_CallFailed_Message1"));
            WriteToLog(_localizationManager.GetString("ipClient_CallFailed_Message2") + e.LineNumber.ToString() + _localizationManager.GetString("ipClient_CallFailed_Message3") + e.ReasonCode + "-" + e.ReasonDescription);
        }

        /// <summary>
        /// The ring plays while a modal question blocks the UI thread, and it is stopped on both
        /// answers. The line is checked before answering or declining, because the caller may
        /// already have hung up while the dialog was open.
        /// </summary>
        private void ipClient_IncomingCall(object sender, IncomingCallEventArgs e)
        {
            // The ring starts before the question is shown and keeps looping until one of the two
            // answers calls StopRing.
            PlayRing();
            WriteToLog(_localizationManager.GetString("ipClient_IncomingCall_Message1") + e.LineNumber.ToString() + _localizationManager.GetString("ipClient_IncomingCall_Message2") + e.RemoteDisplayName);
            if (MessageBox.Show(_localizationManager.GetString("ipClient_IncomingCall_Message3"), _localizationManager.GetString("ipClient_IncomingCall_Message8"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // accept
                StopRing();
                btnChiama.Visible = false;
                btnAggancia.Visible = true;
                // The answer is sent only while the line still reports a call. If the caller hung
                // up during the prompt, only the messages and the Show call remain.
                if (ipClient.LineInUse(e.LineNumber))
                {
                    ipClient.AnswerCall(e.LineNumber);
                }
                WriteToLog(_localizationManager.GetString("ipClient_IncomingCall_Message4"));
                WriteToInfo(_localizationManager.GetString("ipClient_IncomingCall_Message5"));
                // An accepted call brings the form back even if it was hidden in the tray.
                this.Show();
            }
            else
            {
                // decline
                StopRing();
                // Declining also checks the line, so nothing is sent for a caller who is already
                // gone.
                if (ipClient.LineInUse(e.LineNumber))
                {
                    ipClient.DeclineCall(e.LineNumber);
                }
                WriteToLog(_localizationManager.GetString("ipClient_IncomingCall_Message6"));
                WriteToInfo(_localizationManager.GetString("ipClient_IncomingCall_Message7"));
            }
        }

        private void ipClient_IncomingTransfer(object sender, IncomingCallEventArgs e)
        {
            // Uses the same looping ring as an incoming call, stopped by either answer.
            PlayRing();
            WriteToLog(_localizationManager.GetString("ipClient_IncomingTransfer_Message1") + e.RemoteDisplayName);
            if (MessageBox.Show(_localizationManager.GetString("ipClient_IncomingTransfer_Message2") + e.RemoteDisplayName + _localizationManager.GetString("ipClient_IncomingTransfer_Message3"), _localizationManager.GetString("ipClient_IncomingTransfer_Message4"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // accept
                StopRing();
                btnChiama.Visible = false;
                btnAggancia.Visible = true;
                // Transfers are accepted or declined on the line reported by the event. Unlike
                // incoming calls, the line is not checked first.
                ipClient.AcceptIncomingTransfer(e.LineNumber);
                // An accepted transfer brings the hidden form back, as an accepted call does.
                this.Show();
                WriteToLog(_localizationManager.GetString("ipClient_IncomingTransfer_Message5"));
                WriteToInfo(_localizationManager.GetString("ipClient_IncomingTransfer_Message6"));
            }
            else
            {
                // decline
                StopRing();
                // The decline goes to the line the event reported, without a line check.
                ipClient.DeclineIncomingTransfer(e.LineNumber);
                WriteToLog(_localizationManager.GetString("ipClient_IncomingTransfer_Message7"));
                WriteToInfo(_localizationManager.GetString("ipClient_IncomingTransfer_Message8"));
            }
        }

        private void ipClient_TransferFailed(object sender, CallStateEventArgs e)
        {
            // A failed transfer also stops the ring, because the transfer prompt loop may still be
            // playing it.
            this.StopRing();
            // The log names the line whose transfer failed. The toolbar buttons are left as they
            // are.
            this.WriteToLog(_localizationManager.GetString("ipClient_TransferFailed_Message1") + e.LineNumber.ToString() + _localizationManager.GetString("ipClient_TransferFailed_Message2"));
            this.WriteToInfo(_localizationManager.GetString("ipClient_TransferFailed_Message3"));
        }

        private void ipClient_TransferSucceeded(object sender, CallStateEventArgs e)
        {
            // A successful transfer changes no buttons and only writes messages.
            this.WriteToLog(_localizationManager.GetString("ipClient_TransferSucceeded_Message1") + e.LineNumber.ToString() + _localizationManager.GetString("ipClient_TransferSucceeded_Message2"));
            this.WriteToInfo(_localizationManager.GetString("ipClient_TransferSucceeded_Message3"));
        }

        private void ipClient_CallTrying(object sender, CallStateEventArgs e)
        {
            // Only logged. The toolbar was already switched when Call placed the call.
            WriteToLog(_localizationManager.GetString("ipClient_CallTrying_Message1") + e.LineNumber.ToString() + _localizationManager.GetString("ipClient_CallTrying_Message2"));
        }
        #endregion

        /// <summary>
        /// When closing with a call on line 1, the user confirms (default No) before the call is
        /// ended and the stored number is cleared. Declining cancels the close. Otherwise the
        /// profile is unregistered and the form is hidden instead of disposed, as OnClosing cancels it.
        /// </summary>
        private void VoipForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ipClient is null for a form that was never activated, so closing one just hides it
            // and resets the label.
            if (ipClient != null)
            {
                // Call for 1 is active.
                if (ipClient.LineInUse(1))
                {
                    // No is the default, as with Escape in ProcessCmdKey.
                    if (MessageBox.Show(_localizationManager.GetString("VoipForm_FormClosing_Message1"), _localizationManager.GetString("LicenceFile_ErrorMessage_Title")
                        , MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        this.btnAggancia_Click(btnAggancia, new EventArgs());
                        // The number is cleared so that a later ShowSoftPhone does not pre-fill
                        // the number of the call that was just ended.
                        _number = string.Empty;
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                ipClient.UnregisterProfile();
            }
            lblSytaNorNumber.Text = _localizationManager.GetString("Voip_Form_lblSytaNorNumber");
            // Hiding raises OnVisibleChanged with Visible false, which does nothing there.
            this.Hide();
            // Hiding the tray icon marks the form as closed. OnVisibleChanged uses this flag to
            // re-register the profile when the form is shown again.
            notifyIcon1.Visible = false;
            // Only the info box is cleared. The log on the Opzioni tab keeps its entries across
            // reopenings.
            txtInfo.Text = String.Empty;
        }

    }
}
