/*
 * A Recipient whose constructor empties UserCode and whose Type getter always reports
 * UserType.Nobody.
 */
using System;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    [Serializable()]
    public class RecipientNobody : Recipient
    {
        public RecipientNobody()
        {
            UserCode = string.Empty;
        }

        public override UserType Type
        {
            get
            {
                return UserType.Nobody;
            }
        }
    }
}
