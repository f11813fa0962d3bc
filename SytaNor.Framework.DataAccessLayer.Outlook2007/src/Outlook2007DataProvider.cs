/*
 * Copies contact data between Recipient entities and Outlook contact items through the Outlook
 * interop object model. Callers set OutlookApplication before calling either method.
 * InsertRecipient builds a new contact from a recipient and, once Outlook reports it saved, writes
 * the contact's EntryID back into the recipient. LoadRecipients reads every contact item in a
 * folder given by its EntryID, maps each one to a Recipient, and keeps only those with a full
 * postal address or at least one number or work e-mail. Phone and fax numbers read back go through
 * NormalizeNumber, so loaded numbers can differ in form from what Outlook stores.
 */
using System;
using System.Web;

using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility;
using Outlook = Microsoft.Office.Interop.Outlook;
using SytaNor.Framework.DataAccessLayer;

namespace SytaNor.Framework.DataAccessLayer.Outlook2007
{
    /// <summary>
    /// Holds only the Outlook session and a folder reference, so a fresh instance configured
    /// through OutlookApplication is enough for each operation.
    /// </summary>
    public class Outlook2007DataProvider: ISytaNorOutlook2007DataProvider
    {
        /// <summary>
        /// Must be set before either interface method is called, since both dereference it
        /// directly.
        /// </summary>
        private Outlook.Application _outlookApplication;
        /// <summary>
        /// Set by callers through Folder and overwritten by LoadRecipients with the folder it
        /// opens; InsertRecipient does not read it.
        /// </summary>
        private Outlook.MAPIFolder _folder;

        public Outlook.Application OutlookApplication
        {
            get { return _outlookApplication; }
            set { _outlookApplication = value; }
        }
        public Outlook.MAPIFolder Folder
        {
            get { return _folder; }
            set { _folder = value; }
        }

        #region ISytaNorOutlook2007DataProvider Members

        /// <summary>
        /// Creates a contact item, fills it from recipient, and either opens it in a modal form or
        /// saves it directly, then returns Outlook's Saved flag. Null or empty recipient fields are
        /// written as empty strings. For example, with showContactForm true, if the user closes the
        /// form without saving, Saved stays false, the method returns false and UserCode is left
        /// unchanged.
        /// </summary>
        public bool InsertRecipient(bool showContactForm, SytaNor.Framework.EntitiesAndCollections.Entities.Recipient recipient)
        {
            Microsoft.Office.Interop.Outlook.ContactItem newItem = (Microsoft.Office.Interop.Outlook.ContactItem)_outlookApplication.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olContactItem);

            newItem.FirstName = string.IsNullOrEmpty(recipient.FirstName) ? string.Empty : recipient.FirstName;
            newItem.LastName = string.IsNullOrEmpty(recipient.LastName) ? string.Empty : recipient.LastName;
            newItem.MobileTelephoneNumber = string.IsNullOrEmpty(recipient.PhoneMobile) ? string.Empty : recipient.PhoneMobile;

            // A true flag marks a company, so address, phone, fax and e-mail go to the Business
            // fields and CompanyName is set; otherwise the Home fields are filled and CompanyName
            // is left as Outlook created it.
            if (recipient.Private0OrCompany1)
            {
                newItem.BusinessAddressStreet = string.IsNullOrEmpty(recipient.Address) ? string.Empty : recipient.Address;
                newItem.BusinessAddressCity = string.IsNullOrEmpty(recipient.City) ? string.Empty : recipient.City;
                newItem.BusinessAddressCountry = string.IsNullOrEmpty(recipient.Country) ? string.Empty : recipient.Country;
                newItem.BusinessAddressPostalCode = string.IsNullOrEmpty(recipient.Zip) ? string.Empty : recipient.Zip;
                newItem.BusinessAddressState = string.IsNullOrEmpty(recipient.State) ? string.Empty : recipient.State;
                newItem.BusinessTelephoneNumber = string.IsNullOrEmpty(recipient.PhoneWork) ? string.Empty : recipient.PhoneWork;
                // Both branches put the chosen e-mail in Email1Address, which LoadRecipients reads
                // back as the work address only for a contact that has a company name and no
                // Email2Address.
                newItem.Email1Address = string.IsNullOrEmpty(recipient.EmailWork) ? string.Empty : recipient.EmailWork;
                newItem.BusinessFaxNumber = string.IsNullOrEmpty(recipient.Fax) ? string.Empty : recipient.Fax;
                newItem.CompanyName = string.IsNullOrEmpty(recipient.CompanyName) ? string.Empty : recipient.CompanyName;
            }
            else
            {
                newItem.HomeAddressStreet = string.IsNullOrEmpty(recipient.Address) ? string.Empty : recipient.Address;
                newItem.HomeAddressCity = string.IsNullOrEmpty(recipient.City) ? string.Empty : recipient.City;
                newItem.HomeAddressCountry = string.IsNullOrEmpty(recipient.Country) ? string.Empty : recipient.Country;
                newItem.HomeAddressPostalCode = string.IsNullOrEmpty(recipient.Zip) ? string.Empty : recipient.Zip;
                newItem.HomeAddressState = string.IsNullOrEmpty(recipient.State) ? string.Empty : recipient.State;
                newItem.HomeTelephoneNumber = string.IsNullOrEmpty(recipient.PhoneHome) ? string.Empty : recipient.PhoneHome;
                newItem.Email1Address = string.IsNullOrEmpty(recipient.EmailHome) ? string.Empty : recipient.EmailHome;
                newItem.HomeFaxNumber = string.IsNullOrEmpty(recipient.Fax) ? string.Empty : recipient.Fax;
            }

