/*
 * Fills a WinForms TreeView with folder nodes stored behind a SytaNorManager. It also passes save,
 * delete and rename calls through to the manager and shows a message box when the result is KO.
 * CreateTree adds the root and then every descendant, depth first. CreateContactsTree adds the
 * root, the node named "Contacts" directly under it, and that node's descendants. When no root
 * exists, default tree data is inserted first. Nodes are placed under parents found by Name key,
 * so placement relies on node names being unique, and GetChildNodes gathers the same descendants
 * into a flat collection instead of the view.
 */
using System;
using System.Windows.Forms;
using SytaNor.Framework.EntitiesAndCollections;
using SytaNor.Framework.Utility;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Clients.CommonForms;

namespace SytaNor.Clients.CommonForms.Utility
{
    /// <summary>
    /// TreeViewHelper class
    /// </summary>
    public class TreeViewHelper
    {
        /// <summary>
        /// Set by CreateTree or CreateContactsTree; PopulateChild writes into it, so one of those
        /// must run before it.
        /// </summary>
        private TreeView _tvFolders = null;
        /// <summary>
        /// One manager is created per helper and reused for every call.
        /// </summary>
        private SytaNorManager _manager = null;
        /// <summary>
        /// This is the accumulator that the recursive CreateChildNodes adds to; GetChildNodes
        /// replaces it on each call, so a collection returned earlier receives no further items.
        /// </summary>
        TreeNodesCollection _childs = null;

        /// <summary>
        /// Costructor of the class
        /// </summary>
        public TreeViewHelper()
        {
            _manager = new SytaNorManager();
        }

        /// <summary>
        /// Create the TreeView
        /// </summary>
        /// <param name="tvFolders"></param>
        public void CreateTree(TreeView tvFolders)
        {
            _tvFolders = tvFolders;
            SytaNor.Framework.EntitiesAndCollections.Entities.TreeNodeItem _rootNode = _manager.GetRootNode();

            // When the store has no root, default data is inserted and the root is read again.
            if (_rootNode == null)
            {
                _manager.InsertDefaultTreeData();
                _rootNode = _manager.GetRootNode();
            }
            // The node's Name becomes the TreeView key, which Nodes.Find later uses to attach
            // children.
            _tvFolders.Nodes.Add(_rootNode.Name, _rootNode.DisplayName, _rootNode.Image, _rootNode.ImageWhenSelected);
            PopulateChild(_rootNode.Name);
        }

        /// <summary>
        /// Create Contacts Tree
        /// </summary>
        /// <param name="tvFolders"></param>
        public void CreateContactsTree(TreeView tvFolders)
        {
            _tvFolders = tvFolders;
            SytaNor.Framework.EntitiesAndCollections.Entities.TreeNodeItem _rootNode = _manager.GetRootNode();
            if (_rootNode == null)
            {
                _manager.InsertDefaultTreeData();
                _rootNode = _manager.GetRootNode();
            }
            _tvFolders.Nodes.Add(_rootNode.Name, _rootNode.DisplayName, _rootNode.Image, _rootNode.ImageWhenSelected);
            // Contacts is added directly under the root, so any nodes that lie between them in the
            // store are not shown.
            SytaNor.Framework.EntitiesAndCollections.Entities.TreeNodeItem ContactsNode = GetSingleNode("Contacts");
            // Find with true searches every level, and [0] takes the first node whose key matches.
            _tvFolders.Nodes.Find(_rootNode.Name, true)[0].Nodes.Add(ContactsNode.Name, ContactsNode.DisplayName, ContactsNode.Image, ContactsNode.ImageWhenSelected);
            PopulateChild(ContactsNode.Name);
        }

        /// <summary>
        /// Get a Single Note
        /// </summary>
        /// <param name="NodeName"></param>
        /// <returns></returns>
        public TreeNodeItem GetSingleNode(string NodeName)
        {
            return _manager.GetSingleNode(NodeName);
        }

        /// <summary>
        /// Get Child Nodes
        /// </summary>
        /// <param name="ParentName"></param>
        /// <returns></returns>
        public TreeNodesCollection GetChildNodes(string ParentName)
        {
            _childs = new TreeNodesCollection();
            CreateChildNodes(ParentName);
            return _childs;
        }

        /// <summary>
        /// Save a Node
        /// </summary>
        /// <param name="item"></param>
        public void SaveNode(TreeNodeItem item)
        {
            Result result = _manager.SaveTreeNode(item);
            // Failures are reported in a message box and are not thrown, so the caller cannot tell
            // whether the save worked.
            if (result.JobDone == Result.SpeditionResultType.KO)
            {
                MessageBox.Show("Errore durante l'inserimento del nodo.\nDettagli errore\n" + result.Description, "Errore", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Delete a Node
        /// </summary>
        /// <param name="item"></param>
        public void DeleteNode(SytaNor.Framework.EntitiesAndCollections.Entities.TreeNodeItem item)
        {
            Result result = _manager.DeleteTreeNode(item);
            if (result.JobDone == Result.SpeditionResultType.KO)
            {
                MessageBox.Show("Errore durante l'eliminazione del nodo " + result.Description, "Errore", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Update Node Display Name
        /// </summary>
        /// <param name="NodeName"></param>
        /// <param name="NewLabel"></param>
        public void UpdateNodeDisplayName(string NodeName, string NewLabel)
        {
            Result result = _manager.UpdateNodeDisplayName(NodeName, NewLabel);
            if (result.JobDone == Result.SpeditionResultType.KO)
            {
                MessageBox.Show("Errore durante la modifica del nodo.\nDettagli errore\n " + result.Description, "Errore", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Populate Child
        /// </summary>
        /// <param name="ParentName"></param>
        private void PopulateChild(string ParentName)
        {
            // Works depth first: for a root R with children A and C, where A has a child B, A is
            // added under R, then B under A, and only then C under R.
            SytaNor.Framework.EntitiesAndCollections.Collections.TreeNodesCollection _tempCol = _manager.GetChildNodes(ParentName);
            foreach (SytaNor.Framework.EntitiesAndCollections.Entities.TreeNodeItem item in _tempCol)
            {
                _tvFolders.Nodes.Find(ParentName, true)[0].Nodes.Add(item.Name, item.DisplayName, item.Image, item.ImageWhenSelected);
                PopulateChild(item.Name);
            }
        }

        /// <summary>
        /// Create Child Nodes
        /// </summary>
        /// <param name="ParentName"></param>
        private void CreateChildNodes(string ParentName)
        {
            // Uses the same depth-first order as PopulateChild but adds to _childs and leaves out
            // the starting parent; for the R, A, B, C example above it yields A, B, C.
            SytaNor.Framework.EntitiesAndCollections.Collections.TreeNodesCollection tempChild = _manager.GetChildNodes(ParentName);
            foreach (SytaNor.Framework.EntitiesAndCollections.Entities.TreeNodeItem item in tempChild)
            {
                _childs.Add(item);
                CreateChildNodes(item.Name);
            }
        }
    }
}
