/*
 * Stores dynamic items: insert or update one, get one by field name, or get all items for a
 * recipient.
 */
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorDynamicItemsDataProvider
    {
        Result Update(DynamicItem item);
        Result Insert(DynamicItem item);
        DynamicItem Get(string FieldName);
        DynamicItemCollection Get(Recipient User);
    }
}
