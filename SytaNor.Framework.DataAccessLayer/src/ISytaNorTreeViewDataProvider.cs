/*
 * Tree of named nodes: fetch the root, one node by name or the children of a parent name, then
 * save, delete or relabel nodes. Nodes can be shared under a share name and password with
 * ShareOptions permissions, requested back, or unshared.
 */
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorTreeViewDataProvider
    {
        TreeNodeItem GetRootNode();
        TreeNodeItem GetSingleNode(string NodeName);
        TreeNodesCollection GetChildNodes(string ParentName);

        Result SaveNode(TreeNodeItem Item);
        Result DeleteNode(TreeNodeItem Item);
        Result UpdateNodeDisplayName(string NodeName, string NewLabel);

        Result ShareTreeNode(string NodeName, string Password, 
            string NodeShareName, ShareOptions Permissions);
        Result RequestSharedTreeNode(string NodeName, string NodeShareName,
            string Password);
        Result RemoveTreeNodeSharing(TreeNodeItem Item);
        
        /// <summary>
        /// Maps a share code to a folder name string.
        /// </summary>
        string GetSharedContactFolderFromSharedCode(string SharedCode);

        /// <summary>
        /// Seeds the default tree; since it returns nothing, a failure can only surface as an
        /// exception.
        /// </summary>
        void InsertDefaultTreeData();


    }
}
