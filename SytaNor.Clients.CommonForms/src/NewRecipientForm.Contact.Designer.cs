namespace SytaNor.Clients.CommonForms
{
    partial class NewRecipientForm
    {
        /// <summary>
        /// Builds panelContact, the contact editor's fields; the dynamic fields are added below
        /// them when the contact is loaded.
        /// </summary>
        private void InitializeContactPanel()
        {
            this.panelContact = new System.Windows.Forms.Panel();
            this.lblContactFolder = new System.Windows.Forms.Label();
            this.cbContactFolder = new System.Windows.Forms.ComboBox();
            this.lblContactFirstName = new System.Windows.Forms.Label();
            this.tbContactFirstName = new System.Windows.Forms.TextBox();
            this.lblContactLastName = new System.Windows.Forms.Label();
            this.tbContactLastName = new System.Windows.Forms.TextBox();
            this.lblContactCompany = new System.Windows.Forms.Label();
            this.tbContactCompany = new System.Windows.Forms.TextBox();
            this.lblContactMobile = new System.Windows.Forms.Label();
            this.tbContactMobile = new SytaNor.Clients.ExtendedControls.STextBox(_localizationManager);
            this.lblContactPhone = new System.Windows.Forms.Label();
            this.tbContactPhone = new SytaNor.Clients.ExtendedControls.STextBox(_localizationManager);
            this.lblContactFax = new System.Windows.Forms.Label();
            this.tbContactFax = new SytaNor.Clients.ExtendedControls.STextBox(_localizationManager);
            this.lblContactEmail = new System.Windows.Forms.Label();
            this.tbContactEmail = new System.Windows.Forms.TextBox();
            this.lblContactAddress = new System.Windows.Forms.Label();
            this.tbContactAddress = new System.Windows.Forms.TextBox();
            this.lblContactZip = new System.Windows.Forms.Label();
            this.tbContactZip = new SytaNor.Clients.ExtendedControls.STextBox(_localizationManager);
            this.lblContactCity = new System.Windows.Forms.Label();
            this.tbContactCity = new System.Windows.Forms.TextBox();
            this.lblContactState = new System.Windows.Forms.Label();
            this.tbContactState = new System.Windows.Forms.TextBox();
            this.lblContactCountry = new System.Windows.Forms.Label();
            this.tbContactCountry = new System.Windows.Forms.TextBox();
            this.lblContactNotes = new System.Windows.Forms.Label();
            this.tbContactNotes = new System.Windows.Forms.TextBox();
            this.panelContact.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContact
            // 
            this.panelContact.Controls.Add(this.lblContactFolder);
            this.panelContact.Controls.Add(this.cbContactFolder);
            this.panelContact.Controls.Add(this.lblContactFirstName);
            this.panelContact.Controls.Add(this.tbContactFirstName);
            this.panelContact.Controls.Add(this.lblContactLastName);
            this.panelContact.Controls.Add(this.tbContactLastName);
            this.panelContact.Controls.Add(this.lblContactCompany);
            this.panelContact.Controls.Add(this.tbContactCompany);
            this.panelContact.Controls.Add(this.lblContactMobile);
            this.panelContact.Controls.Add(this.tbContactMobile);
            this.panelContact.Controls.Add(this.lblContactPhone);
            this.panelContact.Controls.Add(this.tbContactPhone);
            this.panelContact.Controls.Add(this.lblContactFax);
            this.panelContact.Controls.Add(this.tbContactFax);
            this.panelContact.Controls.Add(this.lblContactEmail);
            this.panelContact.Controls.Add(this.tbContactEmail);
            this.panelContact.Controls.Add(this.lblContactAddress);
            this.panelContact.Controls.Add(this.tbContactAddress);
            this.panelContact.Controls.Add(this.lblContactZip);
            this.panelContact.Controls.Add(this.tbContactZip);
            this.panelContact.Controls.Add(this.lblContactCity);
            this.panelContact.Controls.Add(this.tbContactCity);
            this.panelContact.Controls.Add(this.lblContactState);
            this.panelContact.Controls.Add(this.tbContactState);
            this.panelContact.Controls.Add(this.lblContactCountry);
            this.panelContact.Controls.Add(this.tbContactCountry);
            this.panelContact.Controls.Add(this.lblContactNotes);
            this.panelContact.Controls.Add(this.tbContactNotes);
            this.panelContact.AutoScroll = true;
            this.panelContact.Location = new System.Drawing.Point(5, 30);
            this.panelContact.Name = "panelContact";
            this.panelContact.Size = new System.Drawing.Size(383, 376);
            this.panelContact.TabIndex = 62;
            this.panelContact.Visible = false;
            // 
            // lblContactFolder
            // 
            this.lblContactFolder.Location = new System.Drawing.Point(8, 11);
            this.lblContactFolder.Name = "lblContactFolder";
            this.lblContactFolder.Size = new System.Drawing.Size(130, 20);
            // 
            // cbContactFolder
            // 
            this.cbContactFolder.Location = new System.Drawing.Point(145, 8);
            this.cbContactFolder.Name = "cbContactFolder";
            this.cbContactFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbContactFolder.Size = new System.Drawing.Size(218, 20);
            this.cbContactFolder.TabIndex = 1;
            // 
            // lblContactFirstName
            // 
            this.lblContactFirstName.Location = new System.Drawing.Point(8, 37);
            this.lblContactFirstName.Name = "lblContactFirstName";
            this.lblContactFirstName.Size = new System.Drawing.Size(130, 20);
            // 
            // tbContactFirstName
            // 
            this.tbContactFirstName.Location = new System.Drawing.Point(145, 34);
            this.tbContactFirstName.Name = "tbContactFirstName";
            this.tbContactFirstName.Size = new System.Drawing.Size(218, 20);
            this.tbContactFirstName.TabIndex = 2;
            // 
            // lblContactLastName
            // 
            this.lblContactLastName.Location = new System.Drawing.Point(8, 63);
            this.lblContactLastName.Name = "lblContactLastName";
            this.lblContactLastName.Size = new System.Drawing.Size(130, 20);
            // 
            // tbContactLastName
            // 
            this.tbContactLastName.Location = new System.Drawing.Point(145, 60);
            this.tbContactLastName.Name = "tbContactLastName";
            this.tbContactLastName.Size = new System.Drawing.Size(218, 20);
            this.tbContactLastName.TabIndex = 3;
            // 
            // lblContactCompany
            // 
            this.lblContactCompany.Location = new System.Drawing.Point(8, 89);
            this.lblContactCompany.Name = "lblContactCompany";
            this.lblContactCompany.Size = new System.Drawing.Size(130, 20);
            // 
            // tbContactCompany
            // 
            this.tbContactCompany.Location = new System.Drawing.Point(145, 86);
            this.tbContactCompany.Name = "tbContactCompany";
            this.tbContactCompany.Size = new System.Drawing.Size(218, 20);
            this.tbContactCompany.TabIndex = 4;
            // 
            // lblContactMobile
            // 
            this.lblContactMobile.Location = new System.Drawing.Point(8, 115);
            this.lblContactMobile.Name = "lblContactMobile";
            this.lblContactMobile.Size = new System.Drawing.Size(130, 20);
            // 
            // tbContactMobile
            // 
            this.tbContactMobile.Location = new System.Drawing.Point(145, 112);
            this.tbContactMobile.Name = "tbContactMobile";
            this.tbContactMobile.ValidationType = SytaNor.Clients.ExtendedControls.STextBox.ValidationTypes.Mobile;
            this.tbContactMobile.Size = new System.Drawing.Size(218, 20);
            this.tbContactMobile.TabIndex = 5;
            // 
            // lblContactPhone
            // 
            this.lblContactPhone.Location = new System.Drawing.Point(8, 141);
            this.lblContactPhone.Name = "lblContactPhone";
            this.lblContactPhone.Size = new System.Drawing.Size(130, 20);
            // 
            // tbContactPhone
            // 
            this.tbContactPhone.Location = new System.Drawing.Point(145, 138);
            this.tbContactPhone.Name = "tbContactPhone";
            this.tbContactPhone.ValidationType = SytaNor.Clients.ExtendedControls.STextBox.ValidationTypes.Phone;
            this.tbContactPhone.Size = new System.Drawing.Size(218, 20);
            this.tbContactPhone.TabIndex = 6;
            // 
            // lblContactFax
            // 
            this.lblContactFax.Location = new System.Drawing.Point(8, 167);
            this.lblContactFax.Name = "lblContactFax";
            this.lblContactFax.Size = new System.Drawing.Size(130, 20);
            // 
            // tbContactFax
            // 
            this.tbContactFax.Location = new System.Drawing.Point(145, 164);
            this.tbContactFax.Name = "tbContactFax";
            this.tbContactFax.ValidationType = SytaNor.Clients.ExtendedControls.STextBox.ValidationTypes.Fax;
            this.tbContactFax.Size = new System.Drawing.Size(218, 20);
            this.tbContactFax.TabIndex = 7;
            // 
            // lblContactEmail
            // 
            this.lblContactEmail.Location = new System.Drawing.Point(8, 193);
            this.lblContactEmail.Name = "lblContactEmail";
            this.lblContactEmail.Size = new System.Drawing.Size(130, 20);
            // 
            // tbContactEmail
            // 
            this.tbContactEmail.Location = new System.Drawing.Point(145, 190);
            this.tbContactEmail.Name = "tbContactEmail";
            this.tbContactEmail.Size = new System.Drawing.Size(218, 20);
            this.tbContactEmail.TabIndex = 8;
            // 
            // lblContactAddress
            // 
            this.lblContactAddress.Location = new System.Drawing.Point(8, 219);
            this.lblContactAddress.Name = "lblContactAddress";
            this.lblContactAddress.Size = new System.Drawing.Size(130, 20);
            // 
            // tbContactAddress
            // 
            this.tbContactAddress.Location = new System.Drawing.Point(145, 216);
            this.tbContactAddress.Name = "tbContactAddress";
            this.tbContactAddress.Size = new System.Drawing.Size(218, 20);
            this.tbContactAddress.TabIndex = 9;
            // 
            // lblContactZip
            // 
            this.lblContactZip.Location = new System.Drawing.Point(8, 245);
            this.lblContactZip.Name = "lblContactZip";
            this.lblContactZip.Size = new System.Drawing.Size(130, 20);
            // 
            // tbContactZip
            // 
            this.tbContactZip.Location = new System.Drawing.Point(145, 242);
            this.tbContactZip.Name = "tbContactZip";
            this.tbContactZip.ValidationType = SytaNor.Clients.ExtendedControls.STextBox.ValidationTypes.Zip;
            this.tbContactZip.Size = new System.Drawing.Size(218, 20);
            this.tbContactZip.TabIndex = 10;
            // 
            // lblContactCity
            // 
            this.lblContactCity.Location = new System.Drawing.Point(8, 271);
            this.lblContactCity.Name = "lblContactCity";
            this.lblContactCity.Size = new System.Drawing.Size(130, 20);
            // 
            // tbContactCity
            // 
            this.tbContactCity.Location = new System.Drawing.Point(145, 268);
            this.tbContactCity.Name = "tbContactCity";
            this.tbContactCity.Size = new System.Drawing.Size(218, 20);
            this.tbContactCity.TabIndex = 11;
            // 
            // lblContactState
            // 
            this.lblContactState.Location = new System.Drawing.Point(8, 297);
            this.lblContactState.Name = "lblContactState";
            this.lblContactState.Size = new System.Drawing.Size(130, 20);
            // 
            // tbContactState
            // 
            this.tbContactState.Location = new System.Drawing.Point(145, 294);
            this.tbContactState.Name = "tbContactState";
            this.tbContactState.Size = new System.Drawing.Size(218, 20);
            this.tbContactState.TabIndex = 12;
            // 
            // lblContactCountry
            // 
            this.lblContactCountry.Location = new System.Drawing.Point(8, 323);
            this.lblContactCountry.Name = "lblContactCountry";
            this.lblContactCountry.Size = new System.Drawing.Size(130, 20);
            // 
            // tbContactCountry
            // 
            this.tbContactCountry.Location = new System.Drawing.Point(145, 320);
            this.tbContactCountry.Name = "tbContactCountry";
            this.tbContactCountry.Size = new System.Drawing.Size(218, 20);
            this.tbContactCountry.TabIndex = 13;
            // 
            // lblContactNotes
            // 
            this.lblContactNotes.Location = new System.Drawing.Point(8, 349);
            this.lblContactNotes.Name = "lblContactNotes";
            this.lblContactNotes.Size = new System.Drawing.Size(130, 20);
            // 
            // tbContactNotes
            // 
            this.tbContactNotes.Location = new System.Drawing.Point(145, 346);
            this.tbContactNotes.Name = "tbContactNotes";
            this.tbContactNotes.Size = new System.Drawing.Size(218, 20);
            this.tbContactNotes.TabIndex = 14;
            this.Controls.Add(this.panelContact);
            this.panelContact.ResumeLayout(false);
            this.panelContact.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panelContact;
        private System.Windows.Forms.Label lblContactFolder;
        private System.Windows.Forms.ComboBox cbContactFolder;
        private System.Windows.Forms.Label lblContactFirstName;
        private System.Windows.Forms.TextBox tbContactFirstName;
        private System.Windows.Forms.Label lblContactLastName;
        private System.Windows.Forms.TextBox tbContactLastName;
        private System.Windows.Forms.Label lblContactCompany;
        private System.Windows.Forms.TextBox tbContactCompany;
        private System.Windows.Forms.Label lblContactMobile;
        private SytaNor.Clients.ExtendedControls.STextBox tbContactMobile;
        private System.Windows.Forms.Label lblContactPhone;
        private SytaNor.Clients.ExtendedControls.STextBox tbContactPhone;
        private System.Windows.Forms.Label lblContactFax;
        private SytaNor.Clients.ExtendedControls.STextBox tbContactFax;
        private System.Windows.Forms.Label lblContactEmail;
        private System.Windows.Forms.TextBox tbContactEmail;
        private System.Windows.Forms.Label lblContactAddress;
        private System.Windows.Forms.TextBox tbContactAddress;
        private System.Windows.Forms.Label lblContactZip;
        private SytaNor.Clients.ExtendedControls.STextBox tbContactZip;
        private System.Windows.Forms.Label lblContactCity;
        private System.Windows.Forms.TextBox tbContactCity;
        private System.Windows.Forms.Label lblContactState;
        private System.Windows.Forms.TextBox tbContactState;
        private System.Windows.Forms.Label lblContactCountry;
        private System.Windows.Forms.TextBox tbContactCountry;
        private System.Windows.Forms.Label lblContactNotes;
        private System.Windows.Forms.TextBox tbContactNotes;
    }
}
