/*
 * Requires entities to compare against another IEntity and to return a Validation from IsValid.
 */
using System;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    public interface IEntity
    {
        Boolean Equals(IEntity entity);

        Validation IsValid();
    }
}
