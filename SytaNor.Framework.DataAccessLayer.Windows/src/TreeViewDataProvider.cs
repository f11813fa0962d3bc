/*
 * Stores the navigation tree as named nodes linked by parent name, using stored procedures that
 * each run on a fresh SQL connection built from the connection string read at construction. Nodes
 * are saved one at a time, read back as the root, as a single node or as the children of a parent,
 * and relabelled by name. DeleteNode removes a whole subtree: DeleteNodes walks it depth-first
 * through GetChildNodes and WindowsDataProvider.DeleteRecipients, and DeleteSingleNode removes
 * each row. InsertDefaultTreeData seeds the starting tree built by CreateDefaultItems. Unlike
 * DynamicItemsDataProvider, the public methods write failures to the log and rethrow them wrapped,
 * so errors reach the caller as exceptions.
 */
namespace SytaNor.Framework.DataAccessLayer.Windows
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Data.SqlClient;

    using SytaNor.Framework.EntitiesAndCollections.Collections;
    using SytaNor.Framework.EntitiesAndCollections.Entities;
    using SytaNor.Framework.Utility;
    using SytaNor.Framework.Utility.Database;

    #endregion

    public class TreeViewDataProvider : ISytaNorTreeViewDataProvider
    {

        #region Private Members

        /// <summary>
        /// Read once in the constructor and shared by every method. Each call makes its own
        /// SqlConnection from it.
        /// </summary>
        private string _connectionString=string.Empty;

        #endregion

        #region Constructors

        public TreeViewDataProvider()
        {
            _connectionString = ConnectionString.Get();
        }

        #endregion

        #region Implementation of ISytaNorTreeViewDataProvider

        /// <summary>
        /// Sends one node to SaveTreeNode. A null or empty ParentName is sent as DBNull, which is
        /// how the default Root node is stored. On failure, the error is logged under "SaveNode"
        /// and rethrown with the original as InnerException.
        /// </summary>
        public Result SaveNode(TreeNodeItem Item)
        {
            Result result = null;
            try
            {
                SqlParameter[] prm = new SqlParameter[5];
                SqlCommand cmdDH = null;
                using (SqlConnection connectionDH = new SqlConnection(_connectionString))
                {
                    cmdDH = new SqlCommand();
                    cmdDH.Connection = connectionDH;
                    cmdDH.CommandType = CommandType.StoredProcedure;
                    // Verbo da eseguire.
                    cmdDH.CommandText = "SaveTreeNode";
                    cmdDH.Parameters.Clear();
                    prm[0] = new SqlParameter("@ParentName", SqlDbType.VarChar, 100);
                    if (string.IsNullOrEmpty(Item.ParentName))
                    {
                        prm[0].Value = DBNull.Value;
                    }
                    else
                    {
                        prm[0].Value = Item.ParentName;
                    }
                    prm[1] = new SqlParameter("@NodeName", SqlDbType.VarChar, 100);
                    prm[1].Value = Item.Name;
                    prm[2] = new SqlParameter("@DisplayName", SqlDbType.VarChar, 100);
                    prm[2].Value = Item.DisplayName;
                    // Image names are declared at 50 characters, while node and display names are
                    // declared at 100.
                    prm[3] = new SqlParameter("@NodeImage", SqlDbType.VarChar, 50);
                    prm[3].Value = Item.Image;
                    prm[4] = new SqlParameter("@Selectedimage", SqlDbType.VarChar, 50);
                    prm[4].Value = Item.ImageWhenSelected;
                    cmdDH.Parameters.Add(prm[0]);
                    cmdDH.Parameters.Add(prm[1]);
                    cmdDH.Parameters.Add(prm[2]);
                    cmdDH.Parameters.Add(prm[3]);
                    cmdDH.Parameters.Add(prm[4]);
                    connectionDH.Open();
                    cmdDH.ExecuteNonQuery();
                    connectionDH.Close();
                }
                result = new Result("OK");
                return result;
            }
            catch (Exception ex)
            {
                SytaNor.Framework.Utility.Log.Write("SaveNode", ex.ToString());
                throw new Exception("Errore in SaveNode", ex);
            }

        }

        /// <summary>
        /// Removes the node and everything below it. DeleteNodes first clears the subtree, using
        /// this node's name as the parent, and only then is the node's own row deleted. Each step
        /// runs on its own connection with no shared transaction, so an exception part-way leaves
        /// the rows already deleted gone and reaches the caller wrapped as "Errore in DeleteNode".
        /// </summary>
        public Result DeleteNode(TreeNodeItem Item)
        {
            Result result = null;
            try
            {
                DeleteNodes(Item.Name);
                DeleteSingleNode(Item);
                result = new Result("OK");
                return result;
            }
            catch (Exception ex)
            {
                SytaNor.Framework.Utility.Log.Write("DeleteNode", ex.ToString());
                throw new Exception("Errore in DeleteNode", ex);
            }
        }

        /// <summary>
        /// Reads only the first row returned and gives back null, not an exception, when there is
        /// no row. ParentName is not read, so it keeps the TreeNodeItem default.
        /// </summary>
        public TreeNodeItem GetRootNode()
        {
            TreeNodeItem item = null;
            try
            {
                SqlCommand cmdDH = null;
                using (SqlConnection connectionDH = new SqlConnection(_connectionString))
                {
                    cmdDH = new SqlCommand();
                    cmdDH.Connection = connectionDH;
                    cmdDH.CommandType = CommandType.StoredProcedure;
                    // Verbo da eseguire.
                    cmdDH.CommandText = "GetRootTreeNode";
                    cmdDH.Parameters.Clear();
                    connectionDH.Open();
                    using (SqlDataReader dr = cmdDH.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            item = new TreeNodeItem();
                            item.Name = dr["NodeName"].ToString();
                            item.DisplayName = dr["DisplayName"].ToString();
                            item.Image = dr["NodeImage"].ToString();
                            item.ImageWhenSelected = dr["Selectedimage"].ToString();
                        }
                    }
                    connectionDH.Close();
                }
                return item;
            }
            catch (Exception ex)
            {
                SytaNor.Framework.Utility.Log.Write("GetRootNode", ex.ToString());
                throw new Exception("Errore in GetRootNode", ex);
            }
        }

        /// <summary>
        /// Looks up one node by name with the same column mapping as GetRootNode. A null result
        /// means no row was returned, and ParentName is left unset.
        /// </summary>
        public TreeNodeItem GetSingleNode(string NodeName)
        {
            TreeNodeItem item = null;
            try
            {
                SqlParameter[] prm = new SqlParameter[1];
                SqlCommand cmdDH = null;

                using (SqlConnection connectionDH = new SqlConnection(_connectionString))
                {
                    cmdDH = new SqlCommand();
                    cmdDH.Connection = connectionDH;
                    cmdDH.CommandType = CommandType.StoredProcedure;
                    // Verbo da eseguire.
                    cmdDH.CommandText = "GetSingleNode";

                    cmdDH.Parameters.Clear();
                    prm[0] = new SqlParameter("@NodeName", SqlDbType.VarChar, 100);
                    prm[0].Value = NodeName;

                    cmdDH.Parameters.Add(prm[0]);

                    connectionDH.Open();
                    using (SqlDataReader dr = cmdDH.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            item = new TreeNodeItem();
                            item.Name = dr["NodeName"].ToString();
                            item.DisplayName = dr["DisplayName"].ToString();
                            item.Image = dr["NodeImage"].ToString();
                            item.ImageWhenSelected = dr["Selectedimage"].ToString();
                        }
                    }
                    connectionDH.Close();
                }
                return item;
            }
            catch (Exception ex)
            {
                SytaNor.Framework.Utility.Log.Write("GetSingleNode", ex.ToString());
                throw new Exception("Errore in GetSingleNode", ex);
            }

        }

        /// <summary>
        /// Returns the direct children of ParentName in the order the procedure yields them, or an
        /// empty collection when there are none. Unlike the single-node reads, it fills ParentName,
        /// and DeleteNodes passes these items straight to DeleteSingleNode.
        /// </summary>
        public TreeNodesCollection GetChildNodes(string ParentName)
        {
            TreeNodesCollection collection = new TreeNodesCollection();
            try
            {
                TreeNodeItem item = null;
                SqlCommand cmdDH = null;
                SqlParameter[] parameters = new SqlParameter[1];
                using (SqlConnection connectionDH = new SqlConnection(_connectionString))
                {
                    cmdDH = new SqlCommand();
                    cmdDH.Connection = connectionDH;
                    cmdDH.CommandType = CommandType.StoredProcedure;
                    // Verbo da eseguire.
                    cmdDH.CommandText = "GetChildNodes";
                    cmdDH.Parameters.Clear();
                    parameters[0] = new SqlParameter("@ParentName", SqlDbType.VarChar, 100);
                    parameters[0].Value = ParentName;

                    cmdDH.Parameters.Add(parameters[0]);
                    connectionDH.Open();
                    using (SqlDataReader dr = cmdDH.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            item = new TreeNodeItem();
                            // A DBNull parent becomes an empty string here, and SaveNode and
                            // DeleteSingleNode turn an empty string back into DBNull.
                            item.ParentName = dr["ParentName"].ToString();
                            item.Name = dr["NodeName"].ToString();
                            item.DisplayName = dr["DisplayName"].ToString();
                            item.Image = dr["NodeImage"].ToString();
                            item.ImageWhenSelected = dr["Selectedimage"].ToString();
                            collection.Add(item);
                            item = null;
                        }
                    }
                    connectionDH.Close();
                }
                return collection;
            }
            catch (Exception ex)
            {
                SytaNor.Framework.Utility.Log.Write("GetChildNodes", ex.ToString());
                throw new Exception("Errore in GetChildNodes", ex);
            }
        }

        /// <summary>
        /// Sends NodeName and NewLabel to UpdateNodeDisplayName. Success is "OK" whatever the
        /// number of rows affected, and failures are logged and rethrown wrapped.
        /// </summary>
        public Result UpdateNodeDisplayName(string NodeName, string NewLabel)
        {
            Result result = null;
            try
            {
                SqlParameter[] prm = new SqlParameter[5];
                SqlCommand cmdDH = null;
                using (SqlConnection connectionDH = new SqlConnection(_connectionString))
                {
                    cmdDH = new SqlCommand();
                    cmdDH.Connection = connectionDH;
                    cmdDH.CommandType = CommandType.StoredProcedure;
                    // Verbo da eseguire.
                    cmdDH.CommandText = "UpdateNodeDisplayName";
                    cmdDH.Parameters.Clear();
                    prm[0] = new SqlParameter("@NodeName", SqlDbType.VarChar, 100);
                    prm[0].Value = NodeName;
                    prm[1] = new SqlParameter("@NodeDisplayName", SqlDbType.VarChar, 100);
                    prm[1].Value = NewLabel;
                    cmdDH.Parameters.Add(prm[0]);
                    cmdDH.Parameters.Add(prm[1]);
                    connectionDH.Open();
                    cmdDH.ExecuteNonQuery();
                    connectionDH.Close();
                }
                result = new Result("OK");
                return result;
            }
            catch (Exception ex)
            {
                SytaNor.Framework.Utility.Log.Write("UpdateNodeDisplayName", ex.ToString());
                throw new Exception("Errore in UpdateNodeDisplayName", ex);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Deletes the recipients of ParentName and then every node below it, depth-first.
        /// Recursion depth equals the depth of the subtree.
        /// </summary>
        private void DeleteNodes(string ParentName)
        {
            //Elimino tutti i recipient che stanno dentro il nodo che voglio cancellare
            WindowsDataProvider wdp = new WindowsDataProvider();
            wdp.DeleteRecipients(ParentName);

            string ParentForParentName=string.Empty;
            // Fetched once before any deletion, so the loop runs over this list and is not
            // affected by the rows it removes.
            TreeNodesCollection ItemsToDelete = GetChildNodes(ParentName);
            foreach (TreeNodeItem node in ItemsToDelete)
            {
                DeleteSingleNode(node);
                DeleteNodes(node.Name);
                // Overwritten on every pass, so after the loop it holds the last child's name, or
                // stays empty when there were none. Example: for A with children B and C, the
                // calls are DeleteRecipients("A"), delete B, recurse into B, delete C, recurse
                // into C, and then DeleteRecipients("C").
                ParentForParentName = node.Name;
            }

            //Elimino i recipient che stanno nel nodo del quale ho eliminato i figli 
            wdp.DeleteRecipients(ParentForParentName);
        }

        /// <summary>
        /// Deletes one row by name and parent, sending a null or empty parent as DBNull as SaveNode
        /// does. It has no try/catch of its own, so its exceptions go up to the public caller,
        /// which logs and wraps them.
        /// </summary>
        private void DeleteSingleNode(TreeNodeItem Item)
        {
            SqlParameter[] prm = new SqlParameter[2];
            SqlCommand cmdDH = null;
            using (SqlConnection connectionDH = new SqlConnection(_connectionString))
            {
                cmdDH = new SqlCommand();
                cmdDH.Connection = connectionDH;
                cmdDH.CommandType = CommandType.StoredProcedure;
                // Verbo da eseguire.
                cmdDH.CommandText = "DeleteTreeNode";
                cmdDH.Parameters.Clear();
                prm[0] = new SqlParameter("@NodeName", SqlDbType.VarChar, 100);
                prm[0].Value = Item.Name;
                prm[1] = new SqlParameter("@ParentNodeName", SqlDbType.VarChar, 100);
                if (string.IsNullOrEmpty(Item.ParentName))
                {
                    prm[1].Value = DBNull.Value;
                }
                else
                {
                    prm[1].Value = Item.ParentName;
                }

                cmdDH.Parameters.Add(prm[0]);
                cmdDH.Parameters.Add(prm[1]);
                connectionDH.Open();
                cmdDH.ExecuteNonQuery();
                connectionDH.Close();
            }
        }

        /// <summary>
        /// Builds the twelve nodes of the starting tree: Root; its children Contacts,
        /// MessagesQueued and MessagesSent; and four channel subnodes under each of the two message
        /// folders. Every parent is added before its children, so saving in list order never saves
        /// a child ahead of its parent. Only the Contacts label is read from configuration, under
        /// DefaultContactsFolderName. All other labels and image names are fixed here.
        /// </summary>
        private TreeNodesCollection CreateDefaultItems()
        {
            TreeNodesCollection defaultItems = new TreeNodesCollection();
            TreeNodeItem node = new TreeNodeItem();
            node.ParentName = string.Empty;
            node.Name = "Root";
            node.DisplayName = "SytaNor";
            node.Image = "logoSytaNor";
            node.ImageWhenSelected = "logoSytaNor";
            defaultItems.Add(node);

            node = new TreeNodeItem();
            node.ParentName = "Root";
            node.Name = "Contacts";
            node.DisplayName = SettingsManager.GetConfiguration("DefaultContactsFolderName");
            node.Image = "rubrica";
            node.ImageWhenSelected = "rubrica";
            defaultItems.Add(node);

            node = new TreeNodeItem();
            node.ParentName = "Root";
            node.Name = "MessagesQueued";
            node.DisplayName = "Messaggi in uscita";
            node.Image = "queuedMessages";
            node.ImageWhenSelected = "queuedMessages";
            defaultItems.Add(node);

            TreeNodeItem subnode = new TreeNodeItem();
            subnode.ParentName = "MessagesQueued";
            subnode.Name = "MessagesQueuedSms";
            subnode.DisplayName = "Sms";
            subnode.Image = "sms_mini";
            // Subnodes use a separate "_false" image when selected, while top-level nodes use the
            // same image in both states.
            subnode.ImageWhenSelected = "sms_mini_false";
            defaultItems.Add(subnode);

            subnode = new TreeNodeItem();
            subnode.ParentName = "MessagesQueued";
            subnode.Name = "MessagesQueuedFax";
            subnode.DisplayName = "Fax";
            subnode.Image = "fax_mini";
            subnode.ImageWhenSelected = "fax_mini_false";
            defaultItems.Add(subnode);

            subnode = new TreeNodeItem();
            subnode.ParentName = "MessagesQueued";
            subnode.Name = "MessagesQueuedPhone";
            subnode.DisplayName = "Messaggi vocali";
            subnode.Image = "phone_mini";
            subnode.ImageWhenSelected = "phone_mini_false";
            defaultItems.Add(subnode);

            subnode = new TreeNodeItem();
            subnode.ParentName = "MessagesQueued";
            subnode.Name = "MessagesQueuedLetter";
            subnode.DisplayName = "Posta ibrida";
            subnode.Image = "letter_mini";
            subnode.ImageWhenSelected = "letter_mini_false";
            defaultItems.Add(subnode);

            node = new TreeNodeItem();
            node.ParentName = "Root";
            node.Name = "MessagesSent";
            node.DisplayName = "Messaggi inviati";
            node.Image = "sentMessages";
            node.ImageWhenSelected = "sentMessages";
            defaultItems.Add(node);

            subnode = new TreeNodeItem();
            subnode.ParentName = "MessagesSent";
            subnode.Name = "MessagesSentSms";
            subnode.DisplayName = "Sms";
            subnode.Image = "sms_mini";
            subnode.ImageWhenSelected = "sms_mini_false";
            defaultItems.Add(subnode);

            subnode = new TreeNodeItem();
            subnode.ParentName = "MessagesSent";
            subnode.Name = "MessagesSentFax";
            subnode.DisplayName = "Fax";
            subnode.Image = "fax_mini";
            subnode.ImageWhenSelected = "fax_mini_false";
            defaultItems.Add(subnode);

            subnode = new TreeNodeItem();
            subnode.ParentName = "MessagesSent";
            subnode.Name = "MessagesSentPhone";
            subnode.DisplayName = "Messaggi vocali";
            subnode.Image = "phone_mini";
            subnode.ImageWhenSelected = "phone_mini_false";
            defaultItems.Add(subnode);

            subnode = new TreeNodeItem();
            subnode.ParentName = "MessagesSent";
            subnode.Name = "MessagesSentLetter";
            subnode.DisplayName = "Posta ibrida";
            subnode.Image = "letter_mini";
            subnode.ImageWhenSelected = "letter_mini_false";
            defaultItems.Add(subnode);

            return defaultItems;
        }
        #endregion

        #region ISytaNorTreeViewDataProvider Members


        /// <summary>
        /// Saves the default nodes one by one with SaveNode and ignores the returned Results. The
        /// first failure throws out of the loop and leaves the nodes saved so far in place. Calling
        /// it again re-sends every node to SaveTreeNode.
        /// </summary>
        public void InsertDefaultTreeData()
        {
            TreeNodesCollection defaultItems = CreateDefaultItems();
            foreach (TreeNodeItem node in defaultItems)
            {
                SaveNode(node);
            }
        }

        public Result ShareTreeNode(string NodeName, string Password , string NodeShareName,SytaNor.Framework.EntitiesAndCollections.Entities.ShareOptions Permissions)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetSharedContactFolderFromSharedCode(string SharedCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Result RequestSharedTreeNode(string NodeName, string NodeShareName, string Password)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Result RemoveTreeNodeSharing(TreeNodeItem Item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
