/*
 * Internal entity contract exposing a sender's read-only message type and user type.
 */
using System;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    internal interface ISender : IEntity
    {
        MessageType SenderMessageType { get; }
        UserType Type { get; }
    }
}
