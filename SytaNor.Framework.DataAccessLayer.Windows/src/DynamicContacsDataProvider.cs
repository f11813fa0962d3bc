/*
 * Answers dynamic-contacts lookups by handing the field name to
 * SettingsManager.GetDynamicContactsItem and returning the DynamicItem it gives back.
 */
using System.Data.SqlClient;


using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.Utility;


namespace SytaNor.Framework.DataAccessLayer.Windows
{
	public class DynamicContacsDataProvider : ISytaNorDynamicContacsDataProvider
	{
		public DynamicItem GetFromDynamicContacts(string FieldName)
		{
			return SettingsManager.GetDynamicContactsItem(FieldName);
		}
	}
}
