using System;
using System.Drawing;
using System.Windows.Forms;

using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;

namespace SytaNor.Clients.ExtendedControls
{
    /// <summary>
    /// The list of files sent with a message: the insert button adds the files picked in an open
    /// dialog, the context menu or the Delete key removes the selected ones. The list shows
    /// FileAttachmentCollection itself, so the forms read and fill that collection directly.
    /// </summary>
    public partial class FileAttachmentsList : UserControl
    {
        /// <summary>
        /// Which files the open dialog offers: Open any document, Voice audio files only.
        /// </summary>
        public enum DialogType
        {
            Open,
            Voice
        }

        #region Private Fields
        private LocalizationManager _localizationManager;
        private FileAttachmentCollection _files = new FileAttachmentCollection();
        private DialogType _dialogType = DialogType.Open;
        #endregion

        #region Constructors
        public FileAttachmentsList(LocalizationManager Manager)
        {
            _localizationManager = Manager;
            InitializeComponent();
            lbFiles.DisplayMember = "CompletePath";
            lbFiles.DataSource = _files;
        }
        #endregion

        #region Public Properties
        public DialogType AttachmentDiaolgType
        {
            get { return _dialogType; }
            set { _dialogType = value; }
        }

        public FileAttachmentCollection FileAttachmentCollection
        {
            get { return _files; }
        }

        public string InsertButtonText
        {
            get { return btnInsert.Text; }
            set { btnInsert.Text = value; }
        }

        public Image InsertButtonImage
        {
            get { return btnInsert.Image; }
            set { btnInsert.Image = value; }
        }

        public Image ToolStripDeleteImage
        {
            get { return deleteToolStripMenuItem.Image; }
            set { deleteToolStripMenuItem.Image = value; }
        }
        #endregion

        #region Events
        private void FileAttachmentsList_Load(object sender, EventArgs e)
        {
            deleteToolStripMenuItem.Text = _localizationManager.GetString("rimuoviToolStripMenuItem_Text");
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            openFileDialog.FileName = string.Empty;
            openFileDialog.Filter = _localizationManager.GetString(_dialogType == DialogType.Voice ? "Mms_Form_AudioDialog" : "FileAttachement_Filter");
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                AddFiles(openFileDialog.FileNames);
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveSelectedFiles();
        }

        private void lbFiles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                RemoveSelectedFiles();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds each file once; a file already in the list is skipped.
        /// </summary>
        private void AddFiles(string[] FileNames)
        {
            foreach (string fileName in FileNames)
            {
                FileAttachment file = new FileAttachment(fileName);
                if (!_files.Contains(file))
                {
                    _files.Add(file);
                }
            }
        }

        private void RemoveSelectedFiles()
        {
            FileAttachmentCollection selected = new FileAttachmentCollection();
            foreach (FileAttachment file in lbFiles.SelectedItems)
            {
                selected.Add(file);
            }
            foreach (FileAttachment file in selected)
            {
                _files.Remove(file);
            }
        }
        #endregion
    }
}
