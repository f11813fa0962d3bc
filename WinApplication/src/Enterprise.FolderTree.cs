/*
 * Builds and maintains the form's folder tree, which holds the root, the queued and sent message
 * folders with one child per channel, and the contacts folders. CreateTreeNode has TreeViewHelper
 * build the nodes, then applies fonts and localized captions. SetNodesCaption later bolds the
 * queued channels that have pending messages. The right-click handler shapes the shared context
 * menu for the clicked node, and the label-edit handler saves new or renamed folders through
 * TreeViewHelper. Every lookup goes through fixed node keys under "Root", so those nodes must
 * exist before any method other than FillImageListFolders runs.
 */
namespace WinApplication
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using System.Xml.Xsl;
	using System.Xml.XPath;
	using System.Xml.Schema;

	using SytaNor.Clients.CommonForms;
	using SytaNor.Framework.Utility;
	using SytaNor.Clients.CommonForms.Utility;
	using SytaNor.Framework.EntitiesAndCollections.Entities;
	using SytaNor.Framework.EntitiesAndCollections;
	using SytaNor.Framework.BusinessLogic;
	using System.Data.OleDb;
	using System.Data.SqlClient;

	public partial class Enterprise : Form
	{
		/// <summary>
		/// Opens the menu only on a right click that falls strictly inside the selected node's
		/// bounds, so clicks on the bounds edge or on empty tree space show nothing. The root and
		/// the two top message folders never get a menu; their channel children do.
		/// </summary>
		private void tvFolders_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				Rectangle bounds = this.tvFolders.SelectedNode.Bounds;

				if (e.X > bounds.X && e.X < bounds.X + bounds.Width &&
					e.Y > bounds.Y && e.Y < bounds.Y + bounds.Height &&
				  this.tvFolders.SelectedNode.Name != "MessagesSent" &&
				  this.tvFolders.SelectedNode.Name != "MessagesQueued" &&
				  this.tvFolders.SelectedNode.Name != "Root")
				{
					// A case-insensitive substring match on the full path, so the configured
					// contacts folder and every folder beneath it take this branch. For example,
					// "Root\Contacts\Clients" contains "Contacts".
					if (this.tvFolders.SelectedNode.FullPath.IndexOf(SettingsManager.GetConfiguration("DefaultContactsFolderName"), StringComparison.CurrentCultureIgnoreCase) > -1)
					{
						this.toolStripNewItem.Text = _localizationManager.GetString("ToolStripNewContact_Text");
						this.toolStripNewItem.Image = SettingsManager.GetImage("user_add.png");
						// Each optional item is both added to or removed from the strip and made
						// visible or hidden, so the menu holds only the actions that apply to this
						// kind of node.
						this.contextTreeMenuStrip.Items.Add(this.ImportaDaExcelToolStripMenuItem);
						this.ImportaDaExcelToolStripMenuItem.Visible = true;
						this.contextTreeMenuStrip.Items.Remove(this.DeleteAllMessagesToolStripMenuItem);
						this.DeleteAllMessagesToolStripMenuItem.Visible = false;
						this.contextTreeMenuStrip.Items.Add(this.nuovaCartellaToolStripTreeMenuItem);
						this.nuovaCartellaToolStripTreeMenuItem.Visible = true;
						// The top contacts node keeps new folder and import, but it cannot be
						// renamed or deleted.
						if (tvFolders.SelectedNode.Name == "Contacts")
						{
							this.contextTreeMenuStrip.Items.Remove(this.eliminaCartellaToolStripMenuItem);
							this.eliminaCartellaToolStripMenuItem.Visible = false;
							this.contextTreeMenuStrip.Items.Remove(this.rinominaToolStripMenuItem);
							this.rinominaToolStripMenuItem.Visible = false;
						}
						else
						{
							this.contextTreeMenuStrip.Items.Add(this.rinominaToolStripMenuItem);
							this.rinominaToolStripMenuItem.Visible = true;
							this.contextTreeMenuStrip.Items.Add(this.eliminaCartellaToolStripMenuItem);
							this.eliminaCartellaToolStripMenuItem.Visible = true;
						}
					}
					else
					{
						// Any node outside the contacts path is treated as a message folder, so
						// the folder actions and Excel import are taken away.
						this.toolStripNewItem.Image = SettingsManager.GetImage("email_go.png");
						this.toolStripNewItem.Text = _localizationManager.GetString("ToolStripNewMessage_Text");
						this.contextTreeMenuStrip.Items.Remove(this.ImportaDaExcelToolStripMenuItem);
						this.ImportaDaExcelToolStripMenuItem.Visible = false;
						this.contextTreeMenuStrip.Items.Remove(this.nuovaCartellaToolStripTreeMenuItem);
						this.nuovaCartellaToolStripTreeMenuItem.Visible = false;
						this.contextTreeMenuStrip.Items.Remove(this.eliminaCartellaToolStripMenuItem);
						this.eliminaCartellaToolStripMenuItem.Visible = false;
						this.contextTreeMenuStrip.Items.Remove(this.rinominaToolStripMenuItem);
						this.rinominaToolStripMenuItem.Visible = false;
						// Whether delete-all appears depends on the queued grid having at least
						// one row.
						if (dgvQueuedMessages.RowCount > 0)
						{
							this.contextTreeMenuStrip.Items.Add(this.DeleteAllMessagesToolStripMenuItem);
							this.DeleteAllMessagesToolStripMenuItem.Visible = true;
						}
						else
						{
							this.contextTreeMenuStrip.Items.Remove(this.DeleteAllMessagesToolStripMenuItem);
							this.DeleteAllMessagesToolStripMenuItem.Visible = false;
						}
					}
					// Autosizing is set after the items change, so the menu fits the current set
					// before it is shown at the click point in tree coordinates.
					this.contextTreeMenuStrip.AutoSize = true;
					this.contextTreeMenuStrip.Show(this.tvFolders, e.Location);
				}
			}
		}

		/// <summary>
		/// The keys added here are the image keys that nodes refer to, so they must be loaded
		/// before the tree is built and drawn. The root icon file name comes from the
		/// "TreeRootNodeImage" configuration value instead of being fixed.
		/// </summary>
		private void FillImageListFolders()
		{
			Cursor.Current = Cursors.WaitCursor;

			ilFolders.Images.Add("folder", SettingsManager.GetImage("FolderNormal.png"));
			ilFolders.Images.Add("selectedFolder", SettingsManager.GetImage("FolderSelected.png"));
			ilFolders.Images.Add("sentMessages", SettingsManager.GetImage("email_open_image.png"));
			ilFolders.Images.Add("queuedMessages", SettingsManager.GetImage("email_go.png"));
			ilFolders.Images.Add("fax_mini", SettingsManager.GetImage("fax_mini_true.png"));
			ilFolders.Images.Add("letter_mini", SettingsManager.GetImage("letter_mini_true.png"));
			ilFolders.Images.Add("phone_mini", SettingsManager.GetImage("phone_mini_true.png"));
			ilFolders.Images.Add("sms_mini", SettingsManager.GetImage("sms_mini_true.png"));
			ilFolders.Images.Add("mms_mini", SettingsManager.GetImage("mms_mini_true.png"));
			ilFolders.Images.Add("fax_mini_false", SettingsManager.GetImage("fax_mini_false.png"));
			ilFolders.Images.Add("letter_mini_false", SettingsManager.GetImage("letter_mini_false.png"));
			ilFolders.Images.Add("phone_mini_false", SettingsManager.GetImage("phone_mini_false.png"));
			ilFolders.Images.Add("sms_mini_false", SettingsManager.GetImage("sms_mini_false.png"));
			ilFolders.Images.Add("mms_mini_false", SettingsManager.GetImage("mms_mini_false.png"));
			ilFolders.Images.Add("logoSytaNor", SettingsManager.GetImage(SettingsManager.GetConfiguration("TreeRootNodeImage")));
			ilFolders.Images.Add("rubrica", SettingsManager.GetImage("group.png"));

			// The list is attached only after it is filled, so the tree receives the complete set
			// at once.
			this.tvFolders.ImageList = ilFolders;

			Cursor.Current = Cursors.Arrow;
		}

		/// <summary>
		/// Gives the tree and its nodes one shared regular font instance. Each channel node gets
		/// its own font only when that channel's configuration value equals "True", ignoring case.
		/// A missing or other value leaves that node without its own font.
		/// </summary>
		private void SetTreeFont()
		{
			Font f = new Font("Segoe UI", 8, FontStyle.Regular);
			tvFolders.Font = f;

			// The contacts node always gets the font because it does not depend on any channel
			// setting.
			tvFolders.Nodes["Root"].Nodes["Contacts"].NodeFont = f;

			if (string.Compare(SettingsManager.GetConfiguration("SmsVisible"), bool.TrueString, true) == 0)
			{
				tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedSms"].NodeFont = f;
				tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentSms"].NodeFont = f;
			}
			if (string.Compare(SettingsManager.GetConfiguration("FaxVisible"), bool.TrueString, true) == 0)
			{
				tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedFax"].NodeFont = f;
				tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentFax"].NodeFont = f;
			}
			if (string.Compare(SettingsManager.GetConfiguration("MmsVisible"), bool.TrueString, true) == 0)
			{
				tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedMms"].NodeFont = f;
				tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentMms"].NodeFont = f;
			}
			if (string.Compare(SettingsManager.GetConfiguration("LetterVisible"), bool.TrueString, true) == 0)
			{
				tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedLetter"].NodeFont = f;
				tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentLetter"].NodeFont = f;
			}
			if (string.Compare(SettingsManager.GetConfiguration("PhoneVisible"), bool.TrueString, true) == 0)
			{
				tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedPhone"].NodeFont = f;
				tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentPhone"].NodeFont = f;
			}
		}

		/// <summary>
		/// Queued and sent children of one channel share the same resource key, so both show the
		/// same caption. Every channel node is addressed whatever its visibility setting, so all
		/// ten channel nodes must exist.
		/// </summary>
		private void LocalizeTreeView()
		{
			this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Text = this._localizationManager.GetString("TreeNode_MessagesQueued_Text");
			this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedFax"].Text = this._localizationManager.GetString("MessaggioFAXToolStrip_Text");
			this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedSms"].Text = this._localizationManager.GetString("MessaggioSMSToolStrip_Text");
			this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedMms"].Text = this._localizationManager.GetString("MessaggioMMSToolStrip_Text");
			this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedLetter"].Text = this._localizationManager.GetString("MessaggioPostaToolStrip_Text");
			this.tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedPhone"].Text = this._localizationManager.GetString("MessaggioVocaleToolStrip_Text");
			this.tvFolders.Nodes["Root"].Nodes["MessagesSent"].Text = this._localizationManager.GetString("TreeNode_MessagesSent_Text");
			this.tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentFax"].Text = this._localizationManager.GetString("MessaggioFAXToolStrip_Text");
			this.tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentSms"].Text = this._localizationManager.GetString("MessaggioSMSToolStrip_Text");
			this.tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentMms"].Text = this._localizationManager.GetString("MessaggioMMSToolStrip_Text");
			this.tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentLetter"].Text = this._localizationManager.GetString("MessaggioPostaToolStrip_Text");
			this.tvFolders.Nodes["Root"].Nodes["MessagesSent"].Nodes["MessagesSentPhone"].Text = this._localizationManager.GetString("MessaggioVocaleToolStrip_Text");
			this.tvFolders.Nodes["Root"].Nodes["Contacts"].Text = this._localizationManager.GetString("TreeNode_Contacts_Text");
		}

		/// <summary>
		/// The order matters: the nodes must exist before SetTreeFont and LocalizeTreeView index
		/// into them. The fonts must be in place before SetNodesCaption reads NodeFont.Bold.
		/// </summary>
		private void CreateTreeNode()
		{
			Cursor.Current = Cursors.WaitCursor;

			TreeViewHelper tvh = new TreeViewHelper();
			tvh.CreateTree(this.tvFolders);
			tvh = null;
			SetTreeFont();
			LocalizeTreeView();
			this.tvFolders.ExpandAll();

			Cursor.Current = Cursors.Arrow;
		}

		/// <summary>
		/// Turns a queued channel node bold once its pending count is above zero. For example, with
		/// SmsVisible set to "true", a regular font and a count of 3, the SMS node becomes bold. A
		/// later call skips the count query because the node is already bold. Nothing here turns a
		/// node back to regular.
		/// </summary>
		private void SetNodesCaption()
		{
			Cursor.Current = Cursors.WaitCursor;

			SytaNorManager em = new SytaNorManager();

			Font f = new Font("Segoe UI", 8, FontStyle.Bold);

			// The setting is checked first, and && stops there, so NodeFont is read only on
			// visible channels, which are the ones SetTreeFont gave a font.
			if (string.Compare(SettingsManager.GetConfiguration("SmsVisible"), bool.TrueString, true) == 0 && !tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedSms"].NodeFont.Bold)
			{
				if (em.CountQueuedMessages(MessageType.SMS) > 0)
				{
					tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedSms"].NodeFont = f;
				}
			}
			if (string.Compare(SettingsManager.GetConfiguration("FaxVisible"), bool.TrueString, true) == 0 && !tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedFax"].NodeFont.Bold)
			{
				if (em.CountQueuedMessages(MessageType.Fax) > 0)
				{
					tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedFax"].NodeFont = f;
				}
			}
			if (string.Compare(SettingsManager.GetConfiguration("MmsVisible"), bool.TrueString, true) == 0 && !tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedMms"].NodeFont.Bold)
			{
				if (em.CountQueuedMessages(MessageType.MMS) > 0)
				{
					tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedMms"].NodeFont = f;
				}
			}
			if (string.Compare(SettingsManager.GetConfiguration("PhoneVisible"), bool.TrueString, true) == 0 && !tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedPhone"].NodeFont.Bold)
			{
				// The phone node is counted with MessageType.TTS.
				if (em.CountQueuedMessages(MessageType.TTS) > 0)
				{
					tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedPhone"].NodeFont = f;
				}
			}
			if (string.Compare(SettingsManager.GetConfiguration("LetterVisible"), bool.TrueString, true) == 0 && !tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedLetter"].NodeFont.Bold)
			{
				if (em.CountQueuedMessages(MessageType.Letter) > 0)
				{
					tvFolders.Nodes["Root"].Nodes["MessagesQueued"].Nodes["MessagesQueuedLetter"].NodeFont = f;
				}
			}

			Cursor.Current = Cursors.Arrow;
		}

		/// <summary>
		/// Saves a folder after its label has been edited. An empty label, or a null one when the
		/// text was not changed, cancels the edit so that no blank folder name is kept.
		/// </summary>
		private void tvFolders_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (string.IsNullOrEmpty(e.Label))
			{
				e.CancelEdit = true;
				return;
			}
			TreeViewHelper tvh = new TreeViewHelper();
			string newName = e.Label;
			// Nodes named "NewFolder" are newly created folders. Each gets a fresh GUID as its
			// permanent key, and it is saved with its parent's key, caption and image keys. The
			// node must therefore have a parent.
			if (e.Node.Name == "NewFolder")
			{
				string guid = Guid.NewGuid().ToString();
				e.Node.Text = newName;
				e.Node.EndEdit(false);
				e.Node.Name = guid;
				TreeNodeItem tn = new TreeNodeItem();
				tn.ParentName = e.Node.Parent.Name;
				tn.Name = guid;
				tn.DisplayName = e.Node.Text;
				tn.Image = e.Node.ImageKey;
				tn.ImageWhenSelected = e.Node.SelectedImageKey;

				tvh.SaveNode(tn);
				tn = null;
				tvh = null;
				// Label editing is switched off again after every accepted edit, so renaming works
				// only when it is switched on for a single edit.
				tvFolders.LabelEdit = false;
				e.CancelEdit = false;
				return;
			}

			e.Node.Text = newName;
			e.Node.EndEdit(false);
			tvFolders.LabelEdit = false;
			e.CancelEdit = false;

			string defaultContactsName = SettingsManager.GetSetting("settings/contactsfolder/name");

			// When the name held in _oldContactsFolderName matches the stored contacts folder
			// setting, the setting takes the new name so the two stay equal.
			if (_oldContactsFolderName == defaultContactsName)
			{
				SettingsManager.SetSetting("settings/contactsfolder/name", newName);
			}

			// The rename is saved by node key, which stays fixed, so only the display name
			// changes.
			tvh.UpdateNodeDisplayName(e.Node.Name, newName);
		}

	}
}
