/*
 * Internal contract for messages: a local code and a job code, nullable job timestamps, a job
 * path, a spedition status and result, and attachments. The MessageType has only a getter, so each
 * implementation fixes it.
 */
using System;

using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    internal interface IMessage : IEntity
    {
        String LocalCode { get; set; }
        String JobCode { get; set; }
        DateTime? JobInserted { get; set; }
        DateTime? JobStarted { get; set; }
        DateTime? DeliveryTime { get; set; }
        DateTime? JobFinished { get; set; }
        String JobPath { get; set; }
        SpeditionStatus Status { get; set; }
        Result SpeditionResult { get; set; }
        FileAttachmentCollection Attachments { get; set; }

        MessageType Type { get; }

        Boolean Equals(Message message);
    }
}
