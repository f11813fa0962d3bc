/*
 * Holds faxes in a BindingList, which raises ListChanged for each add. Find returns the first fax
 * whose LocalCode equals the key exactly and case-sensitively. For an empty key or no match it
 * returns a new EmptyFax rather than null.
 */
using System;
using System.ComponentModel;

using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.EntitiesAndCollections.Collections
{
    public class FaxCollection : BindingList<Fax>
    {
        public void AddRange(FaxCollection items)
        {
            foreach (Fax fax in items)
            {
                Add(fax);
            }
        }

        public Fax Find(string localCode)
        {
            if (String.IsNullOrEmpty(localCode))
                return new EmptyFax();

            foreach (Fax fax in this)
            {
                if (fax.LocalCode.Equals(localCode))
                    return fax;
            }

            return new EmptyFax();
        }
    }
}
