/*
 * Drives the Enterprise form's recipient grid and message grid. It sorts recipients in memory when
 * a column header is clicked. It builds MMS, voice, letter, fax and SMS messages, either for one
 * given recipient or for the rows selected in RecipientsGridView. It also starts deletion of the
 * selected queued or sent messages. Each send path creates a message entity with DeliveryTime set
 * to now, adds only recipients whose flags allow that channel, and opens the matching form modally
 * with Status Queued; on OK it sets EnterpriseStatus to OK and calls UpgradeTable. Deletion passes
 * the selected ids to SpeditionWorker after choosing _currentTask from the selected folder node.
 */
#region System Using Directives
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Forms;
#endregion

#region SytaNor.Framework Using Directives
using SytaNor.Framework.Utility;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.BusinessLogic;
#endregion

#region SytaNor.Clients Using Directives
using SytaNor.Clients.ExtendedControls;
using SytaNor.Clients.CommonForms;
#endregion



namespace WinApplication
{
    /// <summary>
    /// Enterprise Form for the SytaNor Manager
    /// </summary>
    public partial class Enterprise : Form
    {

        /// <summary>
        /// Sorts the whole recipient list in memory and redraws the grid on every header click. The
        /// direction comes from the shared SytaNorManagerStatus.SortMode and flips on each click,
        /// whichever column is clicked. So if the mode is Ascending, this click sorts Descending,
        /// and clicking a different column next sorts Ascending again.
        /// </summary>
        private void RecipientsGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Thycotic.Collections.CompareOrder order;
            // Sort Mode
            if (SytaNorManagerStatus.SortMode == SytaNorManagerStatus.RecipientSortMode.Ascending)
            {
                SytaNorManagerStatus.SortMode = SytaNorManagerStatus.RecipientSortMode.Descending;
                order = Thycotic.Collections.CompareOrder.Descending;

            }
            else
            {
                SytaNorManagerStatus.SortMode = SytaNorManagerStatus.RecipientSortMode.Ascending;
                order = Thycotic.Collections.CompareOrder.Ascending;
            }

            // The shared status is set to RecipientsSort before the sort runs, and nothing in this
            // method resets it.
            SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.RecipientsSort;
            string sortColumnName = string.Empty;

            #region Find which column is clicked
            // Maps the clicked column index to the Recipient property used for comparison. Columns
            // 5 and 6 both sort by HasHomePhone. Index 0, and any index other than 1 to 9, falls
            // back to CompleteName.
            switch (e.ColumnIndex)
            {
                case 1:
                    sortColumnName = "CompanyName";
                    break;
                case 2:
                    sortColumnName = "LastName";
                    break;
                case 3:
                    sortColumnName = "FirstName";
                    break;
                case 4:
                    sortColumnName = "HasMobilePhone";
                    break;
                case 5:
                case 6:
                    sortColumnName = "HasHomePhone";
                    break;
                case 7:
                    sortColumnName = "HasFaxNumber";
                    break;
                case 8:
                    sortColumnName = "HasMmsPhone";
                    break;
                case 9:
                    sortColumnName = "HasValidAddress";
                    break;
                default:
                    sortColumnName = "CompleteName";
                    break;
            }
            #endregion

            #region Sort the Collection with in memory sort
            // DateTime.Ticks counts 100-nanosecond units, so multiplying by 100 turns the begin
            // and end stamps into nanoseconds.
            long brBegin, brEnd;
            double brDif;
            brBegin = DateTime.Now.Ticks * 100;
            // ForceWrite is switched on only for the two sort log entries and switched off again
            // once the end entry is written.
            Log.ForceWrite = true;
            Log.Write("Start Sort Recipients (No database)", brBegin.ToString());

            // Sorting Options
            // Apply Sorting
            Thycotic.Collections.PropertyComparer rCompare = new Thycotic.Collections.PropertyComparer();
            // The comparer has a single key: recipients are ordered by sortColumnName in the
            // chosen direction only, with no secondary property to break ties.
            rCompare.AddPropertyName(sortColumnName, order);

            // sort the collection
            Recipient[] rrs = new Recipient[_allRecipients.Count];
            // The sort works on a copy, so _allRecipients keeps its original order and only the
            // array handed to ShowRecipients is sorted.
            _allRecipients.CopyTo(rrs, 0);
            Array.Sort(rrs, rCompare);

