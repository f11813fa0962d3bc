using System;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    /// <summary>
    /// Letter empty
    /// </summary>
    [Serializable]
    public class EmptyLetter : Letter
    {
        #region Constructor
        public EmptyLetter()
        {
            // An empty local code marks this object as the "not found" result.
            this.LocalCode = string.Empty;
        }
        #endregion

        #region Empty Letter Members
        /// <summary>
        /// Get the Empty Letter type
        /// </summary>
        public override MessageType Type
        {
            get { return MessageType.Empty; }
        }
        #endregion
    }
}
