using System;
using System.ComponentModel;

using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.EntitiesAndCollections.Collections
{
    public class TreeNodesCollection : BindingList<TreeNodeItem>
    {
        public void AddRange(TreeNodesCollection items)
        {
            foreach (TreeNodeItem node in items)
            {
                Add(node);
            }
        }
        /// <summary>
        /// Searches for a TreeNodeItem with its name or displayname equals nodename and returns it.
        /// Returns a new empty TreeNodeItem if nothing found.
        /// </summary>
        /// <param name="NodeName">Name of the node to search for</param>
        /// <param name="IsDisplayName">True to search by display name</param>
        public TreeNodeItem Find(string NodeName, bool IsDisplayName)
        {
            if (String.IsNullOrEmpty(NodeName))
                return new TreeNodeItem();

            string nodeToSearch = String.Empty;
            foreach (TreeNodeItem node in this)
            {
                // The flag chooses the field compared on each node: DisplayName when true, Name
                // when false.
                if (IsDisplayName)
                    nodeToSearch = node.DisplayName;
                else
                    nodeToSearch = node.Name;

                // Ordinal, case-sensitive comparison; with duplicate display names the first node
                // in list order wins.
                if (nodeToSearch.Equals(NodeName))
                    return node;
            }

            return new TreeNodeItem();
        }

    }
}
