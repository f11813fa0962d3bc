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
        CheckBox = 3,
        Combobox = ComboBox
    }

    public enum SMSCodec
    {
        Single = 0,
        Multi = 1,
        Gsm0338 = Single,
        Ucs2 = Multi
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
        SmsNormal = Normal,
        NORMAL = Normal,
        Standard = Normal,
        Fast = 2,
        SmsFast = Fast,
        Express = Fast,
        FAST = Fast,
        fast = Fast,
        Jumbo = Fast,
        NormalUnicoded = Fast,
        Notification = 3,
        NOTIFICATION = Notification,
        SmsNotification = Notification,
        ExpressAndStatistics = Notification,
        Unicode = Notification,
        FullUnicoded = Notification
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
        Enqueued = Queued,
        InQueue = Queued,
        Modify = Queued,
        FailedQueuing = Queued,
        Sent = 1,
        Sended = Sent,
        Accessible = Sent,
        Duplicate = Sent,
        New = 2,
        Unsent = New,
        Ready = New,
        CheckAndEnqueue = New,
        Received = 3
    }

    public enum RecipientPhoneTypes
    {
        PhoneMobile = 1,
        Mobile = PhoneMobile,
        PhoneHome = 2,
        Home = PhoneHome,
        PhoneWork = 3,
        Work = PhoneWork,
        PhoneMobileAndHome = 4,
        HomeMobile = PhoneMobileAndHome,
        PhoneMobileAndWork = 5,
        WorkMobile = PhoneMobileAndWork,
        PhoneWorkAndHome = 6,
        // The Outlook back-end sends this to the home and work numbers, not the mobile one.
        BothMobile = PhoneWorkAndHome,
        AllPhones = 7,
        All = AllPhones
    }

    /// <summary>
    /// Value 1 is not defined; 0 means no letter type.
    /// </summary>
    public enum LetterType
    {
        NotAvailable = 0,
        None = NotAvailable,
        Prioritaria = 2,
        Priority = Prioritaria,
        PRIORITY = Prioritaria,
        L1 = Prioritaria,
        Raccomandata = 3,
        Registered = Raccomandata,
        REGISTERED = Raccomandata,
        L2 = Raccomandata,
        RaccomandataAR = 4,
        RegisteredWithNotification = RaccomandataAR,
        REGISTEREDWITHRECEIPT = RaccomandataAR,
        L3 = RaccomandataAR
    }

    /// <summary>
    /// These numbers may be stored or exchanged, so existing values must keep their numbers.
    /// Aliases follow their member in value order. ToString() of a value with several names gives
    /// the one that the runtime's binary search lands on; this order makes it VOICE, Letter, FAX,
    /// Sms and Mms, as the queued-message preview reads them back (SMSType likewise gives NORMAL,
    /// FAST and NOTIFICATION, LetterType its Italian names). Re-check with the tests if changed.
    /// </summary>
    public enum MessageType
    {
        NotAvailable = 0,
        NONE = NotAvailable,
        Emails = 1,
        Email = Emails,
        Mail = Emails,
        Voice = 2,
        TTS = Voice,
        TEXT_TO_SPEECH = Voice,
        PHONE = Voice,
        Phone = Voice,
        VOICE = Voice,
        VoiceCall = Voice,
        PhoneCall = Voice,
        Messaging = Voice,
        AnsweringMachine = Voice,
        Letter = 3,
        LETTER = Letter,
        POSTAL = Letter,
        TraditionalLetter = Letter,
        CartaIn = Letter,
        LetterPrint = Letter,
        FAX = 4,
        Fax = FAX,
        FaxSend = FAX,
        SMS = 5,
        SmsSend = SMS,
        Sms = SMS,
        Text = SMS,
        Mobile = SMS,
        Empty = 6,
        Voip = 7,
        VoIP = Voip,
        Phonecall = Voip,
        MMS = 8,
        MmsSend = MMS,
        Mms = MMS,
        Multimedia = MMS,
        MobilePhone = MMS,
        External = 9,
        IP = 10,
        MailAndDelivery = 11,
        Original = 12,
        FOLDER = 13,
        ALL = 14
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
        Recipient = 6,
        UserEmpty = Nobody
    }
}
