/*
 * Looks up one dynamic item by field name in the dynamic contacts store.
 */
using System;
using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorDynamicContacsDataProvider
    {
        DynamicItem GetFromDynamicContacts(String FieldName);
    }
}
