/*
 * Shows a folder's recipients in the Enterprise form's contact grid and reacts to clicks, keys and
 * painting on it. ShowContacts or UpgradeContacts loads a folder lazily, marks the form as in the
 * contacts state and hands the collection to ShowRecipients. ShowRecipients stores it in
 * _allRecipients and rebuilds ten fixed columns; the grid then pulls each cell through
 * RecipientsGridView_CellValueNeeded. The painting, value and click handlers pick columns by
 * position, so they depend on the column order built in ShowRecipients. The
 * SytaNorManagerStatus.EnterpriseStatus value decides whether columns are rebuilt and whether the
 * progress bar and status label are touched.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SytaNor.Clients.CommonForms.Utility;
using SytaNor.Clients.ExtendedControls;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using Thycotic.Collections;

namespace WinApplication
{
  public partial class Enterprise : Form
  {
      #region Contact grid

      /// <summary>
      /// Binds a recipient collection to the grid. Columns are rebuilt only when the status is
      /// Contatti or Speditions, so callers set Contatti first. In any other state the status is
      /// reset to Normal and the grid is only made visible.
      /// </summary>
      private void ShowRecipients(RecipientCollection Recipients)
      {
        // Emptying the sorted list means CellValueNeeded falls back to it only when it is empty
        // too, so it cannot supply rows from an earlier folder.
        if (_allRecipientsSorted != null)
          _allRecipientsSorted.Clear();
        _allRecipients = Recipients;

        // Contatti moves to Normal here, while Speditions stays, so a spedition in progress keeps
        // its status through the rebuild.
        if (SytaNorManagerStatus.EnterpriseStatus == SytaNorManagerStatus.CurrentStatus.Contatti ||
            SytaNorManagerStatus.EnterpriseStatus == SytaNorManagerStatus.CurrentStatus.Speditions)
        {
          if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Speditions)
          {
            SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Normal;
          }

          try
          {
            string.Compare(SettingsManager.GetConfiguration("ContactsListViewImages"), bool.TrueString, true);
          }
          catch (Exception)
          {
          }

          // A tick is 100 ns, so multiplying by 100 gives nanoseconds. For example, 25,000,000
          // elapsed ticks give 2,500,000,000 ns, which is logged below as "2.50 s".
          long start = DateTime.Now.Ticks * 100;
          Log.Write("Start ShowRecipients", start.ToString());

          // CellValueNeeded does nothing while the grid is hidden, so no cell values are computed
          // and the progress bar does not advance while the columns are being replaced.
          RecipientsGridView.Visible = false;

          // The progress bar is reset to count up to one step per recipient only outside a
          // spedition. CellValueNeeded adds a step for each cell value it supplies, up to this
          // Maximum.
          if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Speditions)
          {
            toolStripSpeditionProgressBar.Visible = true;
            toolStripSpeditionProgressBar.Maximum = Recipients.Count;
            toolStripSpeditionProgressBar.Value = 0;
          }

          // Any columns generated when the source is bound are removed by the Clear below, so only
          // the ten columns added by hand remain.
          RecipientsGridView.DataSource = Recipients;
          RecipientsGridView.AutoGenerateColumns = false;

           // Each text column takes its header and tooltip from the variable passed to it. For
           // example, the CompanyName column shows the RecipientGrid_Col_Societa text and the
           // FirstName column the RecipientGrid_Col_Nome text.
           string companyName = _localizationManager.GetString("RecipientGrid_Col_Nome");
          string lastName = _localizationManager.GetString("RecipientGrid_Col_Cognome");
          string firstName = _localizationManager.GetString("RecipientGrid_Col_Societa");

          // Any casing of "True" turns image headers on. Any other value, including a missing one,
          // keeps the text headers read from SettingsManager.
          bool HasHeaderAreImages = string.Compare(SettingsManager.GetConfiguration("ContactsGridHeaderAreImages"), bool.TrueString, true) == 0;
          
          // Creo le colonne
          RecipientsGridView.Columns.Clear();
          // The order in which columns are added fixes their indexes: 0 UserCode, 1 CompanyName, 2
          // LastaName, 3 FirstName, then 4 to 9 the SMS, VoIP, phone, fax, MMS and letter icons.
          // CellPainting, CellValueNeeded and CellMouseClick all rely on these positions. UserCode
          // stays hidden but supplies the key that CellMouseClick uses to load a recipient.
          RecipientsGridView.Columns.Add("UserCode", "UserCode");
          RecipientsGridView.Columns["UserCode"].Visible = false;
          RecipientsGridView.Columns.Add("CompanyName", firstName);
          RecipientsGridView.Columns["CompanyName"].ToolTipText = firstName;

          RecipientsGridView.Columns.Add("LastaName", lastName);
          RecipientsGridView.Columns["LastaName"].ToolTipText = lastName;

          RecipientsGridView.Columns.Add("FirstName", companyName);
          RecipientsGridView.Columns["FirstName"].ToolTipText = companyName;

          // Passing false makes the column expect Image values rather than Icon values.
          // CellValueNeeded supplies Images from _imageListRecipients.
          DataGridViewImageColumn col = new DataGridViewImageColumn(false);
          
          col.Name = "HasMobilePhone";
          RecipientsGridView.Columns.Add(col);
          RecipientsGridView.Columns["HasMobilePhone"].Width = 60;
          RecipientsGridView.Columns["HasMobilePhone"].ToolTipText = _localizationManager.GetString("RecipientGrid_Col_SMS"); 
          if (!HasHeaderAreImages)
          {
            RecipientsGridView.Columns["HasMobilePhone"].HeaderText = SettingsManager.GetString("ContactsGridHeaderSms");
          }
          else
          {
            // The header text is left empty because CellPainting draws an icon over the header
            // cells of columns 4 to 9.
            RecipientsGridView.Columns["HasMobilePhone"].HeaderText = string.Empty;
          }

          col = new DataGridViewImageColumn(false);
          col.Name = "HasVoipPhone";
          RecipientsGridView.Columns.Add(col);
          RecipientsGridView.Columns["HasVoipPhone"].Width = 60;
          RecipientsGridView.Columns["HasVoipPhone"].ToolTipText = _localizationManager.GetString("RecipientGrid_Col_Voip"); 
          if (!HasHeaderAreImages)
          {
            RecipientsGridView.Columns["HasVoipPhone"].HeaderText = SettingsManager.GetString("ContactsGridHeaderVoip");
          }
          else
          {
            RecipientsGridView.Columns["HasVoipPhone"].HeaderText = string.Empty;
          }

          col = new DataGridViewImageColumn(false);
          col.Name = "HasVoicePhone";
          RecipientsGridView.Columns.Add(col);
          RecipientsGridView.Columns["HasVoicePhone"].Width = 60;
          RecipientsGridView.Columns["HasVoicePhone"].ToolTipText = _localizationManager.GetString("RecipientGrid_Col_Phone");
          if (!HasHeaderAreImages)
          {
            RecipientsGridView.Columns["HasVoicePhone"].HeaderText = SettingsManager.GetString("ContactsGridHeaderPhone");
          }
          else
          {
            RecipientsGridView.Columns["HasVoicePhone"].HeaderText = string.Empty;
          }

          col = new DataGridViewImageColumn(false);
          col.Name = "HasFaxNumber";
          RecipientsGridView.Columns.Add(col);
          RecipientsGridView.Columns["HasFaxNumber"].Width = 60;
          RecipientsGridView.Columns["HasFaxNumber"].ToolTipText = _localizationManager.GetString("RecipientGrid_Col_FAX");
          if (!HasHeaderAreImages)
          {
            RecipientsGridView.Columns["HasFaxNumber"].HeaderText = SettingsManager.GetString("ContactsGridHeaderFax");
          }
          else
          {
            RecipientsGridView.Columns["HasFaxNumber"].HeaderText = string.Empty;
          }

          col = new DataGridViewImageColumn(false);
          col.Name = "HasMmsNumber";
          RecipientsGridView.Columns.Add(col);
          RecipientsGridView.Columns["HasMmsNumber"].Width = 60;
          RecipientsGridView.Columns["HasMmsNumber"].ToolTipText = _localizationManager.GetString("RecipientGrid_Col_MMS");
          if (!HasHeaderAreImages)
          {
            RecipientsGridView.Columns["HasMmsNumber"].HeaderText = SettingsManager.GetString("ContactsGridHeaderMms");
          }
          else
          {
            RecipientsGridView.Columns["HasMmsNumber"].HeaderText = string.Empty;
          }

          col = new DataGridViewImageColumn(false);
          col.Name = "HasValidAddress";
          RecipientsGridView.Columns.Add(col);
          RecipientsGridView.Columns["HasValidAddress"].Width = 60;
          RecipientsGridView.Columns["HasValidAddress"].ToolTipText = _localizationManager.GetString("RecipientGrid_Col_Lettera"); 
          if (!HasHeaderAreImages)
          {
            RecipientsGridView.Columns["HasValidAddress"].HeaderText = SettingsManager.GetString("ContactsGridHeaderLetter");
          }
          else
          {
            RecipientsGridView.Columns["HasValidAddress"].HeaderText = string.Empty;
          }

          // HideColumns looks the icon columns up by name, so it must run after they have been
          // added above.
          HideColumns();
          RecipientsGridView.AutoSize = false;
          RecipientsGridView.Visible = true;
          
          long end = DateTime.Now.Ticks * 100;
          double nanostart = end - start;
          Log.Write("End ShowRecipients", (nanostart / 1000000000.0).ToString("F") + " s");
        }
        else
        {
          SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Normal;
          RecipientsGridView.Visible = true;
        }

        // Outside a spedition the status label goes back to the application title, and the
        // progress bar is hidden and zeroed before this method returns.
        if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Speditions)
        {
          StatusLabel.Text = _appTitle;
          toolStripSpeditionProgressBar.Visible = false;
          toolStripSpeditionProgressBar.Value = 0;
        }

        GC.Collect();
      }

      /// <summary>
      /// Shows each icon column only when its configuration key equals "True", ignoring case.
      /// string.Compare treats a null value as less than any string, so a missing key hides the
      /// column. The columns must already exist, or the name lookups fail.
      /// </summary>
      private void HideColumns()
      {
        if (string.Compare(SettingsManager.GetConfiguration("SmsVisible"), bool.TrueString, true) == 0) {
          RecipientsGridView.Columns["HasMobilePhone"].Visible = true;
        }
        else {
          RecipientsGridView.Columns["HasMobilePhone"].Visible = false;
        }

        if (string.Compare(SettingsManager.GetConfiguration("FaxVisible"), bool.TrueString, true) == 0) {
          RecipientsGridView.Columns["HasFaxNumber"].Visible = true;
        }
        else {
          RecipientsGridView.Columns["HasFaxNumber"].Visible = false;
        }

        if (string.Compare(SettingsManager.GetConfiguration("MmsVisible"), bool.TrueString, true) == 0) {
          RecipientsGridView.Columns["HasMmsNumber"].Visible = true;
        }
        else {
          RecipientsGridView.Columns["HasMmsNumber"].Visible = false;
        }

        if (string.Compare(SettingsManager.GetConfiguration("PhoneVisible"), bool.TrueString, true) == 0) {
          RecipientsGridView.Columns["HasVoicePhone"].Visible = true;
        }
        else {
          RecipientsGridView.Columns["HasVoicePhone"].Visible = false;
        }

        if (string.Compare(SettingsManager.GetConfiguration("LetterVisible"), bool.TrueString, true) == 0) {
          RecipientsGridView.Columns["HasValidAddress"].Visible = true;
        }
        else {
          RecipientsGridView.Columns["HasValidAddress"].Visible = false;
        }

        if (string.Compare(SettingsManager.GetConfiguration("VoipVisible"), bool.TrueString, true) == 0) {
          RecipientsGridView.Columns["HasVoipPhone"].Visible = true;
        }
        else {
          RecipientsGridView.Columns["HasVoipPhone"].Visible = false;
        }
      }

      /// <summary>
      /// Copies the array into a new RecipientCollection in array order, then hands it to the
      /// collection overload. The timing is logged the same way as there.
      /// </summary>
      private void ShowRecipients(Recipient[] Recipients)
      {
        long start = DateTime.Now.Ticks * 100;
        // ForceWrite is true only around the copy and its two log lines, and is set back to false
        // before the collection overload runs.
        Log.ForceWrite = true;
        Log.Write("Start ShowRecipients", start.ToString());

        RecipientCollection LazyRecipients = new RecipientCollection();
        for (int i = 0; i < Recipients.Length; i++)
        {
          LazyRecipients.Add(Recipients[i]);
        }

        long end = DateTime.Now.Ticks * 100;
        double nanostart = end - start;
        Log.Write("End ShowRecipients", (nanostart / 1000000000.0).ToString("F") + " s");
        Log.ForceWrite = false;

        this.ShowRecipients(LazyRecipients);
      }


      #endregion

      #region Recipientes table

      /// <summary>
      /// Delegates entirely to UpgradeTable.
      /// </summary>
      private void ClearRecipeintsGridViewTable()
      {
        UpgradeTable();
      }

      #endregion

      #region Recipients events

      /// <summary>
      /// A row index of -1 is the header row, so only a left double-click on a data row opens the
      /// contact editor.
      /// </summary>
      private void RecipientsGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
      {
        if (e.Button == MouseButtons.Left && e.RowIndex > -1)
        {
          EditContactToolStripMenuItem_Click(sender, new EventArgs());
        }
      }

      /// <summary>
      /// Before the context menu opens with a right click, its items are set to match the
      /// selection.
      /// </summary>
      private void RecipientsGridView_MouseClick(object sender, MouseEventArgs e)
      {
          
        if (e.Button == MouseButtons.Right)
        {
          if (RecipientsGridView.SelectedRows.Count > 0)
          {
            // Editing is offered for a single selected row only.
            if (RecipientsGridView.SelectedRows.Count > 1)
            {
              ContactsMenuStrip.Items["EditContactToolStripMenuItem"].Visible = false;
            }
            else
            {
              // In the Contacts folder, editing follows the PermitEditContacts setting.
              // Convert.ToBoolean turns a null value into false and throws on text that is not a
              // boolean. Other folders always offer editing.
              if (tvFolders.SelectedNode.Name == "Contacts")
              {
                ContactsMenuStrip.Items["EditContactToolStripMenuItem"].Visible =
                  Convert.ToBoolean(SettingsManager.GetConfiguration("PermitEditContacts"));
              }
              else
              {
                ContactsMenuStrip.Items["EditContactToolStripMenuItem"].Visible = true;
              }
            }

            ContactsMenuStrip.Items["eliminaToolStripMenuItem1"].Visible = true;
            ContactsMenuStrip.Items["copiaToolStripMenuItem"].Visible = true;
            ContactsMenuStrip.Items["tagliaToolStripMenuItem"].Visible = true;
            ContactsMenuStrip.Items["incollaToolStripMenuItem"].Visible = true;
            ContactsMenuStrip.Items["nuovoContattoToolStripMenuItem"].Visible = true;
            ContactsMenuStrip.Items["inviaToolStripMenuItem1"].Visible = true; 
          }
          else
          {
            ContactsMenuStrip.Items["EditContactToolStripMenuItem"].Visible = false;
            ContactsMenuStrip.Items["eliminaToolStripMenuItem1"].Visible = false;
            ContactsMenuStrip.Items["copiaToolStripMenuItem"].Visible = false;
            ContactsMenuStrip.Items["tagliaToolStripMenuItem"].Visible = false;
            ContactsMenuStrip.Items["inviaToolStripMenuItem1"].Visible = false; 
            // With no rows selected, the paste item and the new-contact item exclude each other.
            // Paste is offered only while a copy or cut is pending, and new contact only when none
            // is.
            if (_contactsManager.ContactsOperation == ContactsManager.Operation.None)
            {
              ContactsMenuStrip.Items["incollaToolStripMenuItem"].Visible = false;
              ContactsMenuStrip.Items["nuovoContattoToolStripMenuItem"].Visible = true;
            }
            else
            {
              ContactsMenuStrip.Items["incollaToolStripMenuItem"].Visible = true;
              ContactsMenuStrip.Items["nuovoContattoToolStripMenuItem"].Visible = false;
            }
          }

          ContactsMenuStrip.Show(RecipientsGridView, e.Location);
        }
      }

      private void RecipientsGridView_KeyDown(object sender, KeyEventArgs e)
      {
        // Return opens the editor for the current contact. Backspace and Delete both run the same
        // delete action for the selected contacts.
        switch (e.KeyValue)
        {
          case (int) Keys.Return:
            {
              EditContactToolStripMenuItem_Click(sender, new EventArgs());
              break;
            }
          case (int) Keys.Back:
          case (int) Keys.Delete:
            {
              DeleteSelectedContactsToolStripMenuItem_Click(sender, new EventArgs());
              break;
            }
        }
      }

      /// <summary>
      /// Only header cells (row index below 0) are handled. Columns 1 to 3 get just their
      /// background painted, so the default painting still adds their text because Handled stays
      /// false.
      /// </summary>
      private void RecipientsGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
      {
        if (e.RowIndex < 0)
        {
          switch (e.ColumnIndex)
          {
            case 1:
            case 2:
            case 3:
              e.PaintBackground(e.CellBounds, false);
              break;
            // Columns 4 to 9 each get a fixed image from the list, centered by offsetting 8 pixels
            // from the cell center. For example, a 60-pixel-wide cell at Left 100 places the image
            // at x = 100 + 30 - 8 = 122, which centers a 16-pixel image. Handled = true stops the
            // default header painting, so no header text is drawn over the image.
            case 4:
              e.PaintBackground(e.CellBounds, false);
              e.Graphics.DrawImage(_imageListRecipients.Images[1], e.CellBounds.Left + (e.CellBounds.Size.Width / 2) - 8,
                                   e.CellBounds.Top + (e.CellBounds.Size.Height / 2) - 8);
              e.Handled = true;
              break;
            case 5:
              e.PaintBackground(e.CellBounds, false);
              e.Graphics.DrawImage(_imageListRecipients.Images[0], e.CellBounds.Left + (e.CellBounds.Size.Width / 2) - 8,
                                   e.CellBounds.Top + (e.CellBounds.Size.Height / 2) - 8);
              e.Handled = true;
              break;
            case 6:
              e.PaintBackground(e.CellBounds, false);
              e.Graphics.DrawImage(_imageListRecipients.Images[2], e.CellBounds.Left + (e.CellBounds.Size.Width / 2) - 8,
                                   e.CellBounds.Top + (e.CellBounds.Size.Height / 2) - 8);
              e.Handled = true;
              break;
            case 7:
              e.PaintBackground(e.CellBounds, false);
              e.Graphics.DrawImage(_imageListRecipients.Images[3], e.CellBounds.Left + (e.CellBounds.Size.Width / 2) - 8,
                                   e.CellBounds.Top + (e.CellBounds.Size.Height / 2) - 8);
              e.Handled = true;
              break;
            case 8:
              e.PaintBackground(e.CellBounds, false);
              e.Graphics.DrawImage(_imageListRecipients.Images[5], e.CellBounds.Left + (e.CellBounds.Size.Width / 2) - 8,
                                   e.CellBounds.Top + (e.CellBounds.Size.Height / 2) - 8);
              e.Handled = true;
              break;
            case 9:
              e.PaintBackground(e.CellBounds, false);
              e.Graphics.DrawImage(_imageListRecipients.Images[4], e.CellBounds.Left + (e.CellBounds.Size.Width / 2) - 8,
                                   e.CellBounds.Top + (e.CellBounds.Size.Height / 2) - 8);
              e.Handled = true;
              break;
          }
        }
      }

      /// <summary>
      /// Supplies each cell's value on demand from the stored recipients, indexed by row and chosen
      /// by column position. It returns without a value while the grid is hidden or when the row is
      /// past the end of _allRecipients.
      /// </summary>
      private void RecipientsGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
      {
        if (RecipientsGridView.Visible)
        {
          if (e.RowIndex >= _allRecipients.Count)
            return;

          // The progress bar advances once per supplied cell value, not once per row, and stops at
          // its Maximum. With 50 recipients and ten columns, it fills after the first 50 cell
          // requests.
          if (toolStripSpeditionProgressBar.Visible &&
              SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Speditions)
          {
            if (toolStripSpeditionProgressBar.Value < toolStripSpeditionProgressBar.Maximum)
              toolStripSpeditionProgressBar.Value += 1;
          }

          // If the RecipientCollection is loaded
          if (_allRecipients != null && _allRecipients.Count > 0)
          {
            if (e.ColumnIndex == 0)
              e.Value = _allRecipients[e.RowIndex].UserCode;
            else if (e.ColumnIndex == 1)
              e.Value = _allRecipients[e.RowIndex].CompanyName;
            else if (e.ColumnIndex == 2)
              e.Value = _allRecipients[e.RowIndex].LastName;
            else if (e.ColumnIndex == 3)
              e.Value = _allRecipients[e.RowIndex].FirstName;
            else if (e.ColumnIndex == 4)
            {
              if (_allRecipients[e.RowIndex].HasMobilePhone)
                e.Value = _imageListRecipients.Images["sms_mini_true"];
              else
                e.Value = _imageListRecipients.Images["sms_mini_false"];
              // Only this branch sets per-cell tooltips. The sorted-list branch below sets none.
              RecipientsGridView[e.ColumnIndex, e.RowIndex].ToolTipText = _recipientGrid_Col_SMS;
            }
            else if (e.ColumnIndex == 5)
            {
              // The VoIP icon and the phone icon (column 6) use the same test: either a home phone
              // or a mobile phone counts.
              if (_allRecipients[e.RowIndex].HasHomePhone || _allRecipients[e.RowIndex].HasMobilePhone)
                e.Value = _imageListRecipients.Images["voip_mini_true"];
              else
                e.Value = _imageListRecipients.Images["voip_mini_false"];
              RecipientsGridView[e.ColumnIndex, e.RowIndex].ToolTipText = _recipientGrid_Col_Voip;
            }
            else if (e.ColumnIndex == 6)
            {
              if (_allRecipients[e.RowIndex].HasHomePhone || _allRecipients[e.RowIndex].HasMobilePhone)
                e.Value = _imageListRecipients.Images["phone_mini_true"];
              else
                e.Value = _imageListRecipients.Images["phone_mini_false"];
              RecipientsGridView[e.ColumnIndex, e.RowIndex].ToolTipText = _recipientGrid_Col_Phone;
            }
            else if (e.ColumnIndex == 7)
            {
              if (_allRecipients[e.RowIndex].HasFaxNumber)
                e.Value = _imageListRecipients.Images["fax_mini_true"];
              else
                e.Value = _imageListRecipients.Images["fax_mini_false"];
              RecipientsGridView[e.ColumnIndex, e.RowIndex].ToolTipText = _recipientGrid_Col_FAX;
            }
            else if (e.ColumnIndex == 8)
            {
              if (_allRecipients[e.RowIndex].HasMmsPhone)
                e.Value = _imageListRecipients.Images["mms_mini_true"];
              else
                e.Value = _imageListRecipients.Images["mms_mini_false"];
              RecipientsGridView[e.ColumnIndex, e.RowIndex].ToolTipText = _recipientGrid_Col_MMS;
            }
            else if (e.ColumnIndex == 9)
            {
              if (_allRecipients[e.RowIndex].HasValidAddress)
                e.Value = _imageListRecipients.Images["letter_mini_true"];
              else
                e.Value = _imageListRecipients.Images["letter_mini_false"];
              RecipientsGridView[e.ColumnIndex, e.RowIndex].ToolTipText = _recipientGrid_Col_Lettera;
            }
          }
          // If the RecipientCollection is Lazy loaded
          else if (_allRecipientsSorted != null && _allRecipientsSorted.Count > 0)
          {
            if (e.ColumnIndex == 0)
              e.Value = _allRecipientsSorted[e.RowIndex].UserCode;
            else if (e.ColumnIndex == 1)
              e.Value = _allRecipientsSorted[e.RowIndex].CompanyName;
            else if (e.ColumnIndex == 2)
              e.Value = _allRecipientsSorted[e.RowIndex].LastName;
            else if (e.ColumnIndex == 3)
              e.Value = _allRecipientsSorted[e.RowIndex].FirstName;
            else if (e.ColumnIndex == 4)
            {
              if (_allRecipientsSorted[e.RowIndex].HasMobilePhone)
                e.Value = _imageListRecipients.Images["sms_mini_true"];
              else
                e.Value = _imageListRecipients.Images["sms_mini_false"];
            }
            else if (e.ColumnIndex == 5)
            {
              if (_allRecipientsSorted[e.RowIndex].HasHomePhone || _allRecipientsSorted[e.RowIndex].HasMobilePhone)
                e.Value = _imageListRecipients.Images["voip_mini_true"];
              else
                e.Value = _imageListRecipients.Images["voip_mini_false"];
            }
            else if (e.ColumnIndex == 6)
            {
              if (_allRecipientsSorted[e.RowIndex].HasHomePhone || _allRecipientsSorted[e.RowIndex].HasMobilePhone)
                e.Value = _imageListRecipients.Images["phone_mini_true"];
              else
                e.Value = _imageListRecipients.Images["phone_mini_false"];
            }
            else if (e.ColumnIndex == 7)
            {
              if (_allRecipientsSorted[e.RowIndex].HasFaxNumber)
                e.Value = _imageListRecipients.Images["fax_mini_true"];
              else
                e.Value = _imageListRecipients.Images["fax_mini_false"];
            }
            else if (e.ColumnIndex == 8)
            {
              if (_allRecipientsSorted[e.RowIndex].HasMmsPhone)
                e.Value = _imageListRecipients.Images["mms_mini_true"];
              else
                e.Value = _imageListRecipients.Images["mms_mini_false"];
            }
            else if (e.ColumnIndex == 9)
            {
              if (_allRecipientsSorted[e.RowIndex].HasValidAddress)
                e.Value = _imageListRecipients.Images["letter_mini_true"];
              else
                e.Value = _imageListRecipients.Images["letter_mini_false"]; 
            }
          }
        }
      }

      /// <summary>
      /// A left click on a data row reads the hidden UserCode in column 0, loads that recipient in
      /// full through a new SytaNorManager, and starts the matching send flow for icon columns 4 to
      /// 9. The recipient is loaded even when the click lands on a text column, where the switch
      /// then does nothing.
      /// </summary>
      private void RecipientsGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
      {
        if (e.Button == MouseButtons.Left && e.RowIndex > -1)
        {
          #region Variabili
          SytaNorManager emanager = new SytaNorManager();
          Recipient recipient = emanager.LoadRecipient(RecipientsGridView.Rows[e.RowIndex].Cells[0].Value.ToString());
          #endregion

          switch (e.ColumnIndex)
          {
            case 4:
              this.PrepareForSendingSMS(recipient); 
              break;
            case 5:
              this.PrepareForSendingVoip(recipient); 
              break;
            case 6:
              this.PrepareForSendingPhone(recipient); 
              break;
            case 7:
              this.PrepareForSendingFax(recipient); 
              break;
            case 8:
              this.PrepareForSendingMMS(recipient); 
              break;
            case 9:
              this.PrepareForSendingLetter(recipient); 
              break;
          }
        }
      }

      #endregion

      #region Contacts

      /// <summary>
      /// While SpeditionWorker is busy, only a busy message is shown and nothing is loaded.
      /// </summary>
      private void ShowContacts(string ContactsFolderName)
      {
        if (SpeditionWorker.IsBusy)
        {
          this.ShowBusyMessage();
          return;
        }

        SytaNorManager emanager = new SytaNorManager();

        // Collapsing the second panel and hiding the queued-messages grid leaves the recipients
        // grid as the visible view.
        splitContainer2.Panel2Collapsed = true;
        dgvQueuedMessages.Visible = false;
        RecipientsGridView.Visible = true;

        GC.Collect();
        // Setting Contatti lets ShowRecipients rebuild the columns. A spedition in progress keeps
        // its own status instead.
        if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Speditions)
        {
          SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Contatti;
        }

        long start = DateTime.Now.Ticks * 100;
        Log.Write("Start Load Recipients", start.ToString());
        
        RecipientCollection el = emanager.LoadRecipientsLazy(ContactsFolderName);
        
        long end = DateTime.Now.Ticks * 100;
        double nanostart = end - start;
        Log.Write("End Load REcipients", (nanostart / 1000000000.0).ToString("F") + " s");

        // The contact count shown is the count of the collection returned by the lazy load.
        tstripContactsnumber.Text = _localizationManager.GetString("StatusLabel_Text_Contatti") + el.Count;

        this.ShowRecipients(el);

        // The search helper is pointed at this folder after the grid is filled, so searches apply
        // to the folder now shown.
        EnableSearch();
        _searchHelper.FolderSearchName = ContactsFolderName;
        _searchHelper.FolderName = "Contacts";
        GC.Collect();
      }

      /// <summary>
      /// Reloads a folder into the grid in the same way as ShowContacts, but without checking
      /// SpeditionWorker, changing the split panel, or updating the count label or search helper.
      /// </summary>
      private void UpgradeContacts(string ContactsFolderName)
      {
        SytaNorManager emanager = new SytaNorManager();

        if (SytaNorManagerStatus.EnterpriseStatus != SytaNorManagerStatus.CurrentStatus.Speditions)
        {
          SytaNorManagerStatus.EnterpriseStatus = SytaNorManagerStatus.CurrentStatus.Contatti;
        }

        dgvQueuedMessages.Visible = false;
        RecipientsGridView.Visible = true;

        RecipientCollection el = emanager.LoadRecipientsLazy(ContactsFolderName);

        this.ShowRecipients(el);

        // After the reload the grid is repainted and given the selection and the keyboard focus,
        // so the key handlers above act on it at once.
        RecipientsGridView.Refresh();
        RecipientsGridView.Select();
        RecipientsGridView.Focus();
        GC.Collect();
      }

      #endregion
  }
}
