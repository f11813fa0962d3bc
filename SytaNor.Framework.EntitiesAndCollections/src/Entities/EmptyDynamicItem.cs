/*
 * A DynamicItem whose constructor sets FieldName to an empty string.
 */
using System;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    [Serializable()]
	public class EmptyDynamicItem : DynamicItem
    {
        public EmptyDynamicItem()
        {
            FieldName = String.Empty;
        }
    }
}
