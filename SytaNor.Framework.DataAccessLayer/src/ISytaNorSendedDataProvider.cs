/*
 * Keeps the record of sent messages of five kinds: Sms, Fax, Letter, Voice and MMS. Each kind gets
 * insert, list, fetch by code, delete one, delete all and free-text search. Unlike the queue,
 * there is no update, and clearing a kind uses one method per kind instead of a MessageType
 * argument.
 */
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorSendedDataProvider
    {
        Result InsertIntoSent(Sms item);
        Result InsertIntoSent(Fax item);
        Result InsertIntoSent(Letter item);
        Result InsertIntoSent(Voice item);
        Result InsertIntoSent(MMS item);

        /// <summary>
        /// Parameterless getters return every sent message of a kind, and string overloads pick one
        /// by its code.
        /// </summary>
        SmsCollection GetSentSMS();
        Sms GetSentSMS(string SMSCode);
        FaxCollection GetSentFAX();
        Fax GetSentFAX(string FAXCode);
        LetterCollection GetSentLetter();
        Letter GetSentLetter(string LetterCode);
        VoiceCollection GetSentVoice();
        Voice GetSentVoice(string PhoneCode);
        MMSCollection GetSentMMS();
        MMS GetSentMMS(string MMSCode);

        Result DeleteSentMessage(Sms item);
        Result DeleteSentMessage(Fax item);
        Result DeleteSentMessage(Letter item);
        Result DeleteSentMessage(Voice item);
        Result DeleteSentMessage(MMS item);
        Result DeleteAllSentSMS();
        Result DeleteAllSentFAX();
        Result DeleteAllSentLetter();
        Result DeleteAllSentVoice();
        Result DeleteAllSentMMS();

        /// <summary>
        /// Counting works per MessageType only; unlike the queue, there is no all-kinds total.
        /// </summary>
        int CountSentMessages(MessageType MessageType);
       
        SmsCollection FindSentSMS(string SearchString);
        VoiceCollection FindSentVoice(string SearchString);
        FaxCollection FindSentFax(string SearchString);
        LetterCollection FindSentLetter(string SearchString);
        MMSCollection FindSentMMS(string SearchString);
    }
}
