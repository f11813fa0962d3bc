/*
 * Shows a dialog that lists a recipient's home, work and mobile numbers, leaving out any that are
 * empty, and returns the one the user picks. The caller builds it with a Recipient, which is cast
 * to User, and a message type, shows it, and on DialogResult.OK reads DestinationNumber, which
 * only the OK handler sets, from the selected item's Value. Enter and Escape are routed to the
 * same OK and Cancel handlers through ProcessCmdKey. Captions come from the LocalizationManager,
 * and the icon and button images are loaded from SettingsManager when the form loads.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SytaNor.Framework.Utility;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;

#endregion

namespace SytaNor.Clients.CommonForms
{
	/// <summary>
	/// Summary description for ChooseRecipientForm.
	/// </summary>
	public class ChooseRecipientForm : Form
	{
        /// <summary>
        /// Stays null until OK is accepted with a list item selected, unless the caller sets it
        /// through the property.
        /// </summary>
        private string _destNumber;
        private LocalizationManager _localizationManager;
        private System.ComponentModel.IContainer components;

        #region Properties and OutPut params

        /// <summary>
        /// The caller reads this after ShowDialog returns OK; it holds the bare number, not the
        /// caption shown in the list.
        /// </summary>
        public string DestinationNumber
        {
            get { return _destNumber; }
            set { _destNumber = value; }
        }

        #endregion 

        /// <summary>
        /// overload constructor
        /// </summary>
        /// <param name="Manager"></param>
        public ChooseRecipientForm(LocalizationManager Manager)
        {
            _localizationManager = Manager;

            // InitializeComponent has to run before the captions are set, because it is the step
            // that creates label1, btnOk and btnCancel.
            InitializeComponent();
            // This constructor adds nothing to listNumbers, so OK finds no selection and returns
            // without closing the form.
            label1.Text = _localizationManager.GetString("Chooseecipient_lbl1");
            btnOk.Text = _localizationManager.GetString("ChooseContactsFolder_btnOK_Text");
            btnCancel.Text = _localizationManager.GetString("btnCancel_Text");
            this.Text = _localizationManager.GetString("Chooseecipient_FormTitle");
        }

        public ChooseRecipientForm(SytaNor.Framework.EntitiesAndCollections.Entities.Recipient recipient, MessageType type, LocalizationManager Manager)
        {
            _localizationManager = Manager;

            InitializeComponent();
            // The message type only picks the sentence that follows the name: Letter uses Message2
            // and every other type uses Message1.
            if (type != MessageType.Letter)
                label1.Text = ((User)recipient).CompleteName + _localizationManager.GetString("ChooseRecipientForm_Message1");
            else
                label1.Text = ((User)recipient).CompleteName + _localizationManager.GetString("ChooseRecipientForm_Message2");

            // Each ComboBoxItem shows a localized caption plus the number, and keeps the bare
            // number as the Value that OK returns; for example, a work phone "0123" is shown as
            // the Tel2 caption followed by "0123", with "0123" as its Value.
            listNumbers.Items.Clear();
            if (((User)recipient).PhoneHome.Length > 0)
            {
                listNumbers.Items.Add(new ComboBoxItem(_localizationManager.GetString("ChooseRecipientForm_Tel1") + ((User)recipient).PhoneHome, ((User)recipient).PhoneHome));
            }
            if (((User)recipient).PhoneWork.Length > 0)
            {
                listNumbers.Items.Add(new ComboBoxItem(_localizationManager.GetString("ChooseRecipientForm_Tel2") + ((User)recipient).PhoneWork, ((User)recipient).PhoneWork));
            }
            if (((User)recipient).PhoneMobile.Length > 0)
            {
                listNumbers.Items.Add(new ComboBoxItem(_localizationManager.GetString("ChooseRecipientForm_Tel3") + ((User)recipient).PhoneMobile, ((User)recipient).PhoneMobile));
            }
        }

        #region Events

        private void ChooseRecipientForm_Load(object sender, EventArgs e)
        {
            // The icon and button images are set at Load, after InitializeComponent has created
            // the buttons.
            Icon = SettingsManager.GetIcon(SettingsManager.GetConfiguration("Icon"));
            btnOk.Image = SettingsManager.GetImage("add.png");
            btnCancel.Image = SettingsManager.GetImage("cancel.png");
        }

        /// <summary>
        /// Button OK clicked event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Does nothing unless an item is selected. The number is copied before the form closes.
            if (listNumbers.SelectedItem == null)
                return;
            // The number is copied into the field before Close, so it can still be read from the
            // form after the dialog ends.
            _destNumber = ((ComboBoxItem)listNumbers.SelectedItem).Value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Button Cancel clicked event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Process function keys
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // Acts only on the Win32 key-down messages WM_KEYDOWN (0x0100) and WM_SYSKEYDOWN
            // (0x0104); other messages go straight to the base.
            if (msg.Msg == 0x0100 || msg.Msg == 0x0104)
            {
                switch (keyData)
                {
                    case Keys.Return:
                        btnOk_Click(btnOk, new EventArgs());
                        break;
                    case Keys.Escape:
                        btnCancel_Click(btnCancel, new EventArgs());
                        break;
                    default:
                        break;
                }
            }
            // The base is still called after Enter or Escape is handled, so the key keeps its
            // normal processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOk = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.listNumbers = new System.Windows.Forms.ListBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(289, 26);
            this.label1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOk,
            this.btnCancel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(310, 25);
            this.toolStrip1.TabIndex = 41;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnOk
            // 
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(26, 22);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(52, 22);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // listNumbers
            // 
            this.listNumbers.FormattingEnabled = true;
            this.listNumbers.Location = new System.Drawing.Point(12, 78);
            this.listNumbers.Name = "listNumbers";
            this.listNumbers.Size = new System.Drawing.Size(286, 95);
            this.listNumbers.TabIndex = 42;
            // 
            // ChooseRecipientForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 182);
            this.Controls.Add(this.listNumbers);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseRecipientForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.ChooseRecipientForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnOk;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.ListBox listNumbers;
    }
}
