/*
 * Acts as a cut-or-copy clipboard for contacts moving between folders. LoadSelectedData records
 * the keys from the grid's selected rows, and the caller sets ContactsOperation and
 * DestinationFolder. Paste then writes each recipient through SytaNorManager: a copy inserts a
 * duplicate, and a cut reassigns the existing record's folder. Paste resets all of this state
 * afterwards, so each paste needs a new load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.Utility;
using SytaNor.Clients.ExtendedControls;


using SytaNor.Clients.CommonForms;

namespace SytaNor.Clients.CommonForms.Utility
{
    public class ContactsManager {

        #region Public Enumerations
        /// <summary>
        /// None is the reset state; a Paste with None writes nothing but still clears the loaded
        /// keys.
        /// </summary>
        public enum Operation {
            None,
            Cut,
            Copy,
        }
        #endregion

        #region Private Variables
        Operation _contactsOperation;
        List<string> _userdata;
        #endregion

        #region Private Variables

        string _sourceFolder = string.Empty;
        string _destinationFolder = string.Empty;
        #endregion

        #region Public Properties
        public string SourceFolder {
            get { return _sourceFolder; }
            set { _sourceFolder = value; }
        }
        
        public string DestinationFolder {
            get { return _destinationFolder; }
            set { _destinationFolder = value; }
        }
        
        public Operation ContactsOperation {
            get { return _contactsOperation; }
            set { _contactsOperation = value; }
        }
        #endregion

        #region Constructors
        public ContactsManager() {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Load Selected Contacts
        /// </summary>
        public void LoadSelectedData(DataGridView Grid) {

            // A fresh list replaces any earlier selection rather than adding to it.
            _userdata = new List<string>();

            foreach (DataGridViewRow line in Grid.SelectedRows) {
                // Column 0 must hold the key that LoadRecipient expects; a null cell value would
                // throw here.
                _userdata.Add(Grid.Rows[line.Index].Cells[0].Value.ToString());
            }
            
        }

        /// <summary>
        /// Paste Operation
        /// </summary>
        public void Paste() {

            if (_contactsOperation == Operation.Copy) {
                Copy();
            }
            else if (_contactsOperation == Operation.Cut) {
                Move();
            }
            // This runs for every operation, and it assumes LoadSelectedData has already filled
            // the list.
            Free();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Copy Contacts
        /// </summary>
        private void Copy() {

            SytaNorManager em = new SytaNorManager();
            Recipient r;

            foreach (string user in _userdata) {
                r = em.LoadRecipient(user);
                // A new Guid gives the duplicate its own key, so the insert does not reuse the
                // source record's code.
                r.UserCode = Guid.NewGuid().ToString();
                r.ContactsCode = _destinationFolder;
                em.InsertRecipient(r);
            }

            em = null;
        }

        /// <summary>
        /// Move Operation
        /// </summary>
        private void Move() {

            SytaNorManager em = new SytaNorManager();
            Recipient r;

            foreach (string user in _userdata) {
                r = em.LoadRecipient(user);
                // The record keeps its UserCode and only its folder changes, so nothing remains in
                // the source folder.
                r.ContactsCode = _destinationFolder;
                em.UpdateRecipient(r);
            }

            em = null;
        }

        private void Free() {
            _userdata.Clear();
            _userdata = null;
            _sourceFolder = string.Empty;
            _destinationFolder = string.Empty;
            _contactsOperation = Operation.None;
        }
        #endregion
    }
}
