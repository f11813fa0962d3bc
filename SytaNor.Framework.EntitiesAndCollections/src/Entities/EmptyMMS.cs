/*
 * A placeholder MMS that reports MessageType.Empty and has an empty LocalCode.
 */
using System;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    /// <summary>
    /// MMS Empty
    /// </summary>
    [Serializable]
    public class EmptyMMS:MMS
    {
        #region Constructor
        public EmptyMMS()
        {
            // This runs after MMS(), which has already created a temporary directory for a
            // generated code; only LocalCode is cleared.
            this.LocalCode=string.Empty;
        }
        #endregion
        #region Empty MMS
        /// <summary>
        /// it's an empty mms
        /// </summary>
        public override MessageType Type
        {
            get { return MessageType.Empty; }
        }
        #endregion
    }
}
