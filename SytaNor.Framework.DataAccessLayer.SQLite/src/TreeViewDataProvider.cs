/*
 * Stores and reads the nodes of a tree in the SQLite table TreeViewData. Each row points to its
 * parent only through the parent's NodeName, and the root row has a NULL ParentName. Each public
 * method runs its statement through SQLiteHelper with the connection string read in the
 * constructor; on failure it logs the exception under the method's name and rethrows it wrapped.
 * DeleteNode removes a whole subtree by recursing through GetChildNodes and DeleteSingleNode.
 * InsertDefaultTreeData rebuilds a fixed default tree by deleting and re-saving each item from
 * CreateDefaultItems, parents before children.
 */
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.Utility;
using SytaNor.Framework.Utility.Database;
using System.Data;
using System;

using System.Data.SQLite;


namespace SytaNor.Framework.DataAccessLayer.SQLite
{
    public class TreeViewDataProvider : ISytaNorTreeViewDataProvider
    {
        /// <summary>
        /// Assigned once in the constructor and reused by every query of this instance, so a later
        /// change to what ConnectionString.Get returns is seen only by providers created
        /// afterwards.
        /// </summary>
        private String _connectionString = String.Empty;
        public TreeViewDataProvider()
        {
            this._connectionString = ConnectionString.Get();
        }

        #region ISytaNorTreeViewDataProvider Members

        #region SaveNode
        public Result SaveNode(TreeNodeItem Item)
        {
            Result result = null;

            String cmdText = @"INSERT INTO TreeViewData
	( ParentName, NodeName, DisplayName, NodeImage,
	Selectedimage )
	VALUES (@ParentName, @NodeName,
	@DisplayName, @NodeImage, @Selectedimage)";

            try
            {
                SQLiteParameter[] SQLiteSqlParams = new SQLiteParameter[5];
                SQLiteSqlParams[0] = new SQLiteParameter("@ParentName", DbType.String, 100);
                // A null or empty ParentName is written as NULL, which is how GetRootNode
                // recognises the root; for example, the default root item with ParentName
                // String.Empty is stored with ParentName NULL.
                if (String.IsNullOrEmpty(Item.ParentName))
                {
                    SQLiteSqlParams[0].Value = DBNull.Value;
                }
                else
                {
                    SQLiteSqlParams[0].Value = Item.ParentName;
                }

                // The other fields go in unchanged, so an empty DisplayName stays an empty string
                // rather than NULL. This method makes no check for an existing row with the same
                // NodeName.
                SQLiteSqlParams[1] = new SQLiteParameter("@NodeName", DbType.String, 100);
                SQLiteSqlParams[1].Value = Item.Name;
                SQLiteSqlParams[2] = new SQLiteParameter("@DisplayName", DbType.String, 100);
                SQLiteSqlParams[2].Value = Item.DisplayName;
                SQLiteSqlParams[3] = new SQLiteParameter("@NodeImage", DbType.String, 50);
                SQLiteSqlParams[3].Value = Item.Image;
                SQLiteSqlParams[4] = new SQLiteParameter("@Selectedimage", DbType.String, 50);
                SQLiteSqlParams[4].Value = Item.ImageWhenSelected;
                SQLiteHelper.ExecuteNonQuery(this._connectionString, cmdText, SQLiteSqlParams);

                // Reached only when the insert did not throw, so callers get either this OK result
                // or an exception, never null.
                result = new Result("OK");
            }
            catch (Exception ex)
            {
                // The full exception text is logged before rethrowing, and the original exception
                // is kept as the InnerException of the wrapper.
                global::SytaNor.Framework.Utility.Log.Write("SaveNode", ex.ToString());
                throw new Exception("Errore in SaveNode", ex);
            }
            return result;
        }
        #endregion