            // Display(true) blocks until the form closes, so Saved is read only after the user has
            // acted.
            if (showContactForm) { newItem.Display(true); } else { newItem.Save(); }
            // The EntryID becomes UserCode, the same key LoadRecipients assigns and
            // RecipientDataProvider.LoadRecipient searches by.
            if (newItem.Saved) { recipient.UserCode = newItem.EntryID; }
            return newItem.Saved;
            
        }

        /// <summary>
        /// Opens the folder with the given EntryID in the current session and stores it in Folder.
        /// It then converts each contact item into a Recipient, adding it only if it passes the
        /// filter below; a folder without qualifying contacts yields an empty collection.
        /// </summary>
        public RecipientCollection LoadRecipients(string contactsFolderID)
        {
            RecipientCollection recipients = new RecipientCollection();

            this._folder = _outlookApplication.Session.GetFolderFromID(contactsFolderID, null);

            // Items of any other type in the folder are skipped.
            foreach (object item in this._folder.Items)
            {
                Microsoft.Office.Interop.Outlook.ContactItem contactItem = item as Microsoft.Office.Interop.Outlook.ContactItem;
                if (contactItem == null) { continue; }
                Recipient recipient = new Recipient();
                bool cont = false;

                recipient.FirstName = string.IsNullOrEmpty(contactItem.FirstName) ? string.Empty : contactItem.FirstName;
                recipient.LastName = string.IsNullOrEmpty(contactItem.LastName) ? string.Empty : contactItem.LastName;
                recipient.CompanyName = string.IsNullOrEmpty(contactItem.CompanyName) ? string.Empty : contactItem.CompanyName;

                // When a contact has both a home and a business address, the business block runs
                // second and overwrites every address field, so the business address wins. A
                // missing country defaults to "ITALIA", which on its own fills one of the five
                // address fields the filter needs.
                if (!string.IsNullOrEmpty(contactItem.HomeAddress))
                {
                    // Joins a multi-line address into one line; for example "Via Roma 1\r\nScala
                    // B" becomes "Via Roma 1 - Scala B".
                    recipient.Address = string.IsNullOrEmpty(contactItem.HomeAddress) ? string.Empty : contactItem.HomeAddress.Replace("\r\n", " - ");
                    recipient.City = string.IsNullOrEmpty(contactItem.HomeAddressCity) ? string.Empty : contactItem.HomeAddressCity;
                    recipient.State = string.IsNullOrEmpty(contactItem.HomeAddressState) ? string.Empty : contactItem.HomeAddressState;
                    recipient.Zip = string.IsNullOrEmpty(contactItem.HomeAddressPostalCode) ? string.Empty : contactItem.HomeAddressPostalCode.Trim();
                    recipient.Country = string.IsNullOrEmpty(contactItem.HomeAddressCountry) ? "ITALIA" : contactItem.HomeAddressCountry;
                }
                if (!string.IsNullOrEmpty(contactItem.BusinessAddress))
                {
                    recipient.Address = string.IsNullOrEmpty(contactItem.BusinessAddress) ? string.Empty : contactItem.BusinessAddress.Replace("\r\n", " - ");
                    recipient.City = string.IsNullOrEmpty(contactItem.BusinessAddressCity) ? string.Empty : contactItem.BusinessAddressCity;
                    recipient.State = string.IsNullOrEmpty(contactItem.BusinessAddressState) ? string.Empty : contactItem.BusinessAddressState;
                    recipient.Zip = string.IsNullOrEmpty(contactItem.BusinessAddressPostalCode) ? string.Empty : contactItem.BusinessAddressPostalCode.Trim();
                    recipient.Country = string.IsNullOrEmpty(contactItem.BusinessAddressCountry) ? "ITALIA" : contactItem.BusinessAddressCountry;
                }

                // Email1Address is read as the home e-mail and Email2Address as the work one, except
                // for a company contact without Email2Address, whose Email1Address is the work one.
                // Only the work one counts for the filter.
                bool email1IsWork = !string.IsNullOrEmpty(contactItem.CompanyName) && string.IsNullOrEmpty(contactItem.Email2Address);
                recipient.EmailHome = (string.IsNullOrEmpty(contactItem.Email1Address) || email1IsWork) ? string.Empty : contactItem.Email1Address;
                recipient.EmailWork = email1IsWork ? (string.IsNullOrEmpty(contactItem.Email1Address) ? string.Empty : contactItem.Email1Address) : (string.IsNullOrEmpty(contactItem.Email2Address) ? string.Empty : contactItem.Email2Address);

                // As with the address, a business fax overwrites a home fax. PhoneHome is not read
                // here, so a home telephone number alone neither fills the recipient nor lets it
                // pass the filter.
                if (!string.IsNullOrEmpty(contactItem.HomeFaxNumber))
                {
                    recipient.Fax = NormalizeNumber(contactItem.HomeFaxNumber);
                }
                if (!string.IsNullOrEmpty(contactItem.BusinessFaxNumber))
                {
                    recipient.Fax = NormalizeNumber(contactItem.BusinessFaxNumber);
                }

                recipient.PhoneMobile = string.IsNullOrEmpty(contactItem.MobileTelephoneNumber) ? string.Empty : NormalizeNumber(contactItem.MobileTelephoneNumber);
                recipient.PhoneWork = string.IsNullOrEmpty(contactItem.BusinessTelephoneNumber) ? string.Empty : NormalizeNumber(contactItem.BusinessTelephoneNumber);
                // Keeping the EntryID as UserCode lets a loaded recipient be found again by that
                // key.
                recipient.UserCode = contactItem.EntryID;

                
                // A recipient is kept when all five address fields are filled, or when at least
                // one of work e-mail, mobile, work phone or fax is present; a contact with only
                // names and a home e-mail is dropped.
                if (( (!string.IsNullOrEmpty(recipient.Address)) &&
                        (!string.IsNullOrEmpty(recipient.City)) &&
                        (!string.IsNullOrEmpty(recipient.Country)) &&
                        (!string.IsNullOrEmpty(recipient.State)) &&
                        (!string.IsNullOrEmpty(recipient.Zip)) ) ||
                        (!string.IsNullOrEmpty(recipient.EmailWork)) ||
                        (!string.IsNullOrEmpty(recipient.PhoneMobile)) ||
                        (!string.IsNullOrEmpty(recipient.PhoneWork)) ||
                        (!string.IsNullOrEmpty(recipient.Fax) ) ) 
                    
                {
                    cont = true;
                }

                if (cont)
                {
                    recipients.Add(recipient);
                }
            }

            return recipients;

        }

        #endregion

        /// <summary>
        /// Strips spaces and the punctuation listed below, then turns a leading "00" into "+" and
        /// puts "+39" in front of any number still without "+". For example, "0039 (02) 123.456"
        /// becomes "003902123456" and then "+3902123456", while "333-1234567" becomes
        /// "+393331234567". Letters are kept, and callers check for null or empty input before
        /// calling.
        /// </summary>
        private string NormalizeNumber(string number)
        {
            number = number.Replace(" ", "");
            number = number.Replace(".", "");
            number = number.Replace("/", "");
            number = number.Replace(@"\", "");
            number = number.Replace(",", "");
            number = number.Replace(@"(", "");
            number = number.Replace(@")", "");
            number = number.Replace(@"""", "");
            number = number.Replace("-", "");
            number = number.Replace("_", "");

            if (number.StartsWith("00"))
            {
                number = "+" + number.Substring(2);
            }

            if (!number.StartsWith("+"))
            {
                number = "+39" + number;
            }

            return number;
        }

    }
}
