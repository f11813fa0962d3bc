using System;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    /// <summary>
    /// Tells whether a node is one the user shares with others or one the user receives from a
    /// share.
    /// </summary>
    public enum ShareRole
    {
        Sharing = 0,
        UsingShare = 1
    }

    public enum ShareOptions
    {
        OnlyRead = 0,
        ReadAndWrite = 1
    }
    /// <summary>
    /// Implements a tree node
    /// </summary>
    public class TreeNodeItem
    {
        /// <summary>
        /// Name of the parent node.
        /// </summary>
        private string _parent = string.Empty;
        public string ParentName
        {
            get { return this._parent; }
            set { this._parent = value; }
        }

        /// <summary>
        /// Node name. 
        /// This is a unique name without blankspace
        /// </summary>
        private string _nodeName = string.Empty;
        public string Name
        {
            get { return this._nodeName; }
            set { this._nodeName = value; }
        }

        /// <summary>
        /// Display name of the node.
        /// This name ins visibile when a node is displayed thus it can contain any char.
        /// </summary>
        private string _displayName = string.Empty;
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// The image of the node.
        /// </summary>
        private string _nodeImage = string.Empty;
        public string Image
        {
            get { return this._nodeImage; }
            set { this._nodeImage = value; }
        }

        /// <summary>
        /// The image to be displayed when the node is selected.
        /// </summary>
        private string _nodeSelectedImage = string.Empty;
        public string ImageWhenSelected
        {
            get { return this._nodeSelectedImage; }
            set { this._nodeSelectedImage = value; }
        }

        private ShareRole _shareRole;
        public ShareRole ShareRole
        {
            get { return _shareRole; }
            set { _shareRole = value; }
        }

        /// <summary>
        /// New nodes default to read and write permission.
        /// </summary>
        private ShareOptions _sharePermissions = ShareOptions.ReadAndWrite;
        public ShareOptions SharePermissions
        {
            get { return _sharePermissions; }
            set { _sharePermissions = value; }
        }

        private bool _isShared;
        public bool IsShared
        {
            get { return _isShared; }
            set { _isShared = value; }
        }

        #region Read only properties
        /// <summary>
        /// Determine if the node is a root node (without a parent)
        /// </summary>
        public bool IsRootNode
        {
            get { return String.IsNullOrEmpty(_parent); }
        }
        #endregion

        /// <summary>
        /// In case this tree node is shared this is the unique code of the group shared.
        /// </summary>
        private string _sharedCode = string.Empty;
        public string SharedCode
        {
            get { return _sharedCode; }
            set { _sharedCode = value; }
        }
    }
}