        #region DeleteNode
        public Result DeleteNode(TreeNodeItem Item)
        {
            Result result = null;

            // Descendants go before the node's own row. DeleteNodes finds children by Item.Name
            // through the ParentName column, so this step does not depend on the node's row still
            // existing. Any exception from the recursion lands in the catch below.
            try
            {
                //elimino il nodo e tutti i figli
                DeleteNodes(Item.Name);

                //#elimino il nodo selezionato
                DeleteSingleNode(Item);

                result = new Result("OK");
            }
            catch (Exception ex)
            {
                global::SytaNor.Framework.Utility.Log.Write("DeleteNode", ex.ToString());
                throw new Exception(new LocalizationManager().GetString("DeleteNode_Message1"), ex);
            }
            return result;
        }
        #endregion

        #region GetRootNode
        public TreeNodeItem GetRootNode()
        {
            TreeNodeItem nodeItem = null;
            // Only a NULL ParentName marks the root; a row holding "" would not match, and
            // SaveNode avoids that case by writing NULL for empty parents.
            String cmdText = @"SELECT NodeName, DisplayName, NodeImage,
	Selectedimage FROM TreeViewData
	WHERE ParentName is null";

            try
            {
                using (SQLiteDataReader dr =
                    SQLiteHelper.ExecuteReader(this._connectionString, cmdText, null))
                {
                    // Only the first row read is used, and the query has no ORDER BY, so with
                    // several NULL-parent rows the one returned is not fixed; with none, the
                    // method returns null. ParentName is left unset on the returned item.
                    if (dr.Read())
                    {
                        nodeItem = new TreeNodeItem();
                        nodeItem.Name = dr["NodeName"].ToString();
                        nodeItem.DisplayName = dr["DisplayName"].ToString();
                        nodeItem.Image = dr["NodeImage"].ToString();
                        nodeItem.ImageWhenSelected = dr["Selectedimage"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                global::SytaNor.Framework.Utility.Log.Write("GetRootNode", ex.ToString());
                throw new Exception(new LocalizationManager().GetString("GetRootNode_Message1"), ex);
            }
            return nodeItem;
        }
        #endregion

        #region GetSingleNode
        public TreeNodeItem GetSingleNode(String NodeName)
        {
            TreeNodeItem nodeItem = null;
            String cmdText = @"SELECT ParentName, NodeName, DisplayName, NodeImage, Selectedimage FROM TreeViewData WHERE NodeName = @NodeName";
            try
            {
                SQLiteParameter[] SQLiteSqlParams = new SQLiteParameter[1];
                SQLiteSqlParams[0] = new SQLiteParameter("@NodeName", DbType.String, 100);
                SQLiteSqlParams[0].Value = NodeName;
                using (SQLiteDataReader dr =
                    SQLiteHelper.ExecuteReader(this._connectionString, cmdText, SQLiteSqlParams))
                {
                    // A name that matches no row yields null; if the NodeName appears more than
                    // once, only the first row read is used.
                    if (dr.Read())
                    {
                        nodeItem = new TreeNodeItem();
                        nodeItem.ParentName = dr["ParentName"].ToString();
                        nodeItem.Name = dr["NodeName"].ToString();
                        nodeItem.DisplayName = dr["DisplayName"].ToString();
                        nodeItem.Image = dr["NodeImage"].ToString();
                        nodeItem.ImageWhenSelected = dr["Selectedimage"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                global::SytaNor.Framework.Utility.Log.Write("GetSingleNode", ex.ToString());
                throw new Exception(new LocalizationManager().GetString("GetSingleNode_Message1"), ex);
            }
            return nodeItem;
        }
        #endregion

        #region GetChildNodes
        /// <summary>
        /// torna una collection di TreeNodeItem figlio del parametro
        /// </summary>
        /// <param name="ParentName"></param>
        /// <returns></returns>
        public TreeNodesCollection GetChildNodes(String ParentName)
        {
            TreeNodesCollection treeNodeCollection = new TreeNodesCollection();
            // An equality test against a NULL column is never true in SQL, so passing null or ""
            // finds no root row here; the root's children are found by passing its NodeName, for
            // example "Root".
            String cmdText = @"SELECT parentname, NodeName, DisplayName, NodeImage, Selectedimage FROM TreeViewData WHERE parentname = @ParentName";
            try
            {
                TreeNodeItem nodeItem = null;
                SQLiteParameter[] SQLiteSqlParams = new SQLiteParameter[1];
                SQLiteSqlParams[0] = new SQLiteParameter("@ParentName", DbType.String, 100);
                SQLiteSqlParams[0].Value = ParentName;
                using (SQLiteDataReader dr =
                    SQLiteHelper.ExecuteReader(this._connectionString, cmdText, SQLiteSqlParams))
                {
                    // Every matching row becomes a new item, and an unknown parent gives an empty
                    // collection rather than null. The reader is disposed before returning, so
                    // DeleteNodes can delete rows while looping over the result.
                    while (dr.Read())
                    {
                        nodeItem = new TreeNodeItem();
                        nodeItem.ParentName = dr["ParentName"].ToString();
                        nodeItem.Name = dr["NodeName"].ToString();
                        nodeItem.DisplayName = dr["DisplayName"].ToString();
                        nodeItem.Image =
                        dr["NodeImage"].ToString();
                        nodeItem.ImageWhenSelected = dr["Selectedimage"].ToString();
                        treeNodeCollection.Add(nodeItem);
                        nodeItem = null;
                    }
                }
            }
            catch (Exception ex)
            {
                global::SytaNor.Framework.Utility.Log.Write("GetChildNodes", ex.ToString());
                throw new Exception(new LocalizationManager().GetString("GetChildNodes_Message1"), ex);
            }
            return treeNodeCollection;
        }
        #endregion

        #region UpdateNodeDisplayName
        public Result UpdateNodeDisplayName(String NodeName, String NewLabel)
        {
            Result result = null;
            // Every row with this NodeName is relabelled, whatever its parent.
            String cmdText = @"UPDATE TreeViewData SET DisplayName = @NodeDisplayName WHERE NodeName = @NodeName";
            try
            {
                SQLiteParameter[] SQLiteSqlParams = new SQLiteParameter[2];
                SQLiteSqlParams[0] = new SQLiteParameter("@NodeName", DbType.String, 100);
                SQLiteSqlParams[0].Value = NodeName;
                SQLiteSqlParams[1] = new SQLiteParameter("@NodeDisplayName", DbType.String, 100);
                SQLiteSqlParams[1].Value = NewLabel;
                // The affected-row count is ignored, so a NodeName that matches nothing still
                // returns OK.
                SQLiteHelper.ExecuteNonQuery(this._connectionString, cmdText, SQLiteSqlParams);
                result = new Result("OK");
            }
            catch (Exception ex)
            {
                global::SytaNor.Framework.Utility.Log.Write("UpdateNodeDisplayName", ex.ToString());
                throw new Exception(new LocalizationManager().GetString("UpdateNodeDisplayName_Message1"), ex);
            }
            return result;
        }
        #endregion

        #region DeleteNodes
        //Metodo di supporto che cancella ricorsivamente
        //tutti i figli del nodo indicato.
        private void DeleteNodes(String ParentName)
        {
            //Elimino i destinatari del nodo.
            SQLiteDataProvider dp = new SQLiteDataProvider();
            // DeleteRecipients is called with the node's own name before any child is visited.
            dp.DeleteRecipients(ParentName);
            String nodeName = String.Empty;
            // GetChildNodes has already read the whole child list, and each child row is deleted
            // before the call recurses into that child's own children. For example, deleting
            // MessagesQueued removes each of its five child rows, and each recursive call finds no
            // grandchildren.
            foreach (TreeNodeItem nodeItem in GetChildNodes(ParentName))
            {
                DeleteSingleNode(nodeItem);
                DeleteNodes(nodeItem.Name);
                nodeName = nodeItem.Name;
            }
            // After the loop, nodeName holds the last child's name, or String.Empty when there
            // were no children, and that value goes to DeleteRecipients.
            dp.DeleteRecipients(nodeName);
        }
        #endregion

        #region DeleteSingleNode
        //Metodo di supporto che cancella un nodo specificato
        // The root is stored with a NULL ParentName (see SaveNode) and read back as "", so NULL and
        // "" match alike.
        private void DeleteSingleNode(TreeNodeItem Item)
        {
            SQLiteParameter[] SQLiteSqlParams = new SQLiteParameter[2];
            String cmdText = @"DELETE FROM TreeViewData
	WHERE IFNULL(ParentName, '') = IFNULL(@ParentNodeName, '') AND NodeName = @NodeName";

            // Parameters are bound by name, so their order in the array need not follow the SQL
            // text. Because both names must match, only the row under this parent is removed; a
            // node with the same NodeName under another parent is left in place.
            SQLiteSqlParams[0] = new SQLiteParameter("@NodeName", DbType.String, 100);
            SQLiteSqlParams[0].Value = Item.Name;
            SQLiteSqlParams[1] = new SQLiteParameter("@ParentNodeName", DbType.String, 100);
            SQLiteSqlParams[1].Value = Item.ParentName;

            SQLiteHelper.ExecuteNonQuery(this._connectionString, cmdText, SQLiteSqlParams);
        }
        #endregion

        #region CreateDefaultItems
        private TreeNodesCollection CreateDefaultItems()
        {
            TreeNodesCollection treeNodes = new TreeNodesCollection();
            TreeNodeItem nodeItem = new TreeNodeItem();
            // An empty ParentName makes SaveNode store NULL, which turns this item into the root
            // row.
            nodeItem.ParentName = String.Empty;
            nodeItem.Name = "Root";
            // The compare ignores case, so "f2" also matches. A missing ResellerCode setting is
            // null, which differs from "F2" and picks the else branch.
            if (String.Compare(System.Configuration.ConfigurationManager.AppSettings["ResellerCode"], "F2", true) == 0)
            {
                nodeItem.DisplayName = "ObvoTia";
            }
            else
            {
                nodeItem.DisplayName = "SytaNor";       
            }
            nodeItem.Image = "logoSytaNor";
            nodeItem.ImageWhenSelected = "logoSytaNor";
            treeNodes.Add(nodeItem);

            nodeItem = new TreeNodeItem();
            nodeItem.ParentName = "Root";
            nodeItem.Name = "Contacts";
            // This label is read from configuration; every other default label is fixed in the
            // code.
            nodeItem.DisplayName = SettingsManager.GetConfiguration("DefaultContactsFolderName");
            nodeItem.Image = "rubrica";
            nodeItem.ImageWhenSelected = "rubrica";
            treeNodes.Add(nodeItem);


            nodeItem = new TreeNodeItem();
            nodeItem.ParentName = "Root";
            nodeItem.Name = "MessagesQueued";
            nodeItem.DisplayName = "Messaggi in uscita";
            nodeItem.Image = "queuedMessages";
            nodeItem.ImageWhenSelected = "queuedMessages";
            treeNodes.Add(nodeItem);

            // The MessagesQueued children share display names and images with the MessagesSent
            // children below. Their NodeName values carry different prefixes, which keeps them
            // apart, since nodes are looked up and deleted by NodeName.
            nodeItem = new TreeNodeItem();

            nodeItem.ParentName = "MessagesQueued";
            nodeItem.Name = "MessagesQueuedSms";
            nodeItem.DisplayName = "Sms";
            nodeItem.Image = "sms_mini";
            nodeItem.ImageWhenSelected = "sms_mini_false";
            treeNodes.Add(nodeItem);

            nodeItem = new TreeNodeItem();
            nodeItem.ParentName = "MessagesQueued";
            nodeItem.Name = "MessagesQueuedFax";
            nodeItem.DisplayName = "Fax";
            nodeItem.Image = "fax_mini";
            nodeItem.ImageWhenSelected = "fax_mini_false";
            treeNodes.Add(nodeItem);

            nodeItem = new TreeNodeItem();
            nodeItem.ParentName = "MessagesQueued";
            nodeItem.Name = "MessagesQueuedMms";
            nodeItem.DisplayName = "Mms";
            nodeItem.Image = "mms_mini";
            nodeItem.ImageWhenSelected = "mms_mini_false";
            treeNodes.Add(nodeItem);


            nodeItem = new TreeNodeItem();
            nodeItem.ParentName = "MessagesQueued";
            nodeItem.Name = "MessagesQueuedPhone";
            nodeItem.DisplayName = "Messaggi vocali";
            nodeItem.Image = "phone_mini";
            nodeItem.ImageWhenSelected = "phone_mini_false";
            treeNodes.Add(nodeItem);

            nodeItem = new TreeNodeItem();
            nodeItem.ParentName = "MessagesQueued";
            nodeItem.Name = "MessagesQueuedLetter";
            nodeItem.DisplayName = "Posta ibrida";
            nodeItem.Image = "letter_mini";
            nodeItem.ImageWhenSelected = "letter_mini_false";
            treeNodes.Add(nodeItem);

            nodeItem = new TreeNodeItem();
            nodeItem.ParentName = "Root";
            nodeItem.Name = "MessagesSent";
            nodeItem.DisplayName = "Messaggi inviati";
            nodeItem.Image = "sentMessages";
            nodeItem.ImageWhenSelected = "sentMessages";
            treeNodes.Add(nodeItem);

            nodeItem = new TreeNodeItem();
            nodeItem.ParentName = "MessagesSent";
            nodeItem.Name = "MessagesSentSms";
            nodeItem.DisplayName = "Sms";
            nodeItem.Image = "sms_mini";
            nodeItem.ImageWhenSelected = "sms_mini_false";
            treeNodes.Add(nodeItem);

            nodeItem = new TreeNodeItem();
            nodeItem.ParentName = "MessagesSent";
            nodeItem.Name = "MessagesSentFax";
            nodeItem.DisplayName = "Fax";
            nodeItem.Image = "fax_mini";
            nodeItem.ImageWhenSelected = "fax_mini_false";
            treeNodes.Add(nodeItem);

            nodeItem = new TreeNodeItem();
            nodeItem.ParentName = "MessagesSent";
            nodeItem.Name = "MessagesSentMms";
            nodeItem.DisplayName = "Mms";
            nodeItem.Image = "mms_mini";
            nodeItem.ImageWhenSelected = "mms_mini_false";
            treeNodes.Add(nodeItem);

            nodeItem = new TreeNodeItem();
            nodeItem.ParentName = "MessagesSent";
            nodeItem.Name = "MessagesSentPhone";
            nodeItem.DisplayName = "Messaggi vocali";
            nodeItem.Image = "phone_mini";
            nodeItem.ImageWhenSelected = "phone_mini_false";
            treeNodes.Add(nodeItem);

            nodeItem = new TreeNodeItem();
            nodeItem.ParentName = "MessagesSent";
            nodeItem.Name = "MessagesSentLetter";
            nodeItem.DisplayName = "Posta ibrida";
            nodeItem.Image = "letter_mini";
            nodeItem.ImageWhenSelected = "letter_mini_false";
            treeNodes.Add(nodeItem);




            // Fourteen items in parent-before-child order: Root, Contacts, MessagesQueued with
            // five children, and MessagesSent with five children.
            return treeNodes;
        }
        #endregion

        #region InsertDefaultTreeData
        public void InsertDefaultTreeData()
        {
            // Each default item is deleted together with its subtree and then inserted. Root comes
            // first, so its DeleteNode clears every existing descendant of Root, including nodes
            // not in the default list, and its ParentName "" still matches the stored NULL. Later
            // items then mostly find nothing to delete, and their parent rows are already saved.
            foreach (TreeNodeItem item in CreateDefaultItems())
            {
                DeleteNode(item);
                // An exception from DeleteNode or SaveNode ends the loop, leaving the tree partly
                // rebuilt.
                SaveNode(item);
            }

        }
        #endregion

        #region ShareTreeNode
        public Result ShareTreeNode(String NodeName, String Password, String NodeShareName, ShareOptions Permissions)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region GetSharedContactFolderFromSharedCode
        public string GetSharedContactFolderFromSharedCode(string SharedCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region RequestSharedTreeNode
        public Result RequestSharedTreeNode(String NodeName, String NodeShareName, String Password)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region RemoveTreeNodeSharing
        public Result RemoveTreeNodeSharing(TreeNodeItem Item)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
        #endregion

    }
}