            brEnd = DateTime.Now.Ticks * 100;
            brDif = (brEnd - brBegin);
            // Dividing the nanosecond difference by 1,000,000,000 gives seconds. For example, a
            // difference of 2,500,000 ticks is 250,000,000 ns, which is logged as "0.25 s".
            Log.Write("End Sort Recipients (No database)", (brDif / 1000000000).ToString("F") + " s");
            Log.ForceWrite = false;
            #endregion

            // The grid is refilled from the sorted array rather than from _allRecipients.
            ShowRecipients(rrs);

        }

        #region Send Voip message
        /// <summary>
        /// Acts only when the recipient has both a home and a mobile phone; with either flag
        /// missing nothing happens. With both flags, the VoIP form opens if Internet.Connected()
        /// returns true. Otherwise a localized error box with the Hand icon is shown.
        /// </summary>
        private void PrepareForSendingVoip(Recipient Selectedrecipient)
        {
            if(Selectedrecipient.HasHomePhone && Selectedrecipient.HasMobilePhone)
            {
                if(Internet.Connected())
                {
                    // The form is obtained through VoipForm.GetInstance rather than constructed,
                    // and is shown modelessly. The recipient is added after Show has been called.
                    VoipForm voipMessagingForm = VoipForm.GetInstance(_userAccount,_localizationManager);
                    voipMessagingForm.Show();
                    voipMessagingForm.AddRecipient(Selectedrecipient);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(_localizationManager.GetString("ShowVoip_Button_Error"),_appTitle,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }		
        }
        #endregion

        #region Send MMS message
       	/// <summary>
       	/// Single-recipient MMS: does nothing unless HasMmsPhone is set. It builds an MMS with
       	/// empty audio and image attachment collections and DeliveryTime now, adds the recipient
       	/// and opens MmsForm modally.
       	/// </summary>
       	private void PrepareForSendingMMS(Recipient Selectedrecipient)
		{
			// Mms has been included only when the user has a mobile phone number do the process
			if (Selectedrecipient.HasMmsPhone)
			{
				MMS messageForm = new MMS();
				messageForm.AudioAttachments = new FileAttachmentCollection();
				messageForm.ImageAttachments = new FileAttachmentCollection();
				messageForm.DeliveryTime = System.DateTime.Now;
				messageForm.Recipients.Add(Selectedrecipient);
                using (MmsForm mmsForm = new MmsForm(_userAccount, messageForm,_localizationManager))
				{
				// Status is set to Queued before the dialog opens, so the form starts from a
				// queued message.
				mmsForm.Status = MessageStatus.Queued;
				mmsForm.ShowDialog();		
					// Only an OK result resets EnterpriseStatus to OK and refreshes through
					// UpgradeTable; closing the form any other way leaves both untouched.
					if (mmsForm.DialogResult == DialogResult.OK)
					{
						// start the spediton sending
						SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.OK;
						UpgradeTable();
					}
				}
			}	
		}
        /// <summary>
        /// Multi-recipient MMS: one message is built for every selected grid row whose reloaded
        /// recipient has HasMmsPhone. Rows without it are skipped silently. If no row qualifies,
        /// including when nothing is selected, an information box is shown instead of the form.
        /// </summary>
        private void SendmMSToolStripMenuItem1_Click(object sender, EventArgs e)
        {
	        // global objects
	        SytaNorManager messageManager = new SytaNorManager();

	        // Local Variables
	        string recipientCode;
	        MMS messageForm = new MMS();
	        messageForm.AudioAttachments = new FileAttachmentCollection();
	        messageForm.ImageAttachments = new FileAttachmentCollection();
	        messageForm.DeliveryTime = System.DateTime.Now;

	        // Create Message Collection that will be sent to the screen
	        Recipient currentRecipient;
	        foreach (DataGridViewRow dr in RecipientsGridView.SelectedRows)
	        {
		        // Get the current Recipient from the memory collection        
		        recipientCode = dr.Cells[0].Value.ToString();
		        // Each recipient is loaded again through SytaNorManager from the code in the row's
		        // first cell, not taken from the in-memory collection used by the sort.
		        currentRecipient = messageManager.LoadRecipient(recipientCode);

		        // Validate that it can recevie the Message type
		        if (currentRecipient.HasMmsPhone)
		        {
			        // Add Recipient to Recipient Collection
			        messageForm.Recipients.Add(currentRecipient);

		        }

	        }
	        messageManager = null;

            // A count of zero means no selected row passed the HasMmsPhone check.
            if (messageForm.Recipients.Count > 0)
            {
                using (MmsForm mmsForm = new MmsForm(_userAccount, messageForm, _localizationManager))
                {
                    mmsForm.Status = MessageStatus.Queued;
                    mmsForm.ShowDialog();
                    if (mmsForm.DialogResult == DialogResult.OK)
                    {
                        // start the spediton sending
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.OK;
                        UpgradeTable();
                    }

                }
            }
            else
            {
                MessageBox.Show(_localizationManager.GetString("Show_MMS_ErrorMessage1"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }              
        }
        #endregion

        #region "Toll Service Call"
        /// <summary>
        /// Single-recipient voice call. It acts only if the home or mobile phone flag is set.
        /// Whichever number is used ends up in PhoneMobile of the recipient passed in, so the
        /// caller's object is changed, before that recipient is added to the Voice message and
        /// PhoneForm opens.
        /// </summary>
        private void PrepareForSendingPhone(Recipient Selectedrecipient)
		{
			// Phone has been included only when the user has a home or a mobile phone number do the process
			if (Selectedrecipient.HasHomePhone || Selectedrecipient.HasMobilePhone)
			{
				SytaNor.Framework.EntitiesAndCollections.Entities.Voice messageForm = new SytaNor.Framework.EntitiesAndCollections.Entities.Voice();
				messageForm.Attachments = new FileAttachmentCollection();
				messageForm.DeliveryTime = System.DateTime.Now;
				
				// Validate if user has more than one phone available				
				if (((Selectedrecipient.PhoneHome.Length > 0) && (Selectedrecipient.PhoneMobile.Length > 0))||
					((Selectedrecipient.PhoneHome.Length > 0) && (Selectedrecipient.PhoneWork.Length > 0))||
					((Selectedrecipient.PhoneMobile.Length > 0) && (Selectedrecipient.PhoneWork.Length > 0)))
				{
					// dialog to choose which phone number will be used for sending the call
					SytaNor.Clients.CommonForms.ChooseRecipientForm cr = new SytaNor.Clients.CommonForms.ChooseRecipientForm(Selectedrecipient,MessageType.Phone,_localizationManager);
					// Reached when at least two of the home, mobile and work numbers are
					// non-empty, so the user must pick one in ChooseRecipientForm. Any result
					// other than OK returns from the method at once, and no PhoneForm opens.
					if(cr.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						// On OK all three phone fields are emptied and the chosen
						// DestinationNumber is written into PhoneMobile, so the recipient carries
						// exactly that one number.
						Selectedrecipient.PhoneHome = string.Empty;
						Selectedrecipient.PhoneMobile = string.Empty;						
						Selectedrecipient.PhoneWork = string.Empty;						
						Selectedrecipient.PhoneMobile = cr.DestinationNumber;
					}
					else
					{
						// skip if the user has closed the form
						return;
					}
					cr.Dispose();
				}
				else
				{					
					// select the only number recorded in the database 
					if (Selectedrecipient.PhoneHome.Length > 0)
					{
						// In this branch at most one of the three numbers is non-empty, so at most
						// one assignment matters. A home-only or work-only recipient gets that
						// number copied into PhoneMobile. A mobile-only recipient keeps
						// PhoneMobile as it was.
						Selectedrecipient.PhoneMobile = Selectedrecipient.PhoneHome;
					} 
					if (Selectedrecipient.PhoneWork.Length > 0)
					{
						Selectedrecipient.PhoneMobile = Selectedrecipient.PhoneWork;
					}
					if (Selectedrecipient.PhoneMobile.Length > 0)
					{
						Selectedrecipient.PhoneMobile = Selectedrecipient.PhoneMobile;
					}
				}                
				// add recipiens to the message
				messageForm.Recipients.Add(Selectedrecipient);
                // PhoneForm gets the same queued-status, modal-dialog and OK-refresh handling as
                // the other channels.
                using (PhoneForm phoneForm = new PhoneForm(_userAccount, messageForm, _localizationManager))
				{
				phoneForm.Status = MessageStatus.Queued;
				phoneForm.ShowDialog();		
					if (phoneForm.DialogResult == DialogResult.OK)
					{
						// start the spediton sending
						SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.OK;
						UpgradeTable();
					}
				}
			}	
		}
        /// <summary>
        /// Multi-recipient voice call: each selected row whose reloaded recipient has a home or
        /// mobile phone flag goes through the same number choice as PrepareForSendingPhone. The
        /// choice dialog can therefore appear once for each such recipient before PhoneForm opens.
        /// </summary>
        private void SendmessaggioVocaleToolStripMenuItem1_Click(object sender, EventArgs e)
        {
	        // global objects
	        SytaNorManager messageManager = new SytaNorManager();

	        // Local Variables
	        string recipientCode;
            SytaNor.Framework.EntitiesAndCollections.Entities.Voice messageForm = new SytaNor.Framework.EntitiesAndCollections.Entities.Voice();
	        messageForm.Attachments = new FileAttachmentCollection();
	        messageForm.DeliveryTime = System.DateTime.Now;


	        // Create Message Collection that will be sent to the screen
	        Recipient currentRecipient;
	        foreach (DataGridViewRow dr in RecipientsGridView.SelectedRows)
	        {
		        // Get the current Recipient from the memory collection        
		        recipientCode = dr.Cells[0].Value.ToString();
		        currentRecipient = messageManager.LoadRecipient(recipientCode);

		        // Validate that it can recevie the Message type
		        if (currentRecipient.HasHomePhone || currentRecipient.HasMobilePhone)		
		        {
			        // Validate if user has more than one phone available
			        if (((currentRecipient.PhoneHome.Length > 0) && (currentRecipient.PhoneMobile.Length > 0))||
				        ((currentRecipient.PhoneHome.Length > 0) && (currentRecipient.PhoneWork.Length > 0))||
				        ((currentRecipient.PhoneMobile.Length > 0) && (currentRecipient.PhoneWork.Length > 0)))
			        {
				        // dialog to choose which phone number will be used for sending the call
				        SytaNor.Clients.CommonForms.ChooseRecipientForm cr = new SytaNor.Clients.CommonForms.ChooseRecipientForm(currentRecipient,MessageType.Phone,_localizationManager);
				        // Cancelling any one choice dialog returns from the whole handler. No
				        // PhoneForm opens, even for recipients already added to the message.
				        if(cr.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				        {
					        // As in the single-recipient path, the chosen number replaces all
					        // three phone fields and is stored in PhoneMobile.
					        currentRecipient.PhoneHome = string.Empty;
					        currentRecipient.PhoneMobile = string.Empty;						
					        currentRecipient.PhoneWork = string.Empty;						
					        currentRecipient.PhoneMobile = cr.DestinationNumber;
				        }
				        else
				        {
					        // skip if the user has closed the form
					        return;
				        }
				        cr.Dispose();
			        }
			        else
			        {
				        // select the only number recorded in the database 
				        if (currentRecipient.PhoneHome.Length > 0)
				        {
					        // At most one number is set here, so it is moved into PhoneMobile,
					        // where PhoneForm sees the dialled number for every recipient.
					        currentRecipient.PhoneMobile = currentRecipient.PhoneHome;
				        } 
				        if (currentRecipient.PhoneWork.Length > 0)
				        {
					        currentRecipient.PhoneMobile = currentRecipient.PhoneWork;
				        }
				        if (currentRecipient.PhoneMobile.Length > 0)
				        {
					        currentRecipient.PhoneMobile = currentRecipient.PhoneMobile;
				        }
			        }                
																	
			        // Add Recipient to Recipient Collection
			        messageForm.Recipients.Add(currentRecipient);

		        }

	        }
	        messageManager = null;

            // Zero means no selected row had a home or mobile phone flag; in that case an
            // information box is shown instead of the form.
            if (messageForm.Recipients.Count > 0)
            {
                using (PhoneForm phoneForm = new PhoneForm(_userAccount, messageForm, _localizationManager))
                {
                    phoneForm.Status = MessageStatus.Queued;
                    phoneForm.ShowDialog();
                    if (phoneForm.DialogResult == DialogResult.OK)
                    {
                        // start the spediton sending
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.OK;
                        UpgradeTable();
                    }

                }
            }
            else
            {
                MessageBox.Show(_localizationManager.GetString("Show_Phone_ErrorMessage1"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }              
        }
 
        #endregion

        #region Send Letter
       	/// <summary>
       	/// Single-recipient letter: acts only when HasValidAddress is set. It builds a Letter with
       	/// an empty attachment collection and DeliveryTime now, then opens LetterForm modally.
       	/// </summary>
       	private void PrepareForSendingLetter(Recipient Selectedrecipient)
		{
			// Letter has been included only when the user has valid address to do the process
			if (Selectedrecipient.HasValidAddress)
			{
				Letter messageForm = new Letter();
				messageForm.Attachments = new FileAttachmentCollection();
				messageForm.Recipients.Add(Selectedrecipient);
				messageForm.DeliveryTime = System.DateTime.Now;
                using (LetterForm letterForm = new LetterForm(_userAccount, messageForm, _localizationManager))
				{
				letterForm.Status = MessageStatus.Queued;
				letterForm.ShowDialog();
					if (letterForm.DialogResult == DialogResult.OK)
					{
						// start the spediton sending
						SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.OK;
						UpgradeTable();
					}
				}
			}	
		}
        /// <summary>
        /// Multi-recipient letter: only selected rows whose reloaded recipient has HasValidAddress
        /// are added. If none qualify, an information box is shown instead of LetterForm.
        /// </summary>
        private void SendletteraToolStripMenuItem_Click(object sender, EventArgs e)
        {
	        // global objects
	        SytaNorManager messageManager = new SytaNorManager();

	        // Local Variables
	        string recipientCode;
	        Letter messageForm = new Letter();
	        messageForm.Attachments = new FileAttachmentCollection();
	        messageForm.DeliveryTime = System.DateTime.Now;

	        // Create Message Collection that will be sent to the screen
	        Recipient currentRecipient;
	        foreach (DataGridViewRow dr in RecipientsGridView.SelectedRows)
	        {
		        // Get the current Recipient from the memory collection        
		        recipientCode = dr.Cells[0].Value.ToString();
		        // The code in the row's first cell is the key used to load the recipient again.
		        currentRecipient = messageManager.LoadRecipient(recipientCode);

		        // Validate that it can recevie the Message type
		        if (currentRecipient.HasValidAddress)
		        {
			        // Add Recipient to Recipient Collection
			        messageForm.Recipients.Add(currentRecipient);

		        }

	        }
	        messageManager = null;

            if (messageForm.Recipients.Count > 0)
            {
                using (LetterForm letterForm = new LetterForm(_userAccount, messageForm, _localizationManager))
                {
                    letterForm.Status = MessageStatus.Queued;
                    letterForm.ShowDialog();
                    if (letterForm.DialogResult == DialogResult.OK)
                    {
                        // start the spediton sending
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.OK;
                        UpgradeTable();
                    }

                }
            }
            else
            {
                MessageBox.Show(_localizationManager.GetString("Show_Letter_ErrorMessage1"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }              
        }
        #endregion

        #region Send FAX message
       
        /// <summary>
        /// Single-recipient fax: acts only when HasFaxNumber is set. It builds a Fax with an empty
        /// attachment collection and DeliveryTime now, then opens FaxForm modally.
        /// </summary>
        private void PrepareForSendingFax(Recipient Selectedrecipient)
		{
		// Fax name has been included only when the user has use it do the process
			if (Selectedrecipient.HasFaxNumber)
			{
				Fax messageForm = new Fax();
				messageForm.Recipients.Add(Selectedrecipient);
				messageForm.Attachments = new FileAttachmentCollection();
				messageForm.DeliveryTime = System.DateTime.Now;
                using (FaxForm faxForm = new FaxForm(_userAccount, messageForm, _localizationManager))
				{
					faxForm.Status = MessageStatus.Queued;
					faxForm.ShowDialog();
                    if (faxForm.DialogResult == DialogResult.OK)
                    {
                        // start the spediton sending
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.OK;
                        UpgradeTable();
                    }
                }
			}	
		}
        /// <summary>
        /// Multi-recipient fax: only selected rows whose reloaded recipient has HasFaxNumber are
        /// added. If none qualify, an information box is shown instead of FaxForm.
        /// </summary>
        private void SendfaxToolStripMenuItem1_Click(object sender, EventArgs e)
        {
	        // global objects
	        SytaNorManager messageManager = new SytaNorManager();

	        // Local Variables
	        string recipientCode;
	        Fax messageForm = new Fax();
	        messageForm.Attachments = new FileAttachmentCollection();
	        messageForm.DeliveryTime = System.DateTime.Now;

            // Create Message Collection that will be sent to the screen
            Recipient currentRecipient;
            foreach (DataGridViewRow dr in RecipientsGridView.SelectedRows)
            {
                // Get the current Recipient from the memory collection        
                recipientCode = dr.Cells[0].Value.ToString();
                currentRecipient = messageManager.LoadRecipient(recipientCode);

                // Validate that it can recevie the Message type
                if (currentRecipient.HasFaxNumber)
                {
                    // Add Recipient to Recipient Collection
                    messageForm.Recipients.Add(currentRecipient);

                }

            }
            messageManager = null;

            // On OK the status is reset and UpgradeTable refreshes the view, as in the other send
            // handlers.
            if (messageForm.Recipients.Count > 0)
            {
                using (FaxForm faxForm = new FaxForm(_userAccount, messageForm, _localizationManager))
                {
                    faxForm.Status = MessageStatus.Queued;
                    faxForm.ShowDialog();
                    if (faxForm.DialogResult == DialogResult.OK)
                    {
                        // start the spediton sending
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.OK;
                        UpgradeTable();
                    }

                }
            }
            else
            {
                MessageBox.Show(_localizationManager.GetString("Show_Fax_ErrorMessage1"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region Send SMS
	    /// <summary>
	    /// Single-recipient SMS: acts only when HasMobilePhone is set. Unlike the other channels,
	    /// no attachment collection is assigned to the Sms entity; only the recipient and
	    /// DeliveryTime are set before SmsForm opens.
	    /// </summary>
	    private void PrepareForSendingSMS(Recipient Selectedrecipient)
		{
			// SMS has been included only when the user has a mobile phone do the process
			if (Selectedrecipient.HasMobilePhone)
			{
				Sms messageForm = new Sms();
				messageForm.Recipients.Add(Selectedrecipient);
				messageForm.DeliveryTime = System.DateTime.Now;
                using (SmsForm smsForm = new SmsForm(_userAccount, messageForm, _localizationManager))
				{
				smsForm.Status = MessageStatus.Queued;
				smsForm.ShowDialog();
					if (smsForm.DialogResult == DialogResult.OK)
					{
						// start the spediton sending
						SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.OK;
						UpgradeTable();
					}
				}
			}	
		}
		/// <summary>
		/// The handler body is empty, so clicking this menu item has no effect.
		/// </summary>
		private void SendchiamaToolStripMenuItem_Click(object sender, EventArgs e)
		{
		
		
		}
        /// <summary>
        /// Multi-recipient SMS: only selected rows whose reloaded recipient has HasMobilePhone are
        /// added. If none qualify, an information box is shown instead of SmsForm.
        /// </summary>
        private void SendsMSToolStripMenuItem1_Click(object sender, EventArgs e)
        {
	        // global objects
	        SytaNorManager messageManager = new SytaNorManager();

	        // Local Variables
	        string recipientCode;
	        Sms messageForm = new Sms();
	        messageForm.DeliveryTime = System.DateTime.Now;

	        // Create Message Collection that will be sent to the screen
	        Recipient currentRecipient;
	        foreach (DataGridViewRow dr in RecipientsGridView.SelectedRows)
	        {
		        // Get the current Recipient from the memory collection        
		        recipientCode = dr.Cells[0].Value.ToString();
		        currentRecipient = messageManager.LoadRecipient(recipientCode);

		        // Validate that it can recevie the Message type
		        if (currentRecipient.HasMobilePhone)
		        {
			        // Add Recipient to Recipient Collection
			        messageForm.Recipients.Add(currentRecipient);

		        }

	        }
	        messageManager = null;

            // Zero recipients means no selected row had a mobile phone flag.
            if (messageForm.Recipients.Count > 0)
            {
                using (SmsForm smsForm = new SmsForm(_userAccount, messageForm, _localizationManager))
                {
                    smsForm.Status = MessageStatus.Queued;
                    smsForm.ShowDialog();
                    if (smsForm.DialogResult == DialogResult.OK)
                    {
                        // start the spediton sending
                        SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.OK;
                        UpgradeTable();
                    }

                }
            }
            else
            {
                MessageBox.Show(_localizationManager.GetString("Show_SMS_ErrorMessage1"), _appTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }              
        }
        #endregion

        #region Delete Operations

        /// <summary>
        /// When every row of dgvQueuedMessages is selected, the delete-all path runs instead of
        /// deleting by id. With an empty grid, 0 equals 0 and StartDeleteAll is chosen as well.
        /// Otherwise only the selected rows are deleted.
        /// </summary>
        private void btnDeleteSingleMessage_Click(object sender, EventArgs e)
	    {
            if (dgvQueuedMessages.SelectedRows.Count == dgvQueuedMessages.RowCount)
            {
                StartDeleteAll();
                return;
            }

            StartDeleteSelected();
	    }

        /// <summary>
        /// Starts a background deletion of the selected messages in the current folder. While
        /// SpeditionWorker is busy it shows the busy message and does nothing else, so a second run
        /// is never started on top of the first.
        /// </summary>
        private void StartDeleteSelected()
        {
            if (SpeditionWorker.IsBusy)
            {
                ShowBusyMessage();
                return; 
            }

            // The browser pane is hidden as soon as a deletion starts.
            webBrowser1.Visible = false;

            // Show the Progress Bar
            if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Busy)
            {
                // Begin the Progress Bar Status
                toolStripSpeditionProgressBar.Maximum = 100;
                // The progress bar, scaled to 100, is made visible only if the shared status is
                // not already Busy.
                toolStripSpeditionProgressBar.Visible = true;
            }
            // The selected folder node's name picks the delete task: the queued and sent folders
            // of each of the five channels have their own task. Any other node name leaves
            // _currentTask at whatever value it held before.
            switch (this.tvFolders.SelectedNode.Name)
            {
                case "MessagesQueuedMms":
                    _currentTask = SpeditionWorkerTask.DeleteSingleQueuedMMS;                    
                    break;
                case "MessagesQueuedSms":
                    _currentTask = SpeditionWorkerTask.DeleteSingleQueuedSMS;
                    break;
                case "MessagesQueuedFax":
                    _currentTask = SpeditionWorkerTask.DeleteSingleQueuedFAX;
                    break;
                case "MessagesQueuedPhone":
                    _currentTask = SpeditionWorkerTask.DeleteSingleQueuedVoice;
                    break;
                case "MessagesQueuedLetter":
                    _currentTask = SpeditionWorkerTask.DeleteSingleQueuedLetter;
                    break;
                case "MessagesSentMms":
                    _currentTask = SpeditionWorkerTask.DeleteSingleSentMMS;
                    break;
                case "MessagesSentSms":
                    _currentTask = SpeditionWorkerTask.DeleteSingleSentSMS;
                    break;
                case "MessagesSentFax":
                    _currentTask = SpeditionWorkerTask.DeleteSingleSentFAX;
                    break;
                case "MessagesSentPhone":
                    _currentTask = SpeditionWorkerTask.DeleteSingleSentVoice;
                    break;
                case "MessagesSentLetter":
                    _currentTask = SpeditionWorkerTask.DeleteSingleSentLetter;
                    break;
            }

            // Message ids are read from the second cell (index 1) of each selected row, as
            // strings.
            var ids = new List<string>(); 
            foreach (DataGridViewRow myRow in this.dgvQueuedMessages.SelectedRows)
            {
                ids.Add(this.dgvQueuedMessages.Rows[myRow.Index].Cells[1].Value.ToString());
            }

            // Only the id list is passed to the worker. The kind of deletion travels in
            // _currentTask, which is why it must be set above before this call.
            SpeditionWorker.RunWorkerAsync(ids);
        }

        #endregion

    }
}
