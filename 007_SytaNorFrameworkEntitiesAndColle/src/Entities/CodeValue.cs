using System;
using System.ComponentModel;
using System.Xml.Serialization;

using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    /// <summary>
    /// Enumerazione di controllo per i campi dinamici.
    /// Ogni valore dell'enumerazione corrisponde ad un controllo di UI.
    /// </summary>
    public enum DynamicItem_UI_Type
    {
        TextBox = 1,
        ComboBox = 2,
        CheckBox = 3
    }

    public enum SMSCodec
    {
        Single = 0,
        Multi = 1
    }

    public enum SMSNotificationStatus
    {
        NoSMSNotification = 0,
        NotDelivered = 1,
        Delivered = 2
    }

    public enum SMSType
    {
        None = 0,
        Normal = 1,
        Fast = 2,
        Notification = 3
    }

    public struct VoipAccount
    {
        public bool IsValid;
        public string ProviderName;
        public string DisplayName;
        public string Username;
        public string AuthUsername;
        public string AuthPassword;
        public string DomainRealm;
        public string SIPProxyServer;
        public string SIPRegistrarServer;
    }

    public enum MessageStatus
    {
        Queued = 0,
        Sent = 1,
        New = 2
    }

    public enum RecipientPhoneTypes
    {
        PhoneMobile = 1,
        PhoneHome = 2,
        PhoneWork = 3,
        PhoneMobileAndHome = 4,
        PhoneMobileAndWork = 5,
        PhoneWorkAndHome = 6,
        AllPhones = 7
    }

    /// <summary>
    /// Value 1 is not defined; 0 means no letter type.
    /// </summary>
    public enum LetterType
    {
        NotAvailable = 0,
        None = NotAvailable,
        Prioritaria = 2,
        Raccomandata = 3,
        RaccomandataAR = 4
    }

    /// <summary>
    /// These numbers may be stored or exchanged, so existing values must keep their numbers.
    /// </summary>
    public enum MessageType
    {
        NotAvailable = 0,
        Emails = 1,
        Voice = 2,
        Letter = 3,
        FAX = 4,
        SMS = 5,
        Empty = 6,
        Voip = 7,
        MMS = 8
    }

    /// <summary>
    /// Order of delivery states from not yet processed to notified.
    /// </summary>
    public enum SpeditionStatus
    {
        NotElaborated = 0,
        Queued = 1,
        Ready = 2,
        Sent = 3,
        WaitingNotify = 4,
        Notified = 5
    }

    /// <summary>
    /// Nobody is 0, so an uninitialised UserType reads as Nobody.
    /// </summary>
    public enum UserType
    {
        Nobody = 0,
        Sender = 1,
        Agent = 2,
        HeadAgent = 3,
        Reseller = 4,
        Provider = 5,
        Recipient = 6
    }
}
