/*
 * Checks entity rules in memory, with no database: SMS validation, the MMS subject limit, SMS part
 * counting, parsing of service replies, error search, the stamp-type guard, and recipient checks
 * and lookup. Many asserts set or compare a value under one enum name and read it under another.
 * Those asserts pass only while the names share one underlying value. The last test pins the text
 * that aliased values print, since stored columns hold that text.
 */
using System;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using Xunit;

namespace WinApplication.Tests
{
    /// <summary>
    /// The entities' rules that the send, browse and register jobs rest on, and the enum names that the
    /// other folders set under one name and test under another.
    /// </summary>
    public class EntitiesTests
    {
        /// <summary>
        /// Builds an SMS that passes IsValid; the tests copy it and break parts of it to reach a
        /// given error.
        /// </summary>
        private static Sms GoodSms()
        {
            Sms sms = new Sms(true);
            sms.Sender.From = "Shop";
            sms.Quality = SMSType.SmsNotification;
            sms.Message = "hello";
            sms.Recipients.Add(new Recipient { PhoneMobile = "3331234567" });
            return sms;
        }

        [Fact]
        public void SmsIsValidOnGoodItemAndFailsWithoutRecipientsOrText()
        {
            Assert.True(GoodSms().IsValid().Validated);

            // Recipients and text are both removed, so IsValid must report both failures together
            // rather than stopping at the first one.
            Sms bad = GoodSms();
            bad.Recipients.Clear();
            bad.Message = string.Empty;
            Validation v = bad.IsValid();
            Assert.False(v.Validated);
            // Each failure keeps its own type.
            Assert.Single(v.ErrorCollection.Search(ErrorTypes.Sms_NoRecipients));
            Assert.Single(v.ErrorCollection.Search(ErrorTypes.Sms_MessageEmpty));
        }

        [Fact]
        public void MmsSubjectOf25CharactersIsRefused()
        {
            MMSSender sender = new MMSSender();
            // A 24-character subject is accepted, so the limit lies between 24 and 25 characters.
            sender.Subject = new string('a', 24);
            Assert.Throws<ArgumentException>(() => sender.Subject = new string('b', 25));
            // The refused assignment leaves the earlier subject in place, so the setter rejects
            // the value before storing it.
            Assert.Equal(new string('a', 24), sender.Subject);
        }

        [Fact]
        public void SmsCodecDecidesThePartsOfALongText()
        {
            Sms sms = new Sms();
            // The codec is set before the text, and the text is assigned again after the codec
            // changes, so each part count is taken under the codec then in force.
            sms.Codec = SMSCodec.Ucs2;
            sms.Message = new string('a', 300);
            // With the same 300 characters, the result is 3 parts under Ucs2 and 2 under Gsm0338,
            // and MultiPart is set in both cases.
            Assert.Equal(3, sms.NumberOfSms);
            Assert.True(sms.MultiPart.Value);

            sms.Codec = SMSCodec.Gsm0338;
            sms.Message = new string('a', 300);
            Assert.Equal(2, sms.NumberOfSms);
            Assert.True(sms.MultiPart.Value);
        }

        // Each caller tests the reply under its own name: every success name must match an
        // "OK" reply, every failure name a "KO - nnn" one.
        [Fact]
        public void OkReplyPassesEverySuccessTest()
        {
            // The word before " - " gives the status, and the text after it becomes Description.
            Result r = new Result("OK - 1234");
            // Four different success names all compare equal to one JobDone, which holds only if
            // they share a value.
            foreach (Result.SpeditionResultType t in new[] { Result.SpeditionResultType.Done,
                Result.SpeditionResultType.OK, Result.SpeditionResultType.Successfully,
                Result.SpeditionResultType.JobCompletedSuccessful })
            {
                Assert.Equal(t, r.JobDone);
            }
            Assert.Equal("1234", r.Description);
        }

