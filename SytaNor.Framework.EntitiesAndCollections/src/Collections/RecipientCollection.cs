/*
 * Holds Recipient objects in a BindingList, so bound views are notified of changes, and adds
 * lookup, filtering and display helpers. When nothing matches, the Find overloads return a new
 * RecipientNobody instead of null, and they only return entries whose Type is UserType.Recipient.
 * RemoveFromUserCode builds and returns a filtered copy, while Search filters the collection
 * itself in place and returns it. ToString(MessageType) picks one label per recipient, according
 * to the message type, and joins the labels into a semicolon-separated line.
 */
using System;
using System.ComponentModel;
using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.EntitiesAndCollections.Collections
{
    /// <summary>
    /// Summary description for RecipientCollection.
    /// </summary>
    [Serializable]
    public class RecipientCollection : BindingList<Recipient>
    {
        /// <summary>
        /// Add a RecipientCollection to the existing
        /// </summary>
        /// <param name="recipientCollection"></param>
        public void AddRange(RecipientCollection recipientCollection)
        {
            // Items are appended one at a time through Add, so each one raises its own ListChanged
            // notification.
            foreach (Recipient recipient in recipientCollection)
            {
                this.Add(recipient);
            }
        }
        /// <summary>
        /// Find the recipient with the username or User Code specified
        /// </summary>
        /// <param name="usernameOrUserCode"></param>
        /// <returns></returns>
        public Recipient Find(string usernameOrUserCode)
        {
            // A null or empty key never matches, and the caller still gets a non-null result.
            if (usernameOrUserCode == null || usernameOrUserCode == string.Empty)
                return new RecipientNobody();

            foreach (Recipient r in this)
            {
                // The first entry whose Username or UserCode equals the key exactly (ordinal,
                // case-sensitive) is returned, but only if its Type is UserType.Recipient; a
                // matching entry of another type is skipped and the search goes on.
                if (r.Username.Equals(usernameOrUserCode) || r.UserCode.Equals(usernameOrUserCode))
                    if (r.Type.Equals(UserType.Recipient))
                        return r;
            }
            return new RecipientNobody();
        }
        /// <summary>
        /// Remove from a collection
        /// </summary>
        /// <param name="userCode"></param>
        /// <returns></returns>
        public RecipientCollection RemoveFromUserCode(string userCode)
        {
            // A null or empty code returns this same instance, not a copy, so later changes to the
            // result also change the original.
            if (string.IsNullOrEmpty(userCode))
                return this;
            RecipientCollection rc = new RecipientCollection();
            // The copy is filled first and the removals are applied to it while the original is
            // enumerated, which lets the loop remove items without altering the list being
            // iterated.
            rc.AddRange(this);
            foreach (Recipient r in this)
            {
                // Every entry with an equal UserCode is removed from the copy, not just the first
                // one.
                if (r.UserCode.Equals(userCode))
                    rc.Remove(r);
            }
            return rc;
        }
        /// <summary>
        /// Find the recipient with the complete name specified
        /// </summary>
        /// <param name="completeName"></param>
        /// <param name="userCode"></param>
        /// <returns></returns>
        public Recipient Find(string completeName, string userCode)
        {
            // Both the name and the code are required; if either is null or empty, the lookup
            // returns a new RecipientNobody at once.
            if (completeName == null || completeName == string.Empty)
                return new RecipientNobody();
            if (userCode == null || userCode == string.Empty)
                return new RecipientNobody();

            foreach (Recipient r in this)
            {
                // All three conditions must hold on the same entry: an exact CompleteName, an
                // exact UserCode and Type UserType.Recipient.
                if (r.CompleteName.Equals(completeName) && r.UserCode.Equals(userCode) && r.Type.Equals(UserType.Recipient))
                {
                    return r;
                }
            }
            return new RecipientNobody();
        }
        /// <summary>
        /// Search recipient returning a not orderable list
        /// </summary>
        /// <param name="searchString"></param>
        /// <returns></returns>
        public RecipientCollection Search(string searchString)
        {
            // With no search text, the collection is returned unfiltered.
            if (string.IsNullOrEmpty(searchString))
                return this;

            RecipientCollection rAll = new RecipientCollection();
            // Splitting on single spaces keeps empty words when the text has consecutive spaces.
            // IndexOf finds an empty word at index 0 in any field, so an empty word never excludes
            // a recipient.
            string[] words = searchString.Split(' ');
            foreach (Recipient r in this)
            {
                bool contains = false;
                // contains ends true only when every word matches. Any null field throws.
                foreach (string word in words)
                {
                    // Each word is lowered and tested as a substring of every listed field, and
                    // each word may match a different field. For example, 'rome 2' keeps a
                    // recipient whose City is 'Rome' and whose Zip contains '2'.
                    string text = word.Trim().ToLower();
                    if (r.UserCode.ToLower().IndexOf(text) > -1
                        || r.Address.ToLower().IndexOf(text) > -1
                        || r.City.ToLower().IndexOf(text) > -1
                        || r.CompanyName.ToLower().IndexOf(text) > -1
                        || r.Country.ToLower().IndexOf(text) > -1
                        || r.EmailHome.ToLower().IndexOf(text) > -1
                        || r.EmailWork.ToLower().IndexOf(text) > -1
                        || r.Fax.ToLower().IndexOf(text) > -1
                        || r.FirstName.ToLower().IndexOf(text) > -1
                        || r.LastName.ToLower().IndexOf(text) > -1
                        || r.PhoneHome.ToLower().IndexOf(text) > -1
                        || r.PhoneMobile.ToLower().IndexOf(text) > -1
                        || r.PhoneWork.ToLower().IndexOf(text) > -1
                        || r.State.ToLower().IndexOf(text) > -1
                        || r.Username.ToLower().IndexOf(text) > -1
                        || r.VatOrTaxIdentificationNumber.ToLower().IndexOf(text) > -1
                        || r.WebSite.ToLower().IndexOf(text) > -1
                        || r.Zip.ToLower().IndexOf(text) > -1
                        )
                        contains = true;
                    else
                    {
                        contains = false;
                        break;
                    }
                }
                if (contains)
                    rAll.Add(r);
            }
            // The collection itself is cleared and refilled with the matches, so the caller's list
            // loses the recipients that did not match, and the returned object is this same
            // instance.
            this.Clear();
            this.AddRange(rAll);
            return this;
        }
        /// <summary>
        /// Create a string about the contacts
        /// </summary>
        /// <param name="_messageType"></param>
        /// <returns></returns>
        public string ToString(MessageType _messageType)
        {
            // Each label is appended as 'label; '. Two SMS recipients, one with CompleteName 'A'
            // and one with UserCode '0' and mobile '123', give 'A; 123; ' before trimming.
            string s = string.Empty;
            foreach (Recipient r in this)
            {
                switch (_messageType)
                {
                    case MessageType.Voice:
                        // A UserCode of '0' (compared case-insensitively) or a missing
                        // CompleteName makes the recipient fall back to its mobile number; Voice,
                        // SMS and MMS share this rule.
                        if (string.Compare(r.UserCode, "0", true) == 0 || string.IsNullOrEmpty(r.CompleteName))
                            s += r.PhoneMobile + "; ";
                        else
                            s += r.CompleteName + "; ";
                        break;
                    case MessageType.SMS:
                        if (string.Compare(r.UserCode, "0", true) == 0 || string.IsNullOrEmpty(r.CompleteName))
                            s += r.PhoneMobile + "; ";
                        else
                            s += r.CompleteName + "; ";
                        break;
                    case MessageType.MMS:
                        if (string.Compare(r.UserCode, "0", true) == 0 || string.IsNullOrEmpty(r.CompleteName))
                            s += r.PhoneMobile + "; ";
                        else
                            s += r.CompleteName + "; ";
                        break;
                    case MessageType.FAX:
                        // Fax messages fall back to the fax number instead of the mobile number
                        // under the same condition.
                        if (string.Compare(r.UserCode, "0", true) == 0 || string.IsNullOrEmpty(r.CompleteName))
                            s += r.Fax + "; ";
                        else
                            s += r.CompleteName + "; ";
                        break;
                    case MessageType.Letter:
                        // Letters always use CompleteName; when it is empty, the recipient
                        // contributes just '; '.
                        s += r.CompleteName + "; ";
                        break;
                    // Any other message type adds nothing for the recipient, so the result can be
                    // an empty string.
                    default:
                        break;
                }
            }
            // Trailing spaces are removed first so that ';' becomes the last character and can be
            // trimmed: 'A; 123; ' becomes 'A; 123'.
            return s.TrimEnd(' ').TrimEnd(';');
        }
    }
}
