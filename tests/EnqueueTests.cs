/*
 * Exercises the message queue through SytaNorManager by queuing an SMS and a letter, then listing,
 * rereading, editing and deleting each of them. Every count is checked as a difference from a
 * baseline read at the start of the test. The SMS case shows that one message with two recipients
 * becomes two queued rows, each holding one recipient and sharing the message's LocalCode. The
 * letter case checks that sender, print options, stamp type, attachment and recipient all survive
 * the round trip. A passing test deletes every row it added.
 */
using System;
using System.Linq;
using Xunit;
using SytaNor.Framework.BusinessLogic;
using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace WinApplication.Tests
{
    /// <summary>
    /// The queue jobs (queue, browse, edit, delete) on the SQLite back-end, through the manager
    /// the program uses. Counts are compared with those before the test, so other tests' rows in
    /// the same database do not matter.
    /// </summary>
    [Collection("Database")]
    public class EnqueueTests
    {
        [Fact]
        public void SmsIsQueuedPerRecipientReadUpdatedAndDeleted()
        {
            SytaNorManager manager = new SytaNorManager();
            // The all-message count must rise by the same 2 as the SMS count, which shows that
            // queuing an SMS adds rows of no other type.
            int sms = manager.CountQueuedMessages(MessageType.SMS), all = manager.CountAllQueuedMessages();
            Sms item = new Sms();
            item.Sender.From = "+39061234";
            item.Message = "queued text";
            item.Quality = SMSType.Normal;
            item.DeliveryTime = new DateTime(2030, 1, 2, 3, 4, 5);
            // Two recipients on one message, so the queue is expected to add two rows, one per
            // recipient, not one.
            foreach (string number in new[] { "+39333000001", "+39333000002" })
            {
                Recipient r = new Recipient();
                r.PhoneMobile = number;
                item.Recipients.Add(r);
            }

            Assert.Equal(Result.SpeditionResultType.Sended, manager.SendToQueue(item).JobDone);
            Assert.Equal(sms + 2, manager.CountQueuedMessages(MessageType.SMS));
            Assert.Equal(all + 2, manager.CountAllQueuedMessages());
            // The rows of this message are found by the LocalCode that SendToQueue left on the
            // item, which each per-recipient row carries.
            Sms[] queued = manager.GetQueuedSMS().Where(s => s.LocalCode == item.LocalCode).ToArray();
            // Each row holds its recipient at index 0, and the sequence comparison is
            // order-sensitive, so the list must come back in the order the recipients were added.
            Assert.Equal(new[] { "+39333000001", "+39333000002" }, queued.Select(s => s.Recipients[0].PhoneMobile));

            // The second recipient's row, reread by its own SMSCode, must still carry the sender,
            // text, quality and delivery time shared by the whole message.
            Sms read = manager.GetQueuedSMS(queued[1].SMSCode);
            Assert.Equal("+39061234", read.Sender.From);
            Assert.Equal("queued text", read.Message);
            Assert.Equal(SMSType.Normal, read.Quality);
            // The delivery time is compared exactly, down to its seconds, so storage must keep
            // them.
            Assert.Equal(item.DeliveryTime, read.DeliveryTime);

            read.Message = "edited text";
            Assert.Equal(Result.SpeditionResultType.Sended, manager.UpdateQueuedMessage(read).JobDone);
            Assert.Equal("edited text", manager.GetQueuedSMS(queued[1].SMSCode).Message);
            // Editing one row leaves its sibling from the same message untouched, and the
            // unchanged count shows that an update rewrites in place rather than adding a row.
            Assert.Equal("queued text", manager.GetQueuedSMS(queued[0].SMSCode).Message);
            Assert.Equal(sms + 2, manager.CountQueuedMessages(MessageType.SMS));

            manager.DeleteQueuedSMS(queued[1].SMSCode);
            // Once a row is deleted, a read by its code returns null instead of throwing.
            Assert.Null(manager.GetQueuedSMS(queued[1].SMSCode));
            Assert.Equal(sms + 1, manager.CountQueuedMessages(MessageType.SMS));
            // Deleting the first row as well brings the SMS count back to the baseline.
            manager.DeleteQueuedSMS(queued[0].SMSCode);
            Assert.Equal(sms, manager.CountQueuedMessages(MessageType.SMS));
        }

        [Fact]
        public void LetterIsQueuedReadUpdatedAndDeleted()
        {
            SytaNorManager manager = new SytaNorManager();
            // A letter with one recipient should add exactly one row, so only the letter count is
            // tracked.
            int letters = manager.CountQueuedMessages(MessageType.Letter);
            Letter item = new Letter();
            item.Sender.LastName = "Bianchi";
            item.Sender.Address = "Via Roma 1";
            item.Sender.Zip = "00100";
            item.Sender.City = "Roma";
            item.Sender.State = "RM";
            item.Sender.Country = "Italia";
            item.FirstPageText = "first page";
            item.ColorPrint = true;
            item.OnlyFrontPrint = false;
            item.StampType = LetterType.Raccomandata;
            item.Attachments.Add(new FileAttachment("/tmp/letter.pdf"));
            Recipient r = new Recipient();
            r.CompanyName = "Rossi Srl";
            r.Address = "Via Milano 2";
            r.Zip = "20100";
            r.City = "Milano";
            r.State = "MI";
            r.Country = "Italia";
            item.Recipients.Add(r);

            Assert.Equal(Result.SpeditionResultType.Sended, manager.SendToQueue(item).JobDone);
            Assert.Equal(letters + 1, manager.CountQueuedMessages(MessageType.Letter));
            // Single fails if the queue holds none or several letters with this LocalCode.
            Letter queued = manager.GetQueuedLetter().Single(l => l.LocalCode == item.LocalCode);
            // The list entry is reread by LetterCode, so the field checks go through the
            // single-item read rather than the list.
            Letter read = manager.GetQueuedLetter(queued.LetterCode);
            Assert.Equal("Bianchi", read.Sender.LastName);
            Assert.Equal("Roma", read.Sender.City);
            Assert.Equal("first page", read.FirstPageText);
            Assert.True(read.ColorPrint);
            Assert.False(read.OnlyFrontPrint);
            Assert.Equal(LetterType.Raccomandata, read.StampType);
            // The attachment comes back as one entry whose CompletePath is the path given when it
            // was added.
            Assert.Equal("/tmp/letter.pdf", read.Attachments.Single().CompletePath);
            Assert.Equal("Rossi Srl", read.Recipients.Single().CompanyName);
            Assert.Equal("Milano", read.Recipients.Single().City);

            // Only the stamp type changes; the reread must show the new value while the count
            // stays at baseline plus one.
            read.StampType = LetterType.RaccomandataAR;
            Assert.Equal(Result.SpeditionResultType.Sended, manager.UpdateQueuedMessage(read).JobDone);
            Assert.Equal(LetterType.RaccomandataAR, manager.GetQueuedLetter(queued.LetterCode).StampType);
            Assert.Equal(letters + 1, manager.CountQueuedMessages(MessageType.Letter));

            manager.DeleteQueuedLetter(queued.LetterCode);
            Assert.Null(manager.GetQueuedLetter(queued.LetterCode));
            Assert.Equal(letters, manager.CountQueuedMessages(MessageType.Letter));
        }
    }
}
