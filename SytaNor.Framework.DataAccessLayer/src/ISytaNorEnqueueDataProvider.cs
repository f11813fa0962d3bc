/*
 * Manages the queue of outgoing messages of five kinds: Sms, MMS, Fax, Voice and Letter. Each kind
 * has its own overloads to enqueue, list, fetch by code, update, delete and search. Bulk deletion
 * and counting take a MessageType instead.
 */
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorEnqueueDataProvider
    {
        Result SendToQueue(Sms item);
        Result SendToQueue(MMS item);
        Result SendToQueue(Fax item);
        Result SendToQueue(Voice item);
        Result SendToQueue(Letter item);

        /// <summary>
        /// Each parameterless getter returns the whole queue for one kind. The string overload
        /// picks one queued message by its code, and voice is keyed by a phone code.
        /// </summary>
        SmsCollection GetQueuedSMS();
        Sms GetQueuedSMS(string SMSCode);
        MMSCollection GetQueuedMMS();
        MMS GetQueuedMMS(string MMSCode);
        FaxCollection GetQueuedFAX();
        Fax GetQueuedFAX(string FAXCode);
        LetterCollection GetQueuedLetter();
        Letter GetQueuedLetter(string LetterCode);
        VoiceCollection GetQueuedVoice();
        Voice GetQueuedVoice(string PhoneCode);
        
        Result DeleteQueuedMessage(Sms item);
        Result DeleteQueuedMessage(MMS item);
        Result DeleteQueuedMessage(Fax item);
        Result DeleteQueuedMessage(Letter item);
        Result DeleteQueuedMessage(Voice item);

        /// <summary>
        /// Clears one kind at once. CountAllQueuedMessages counts across every kind, and
        /// CountQueuedMessages counts one kind.
        /// </summary>
        Result DeleteAllQueuedMessages(MessageType MessageType);             
        int CountAllQueuedMessages();
        int CountQueuedMessages(MessageType MessageType);
       
        Result UpdateQueuedMessage(Sms item);
        Result UpdateQueuedMessage(MMS item);
        Result UpdateQueuedMessage(Fax item);
        Result UpdateQueuedMessage(Letter item);
        Result UpdateQueuedMessage(Voice item);
       
        /// <summary>
        /// Free-text search per kind; how the string matches is set by the implementation.
        /// </summary>
        MMSCollection FindQueuedMMS(string SearchString);
        SmsCollection FindQueuedSMS(string SearchString);        
        VoiceCollection FindQueuedVoice(string SearchString);
        FaxCollection FindQueuedFax(string SearchString);
        LetterCollection FindQueuedLetter(string SearchString);
    }
}