        [Fact]
        public void KoReplyFailsEverySuccessTestAndMatchesEveryFailureTest()
        {
            Result r = new Result("KO - 282");
            Assert.NotEqual(Result.SpeditionResultType.Done, r.JobDone);
            // All six failure names must equal the single status parsed from the KO reply.
            foreach (Result.SpeditionResultType t in new[] { Result.SpeditionResultType.KO,
                Result.SpeditionResultType.Ko, Result.SpeditionResultType.Fatal,
                Result.SpeditionResultType.NotDone, Result.SpeditionResultType.ErrorMessage,
                Result.SpeditionResultType.InvalidCode })
            {
                Assert.Equal(t, r.JobDone);
            }
            Assert.Equal("282", r.Description);

            // No reply is neither a success nor a failure that stops a batch.
            Result none = new Result(string.Empty);
            Assert.NotEqual(Result.SpeditionResultType.Done, none.JobDone);
            Assert.NotEqual(Result.SpeditionResultType.NotDone, none.JobDone);
        }

        [Fact]
        public void ErrorSearchWithAllReturnsEveryErrorAndOtherTypesFilter()
        {
            ErrorCollection errors = new ErrorCollection();
            errors.Add(new Error { ErrorType = ErrorTypes.Wrong_username_or_password });
            errors.Add(new Error { ErrorType = ErrorTypes.Global_error });

            // Searching with All returns every entry, while a type that no entry has gives an
            // empty collection rather than null.
            Assert.Equal(2, errors.Search(ErrorTypes.All).Count);
            Assert.Single(errors.Search(ErrorTypes.Global_error));
            Assert.Empty(errors.Search(ErrorTypes.NotSpecified));
        }

        [Fact]
        public void LetterStampTypeRefusesNone()
        {
            Letter letter = new Letter(true);
            letter.StampType = LetterType.Registered;
            Assert.Throws<ArgumentException>(() => letter.StampType = LetterType.None);
            // The value was set as Registered but reads back as Raccomandata, so the two names
            // share a value, and the refused None left it unchanged.
            Assert.Equal(LetterType.Raccomandata, letter.StampType);
        }

        [Fact]
        public void RecipientChecksFollowTheChannelAliases()
        {
            // With only a home phone set, the recipient is valid for Phone but not for MobilePhone
            // or Fax, so each channel checks its own field.
            Recipient home = new Recipient { FirstName = "Anna", LastName = "Rossi", PhoneHome = "021234567" };
            Assert.True(home.IsValidFor(MessageType.Phone));
            Assert.False(home.IsValidFor(MessageType.MobilePhone));
            Assert.False(home.IsValidFor(MessageType.Fax));

            RecipientCollection contacts = new RecipientCollection();
            contacts.Add(home);
            // A name that does not match returns a placeholder of type UserEmpty instead of null,
            // while the last name followed by the first name returns the same instance that was
            // added.
            Assert.Equal(UserType.UserEmpty, contacts.Find("Bianchi", home.UserCode).Type);
            Assert.Same(home, contacts.Find("Rossi Anna", home.UserCode));
        }

        // Values written as text and read back by name: the queued list's messageType column,
        // the SMS quality and stamp type columns, and the error texts looked up by name.
        [Fact]
        public void AliasedValuesWriteTheNamesTheReadersExpect()
        {
            // Where several names share a value, ToString returns just one of them; these asserts
            // pin which one, so adding or renaming a member with the same value can change the
            // text written.
            Assert.Equal("voice", MessageType.TEXT_TO_SPEECH.ToString().ToLower());
            Assert.Equal("letter", MessageType.POSTAL.ToString().ToLower());
            Assert.Equal("fax", MessageType.FAX.ToString().ToLower());
            Assert.Equal("sms", MessageType.SMS.ToString().ToLower());
            Assert.Equal("mms", MessageType.MMS.ToString().ToLower());
            Assert.Equal("normal", SMSType.SmsNormal.ToString().ToLower());
            Assert.Equal("fast", SMSType.SmsFast.ToString().ToLower());
            Assert.Equal("notification", SMSType.SmsNotification.ToString().ToLower());
            Assert.Equal("prioritaria", LetterType.PRIORITY.ToString().ToLower());
            Assert.Equal("raccomandata", LetterType.REGISTERED.ToString().ToLower());
            Assert.Equal("raccomandataar", LetterType.REGISTEREDWITHRECEIPT.ToString().ToLower());
            // Every name must parse and print back as itself, which holds only if no two error
            // names share a value.
            foreach (string name in Enum.GetNames(typeof(ErrorTypes)))
            {
                Assert.Equal(name, Enum.Parse(typeof(ErrorTypes), name).ToString());
            }
        }
    }
}
