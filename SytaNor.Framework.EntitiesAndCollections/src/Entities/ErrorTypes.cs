/*
 * Defines numeric error codes for message sending, users, accounts, registration and general
 * failures, and the IError contract that pairs an integer code with an ErrorTypes value. NoError
 * is an Error subclass that always reports code 0 and NotSpecified. Codes are grouped in numbered
 * bands: 100s for SMS and MMS, 200s fax, 300s letters, 400s voice, 500s users and accounts, 600s
 * recipients and senders, 700s attachments and activation, and 800s registration and generic
 * failures.
 */
using System;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    /// <summary>
    /// Every member has an explicit value, so reordering members changes no code. Casting an int
    /// that is not listed still yields an ErrorTypes value, one with no name.
    /// </summary>
    public enum ErrorTypes
    {
        /// <summary>
        /// All is the only negative member; 0 and 1 sit below every channel code, which start at
        /// 100.
        /// </summary>
        All = -1,
        NotSpecified = 0,
        Ok = 1,
        /// <summary>
        /// Within each channel, offsets 1 to 6 name the same checks in the same order: bad
        /// recipient, bad status, no recipients, an empty recipient, no cost and no code after
        /// sending. So Sms_NoRecipients is 103, Fax 203, Letter 303 and Voice 403.
        /// </summary>
        Sms_GenericError = 100,
        Sms_BadRecipient = 101,
        Sms_BadSpeditionStatus = 102,
        Sms_NoRecipients = 103,
        Sms_OneOrMoreEmptyRecipients = 104,
        Sms_NoSmsCostAfterSent = 105,
        Sms_NoSmsCodeAfterSent = 106,
        Sms_SmsTypeNotValid = 107,
        Sms_MessageEmpty = 108,
        Sms_ParamFromEmpty = 109,
        Sms_TypeNotValidForSmsesOver160Char = 110,
        /// <summary>
        /// MMS shares the SMS hundred, starting at 111, so its offsets are shifted by 11:
        /// Mms_NoRecipients is 114.
        /// </summary>
        Mms_GenericError = 111,
        Mms_BadRecipient = 112,
        Mms_BadSpeditionStatus = 113,
        Mms_NoRecipients = 114,
        Mms_OneOrMoreEmptyRecipients = 115,
        Mms_NoMmsCostAfterSent = 116,
        Mms_NoMmsCodeAfterSent = 117,
        Mms_MessageEmpty = 118,
        Mms_SubjectEmpty = 119,
        Mms_TooManyAttachments = 120,
        Mms_ParamFromEmpty = 121,
        Mms_AttachmentDirectoryDoesNotExists = 122,
        /// <summary>
        /// Fax, letter and voice each own a hundred, with their generic error at 200, 300 and 400.
        /// </summary>
        Fax_GenericError = 200,
        Fax_BadRecipient = 201,
        Fax_BadSpeditionStatus = 202,
        Fax_NoRecipients = 203,
        Fax_OneOrMoreEmptyRecipients = 204,
        Fax_NoFaxCostAfterSent = 205,
        Fax_NoFaxCodeAfterSent = 206,
        Fax_EmptyAttachments = 207,
        Fax_AttachmentDirectoryDoesNotExists = 208,
        Letter_GenericError = 300,
        Letter_BadRecipient = 301,
        Letter_BadSpeditionStatus = 302,
        Letter_NoRecipients = 303,
        Letter_OneOrMoreEmptyRecipients = 304,
        Letter_NoLetterCostAfterSent = 305,
        Letter_NoLetterCodeAfterSent = 306,
        Letter_EmptyAttachmentsOrFirstPageText = 307,
        Letter_AttachmentDirectoryDoesNotExists = 308,
        Letter_NoLetterServiceCostAfterSent = 309,
        Letter_NoLetterStampCostAfterSent = 310,
        Voice_GenericError = 400,
        Voice_BadRecipient = 401,
        Voice_BadSpeditionStatus = 402,
        Voice_NoRecipients = 403,
        Voice_OneOrMoreEmptyRecipients = 404,
        Voice_NoVoiceCostAfterSent = 405,
        Voice_NoVoiceCodeAfterSent = 406,
        Voice_EmptyAttachmentsAndEmptyTextMessage = 407,
        Voice_AttachmentDirectoryDoesNotExists = 408,
        /// <summary>
        /// User field errors run from 500 to 512; account and login failures share the same hundred
        /// from 550.
        /// </summary>
        User_GenericError = 500,
        User_EmptyUsername = 501,
        User_EmptyPassword = 502,
        User_UsernameNotValid = 503,
        User_EMailHomeNotValid = 504,
        User_EMailWorkNotValid = 505,
        User_EmptyFirstName = 506,
        User_EmptyLastName = 507,
        User_EmptyAddress = 508,
        User_EmptyCity = 509,
        User_EmptyState = 510,
        User_EmptyZip = 511,
        User_EmptyCountry = 512,
        Account_UserNameOrPasswordNotValid = 550,
        Account_UserIsNotActive = 551,
        Invalid_Username = 552,
        Invalid_Password = 553,
        Wrong_username_or_password = 554,
        Account_not_activated = 555,
        ErrorOnLogin = 556,
        UserCreditNotExisting = 557,
        /// <summary>
        /// Recipient and sender errors share the 600s, split at 650.
        /// </summary>
        Recipient_GenericError = 600,
        Sender_GenericError = 650,
        SenderNotExist = 651,
        SenderNotCorrectPassord = 652,
        /// <summary>
        /// Attachment and activation-code errors share the 700s, split at 750.
        /// </summary>
        Attachment_GenericError = 700,
        Attachment_EmptyAttachment = 701,
        ActivationCode_CodeNotValid = 750,
        ActivationCodeNotValid = 751,
        Incorrect_Activation_Code = 752,
        Wrong_activation_code = 753,
        ErrorOnActivation = 754,
        /// <summary>
        /// Registration and field-format errors fill 800 to 849; generic connection, error, service
        /// and database codes follow from 850 to 854.
        /// </summary>
        Registration_Failed = 800,
        Registration_InvalidVatOrTaxIdentificationNumber = 801,
        Registration_UsernameNotSpecified = 802,
        Registration_PasswordNotSpecified = 803,
        Registration_UsernameNotValid = 804,
        Registration_UserAlredyExist = 805,
        Registration_FirstNameNotSpecified = 806,
        Registration_LastNameNotSpecified = 807,
        Registration_AddressNotSpecified = 808,
        Registration_CityNotSpecified = 809,
        Registration_CountryNotSpecified = 810,
        Registration_ZipNotSpecified = 811,
        Registration_StateNotSpecified = 812,
        Username_Already_Exist = 813,
        Username_Length_Invalid = 814,
        Password_Length_Invalid = 815,
        FirstName_Length_Invalid = 816,
        LastName_Length_Invalid = 817,
        Invalid_Email_Format = 818,
        Invalid_EmailWork_Format = 819,
        Invalid_Document_Numer = 820,
        Invalid_Phone_Format = 821,
        Invalid_PhoneWork_Format = 822,
        Invalid_PhoneMobile_Format = 823,
        Invalid_Fax_Format = 824,
        ErrorOnInsertUserSender = 825,
        UserSenderExisting = 826,
        UserSenderVariablesEmpty = 827,
        ErrorOnInsertCreditUserSender = 828,
        ErrorOnCodeGenerator = 829,
        UserSenderActiveSmsCreditFalse = 830,
        UserSenderActiveEmailCreditFalse = 831,
        UserSenderRegisterCreditPermitExceeding = 832,
        ConsumerVariablesEmpty = 833,
        ConsumerExisting = 834,
        ErrorOnInsertConsumer = 835,
        ErrorOnInsertCreditConsumer = 836,
        ErrorOnRegisterSender = 837,
        Username_exists_first_9 = 838,
        Username_exists_second_8 = 839,
        Username_exists_7 = 840,
        Username_exists_6 = 841,
        Username_exists_5 = 842,
        Username_exists_4 = 843,
        Username_exists_3 = 844,
        Username_exists_2 = 845,
        Username_exists_1 = 846,
        Username_exists_0 = 847,
        Username_exists_second_9 = 848,
        Username_exists__second_8 = 849,
        Generic_NoInternetConnection = 850,
        Generic_Error = 851,
        Global_error = 852,
        Webservice_Error = 853,
        Database_Connection_Problem_Occurs = 854
    }

    /// <summary>
    /// The two properties are independent, so each implementation decides whether ErrorCode mirrors
    /// the ErrorTypes value.
    /// </summary>
    public interface IError
    {
        int ErrorCode { get; set;}
        ErrorTypes ErrorType { get; set; }
    }

    /// <summary>
    /// Passes null to the Error base constructor and overrides both properties with fixed answers.
    /// </summary>
    public class NoError : Error
    {
        public NoError()
            : base(null)
        {

        }

        public override int ErrorCode
        {
            // Reports 0, which matches NotSpecified rather than Ok, whose value is 1.
            get { return 0; }
            // Any assignment throws, so code that sets the error on an object typed as Error must
            // not be given a NoError.
            set { throw new Exception("The method or operation is not implemented."); }
        }

        public override ErrorTypes ErrorType
        {
            get { return ErrorTypes.NotSpecified; }
            // As with ErrorCode, assigning throws a plain Exception, so in practice the property
            // can only be read.
            set { throw new Exception("The method or operation is not implemented."); }
        }
    }
}
