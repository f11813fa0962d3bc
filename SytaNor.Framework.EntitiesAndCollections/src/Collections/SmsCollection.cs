using System;
using System.ComponentModel;
using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.EntitiesAndCollections.Collections
{
    /// <summary>
    /// SMS Collection.
    /// Extends BindingList of Sms.
    /// </summary>
    public class SmsCollection:BindingList<Sms>
    {
        #region Local Methods
        /// <summary>
        /// Add a SmsCollection to the existing
        /// </summary>
        /// <param name="items"></param>
        public void AddRange(SmsCollection items)
        {
            foreach (Sms s in items)
            {
                this.Add(s);
            }
        }
        /// <summary>
        /// Find the sms by localCode
        /// </summary>
        /// <param name="localCode"></param>
        /// <returns></returns>
        public Sms Find(string localCode)
        {
            // A code that is null, empty or not found returns a new EmptySms instead of null.
            if (localCode == null || localCode == string.Empty)
                return new EmptySms();

            foreach (Sms s in this)
            {
                if (s.LocalCode.Equals(localCode))
                    return s;
            }
            return new EmptySms();
        }
        #endregion
    }
}
