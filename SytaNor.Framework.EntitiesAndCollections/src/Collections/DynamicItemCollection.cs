using System;
using System.ComponentModel;
using SytaNor.Framework.EntitiesAndCollections.Entities;


namespace SytaNor.Framework.EntitiesAndCollections.Collections
{
	/// <summary>
	/// Summary description for DynamicItemCollection.
	/// </summary>
	public class DynamicItemCollection : BindingList<DynamicItem>
	{
		/// <summary>
		/// Add a DynamicItemCollection to the existing
		/// </summary>
		/// <param name="items"></param>
		public void AddRange(DynamicItemCollection items)
		{
			foreach(DynamicItem di in items)
			{
				this.Add(di);
			}
		}
		/// <summary>
		/// Find the DynamicItem with the name specified
		/// </summary>
		/// <param name="FieldName"></param>
		/// <returns></returns>
		public DynamicItem Find(string FieldName)
		{
			// A name that is null, empty or not found returns a new EmptyDynamicItem instead of
			// null.
			if(FieldName==null || FieldName == string.Empty)
				return new EmptyDynamicItem();

			foreach(DynamicItem di in this)
			{
				// The comparison is case sensitive, and the first match in list order is the one
				// returned.
				if (di.FieldName.Equals(FieldName))
					return di;
			}
			return new EmptyDynamicItem();
		}
		/// <summary>
		/// Find the DynamicItems with the usercode of the recipient specified
		/// </summary>
		/// <param name="User"></param>
		/// <returns></returns>
		public DynamicItemCollection Find(Recipient User)
		{
			DynamicItemCollection items= new DynamicItemCollection();

			foreach(DynamicItem di in this)
			{
				// When User is null, this throws. An empty result means the recipient has no
				// items.
				if (di.UserCode.Equals(User.UserCode))
					items.Add(di);
			}
			return items;
		}

	}
}
