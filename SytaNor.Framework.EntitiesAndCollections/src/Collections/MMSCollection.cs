/*
 * Holds MMS messages in a BindingList that raises ListChanged per add. Find returns the first item
 * whose LocalCode equals the key exactly. An empty key or a miss yields a new EmptyMMS, not null.
 */
using System;
using System.ComponentModel;

using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.EntitiesAndCollections.Collections
{
    public class MMSCollection : BindingList<MMS>
    {
        public void AddRange(MMSCollection items)
        {
            foreach (MMS mms in items)
            {
                Add(mms);
            }
        }

        public MMS Find(string localCode)
        {
            if (String.IsNullOrEmpty(localCode))
                return new EmptyMMS();

            foreach (MMS mms in this)
            {
                if (mms.LocalCode.Equals(localCode))
                    return mms;
            }

            return new EmptyMMS();
        }
    }
}
