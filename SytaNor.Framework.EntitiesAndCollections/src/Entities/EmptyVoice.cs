using System;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    /// <summary>
    /// Voice empty
    /// </summary>
    [Serializable]
    public class EmptyVoice:Voice
    {
        #region Constructor
        public EmptyVoice()
        { 
            // An empty local code marks this object as the "not found" result.
            this.LocalCode = string.Empty;
        }
        #endregion

        #region Empty Voice Members
        /// <summary>
        /// Get the Empty Voice type
        /// </summary>
        public override MessageType Type
        {
            get { return MessageType.Empty; }
        }
        #endregion
    }
}
