/*
 * Builds an HTML notification mail that summarises one outgoing MMS, SMS, voice call, fax or
 * letter. Each overload starts a new MailItem and appends the same inline style block. It then
 * adds a run of label/value divs: the labels come from the localization manager given to the
 * constructor, and the free-text values are HTML-escaped through Encode. Recipient and attachment
 * lists are joined with separators, and the last separator is trimmed off. Any exception while
 * building is caught, and the caller then gets a blank MailItem instead of an error.
 */
using System;
using System.Net;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Text;



namespace SytaNor.Framework.Utility.Messaging
{
    /// <summary>
    /// The overloads repeat the same style header, recipient loop and attachment loop, so a layout
    /// change has to be made in each overload that shows that part.
    /// </summary>
    public class MailItemCreator
    {
        /// <summary>
        /// This manager supplies every label and most subject prefixes, and only the constructor
        /// sets it. If it is null, the first GetString call throws inside the try, and the overload
        /// returns a blank MailItem.
        /// </summary>
        LocalizationManager _localizationManager;
        public MailItemCreator(LocalizationManager Manager)
        {
            _localizationManager = Manager;
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, and HtmlEncode then escapes markup
        /// characters. For example, "A&amp;B" becomes "A&amp;amp;B", and "&lt;b&gt;" becomes
        /// "&amp;lt;b&amp;gt;", so the text shows literally instead of acting as HTML.
        /// </summary>
        private static string Encode(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        /// <summary>
        /// Prepara la mail in base agli stili decisi dal cliente per la visualizzazione delle notifiche.
        /// </summary>
        public MailItem PrepareMailItem(MMS item, UserAccount Account)
        {
            MailItem mailitem;

            //Mailitem preparation

            try
            {
                // The body is built only by appending. If HTMLBody starts out null, += still
                // works, because string concatenation treats null as empty.
                mailitem = new MailItem();
                mailitem.BodyFormat = BodyFormat.htHTML;



                //style
                mailitem.HTMLBody += "<style>\r\n";
                mailitem.HTMLBody += "body { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
                mailitem.HTMLBody += "div { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
                mailitem.HTMLBody += "h1 { font-family: Calibri, Arial, Helvetica, Verdana; text-align: center; font-size: 22;}\r\n";
                // Every label span below uses the titolo class, so labels are bold and 150px wide;
                // the valore value spans get no style rule of their own.
                mailitem.HTMLBody += ".titolo{ font-weight: bold; width: 150px}\r\n";
                mailitem.HTMLBody += "</style>\r\n";

                #region Preparazione della stringa HTML per la mail
                // The sender block of an MMS shows the sender's Subject as its value, escaped.
                mailitem.HTMLBody += "<div class='DatiMittente'>\r\n";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item1") + "</span>\r\n";
                mailitem.HTMLBody += "<span class='valore'>\r\n";
                mailitem.HTMLBody += Encode(item.Sender.Subject);
                mailitem.HTMLBody += "</span></div>\r\n";

                // The To field is the fixed text "webservice" for MMS, SMS and voice mails; the
                // fax and letter overloads never set To.
                mailitem.To = "webservice";
                // The MMS code is appended straight after the localized prefix with no separator,
                // so any space has to come from the resource text.
                mailitem.Subject = _localizationManager.GetString("PrepareMailItem_Mms_SUbject") + item.MmsCode;
                mailitem.HTMLBody += "<div name = 'DatiRecipient'>\r\n";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item2") + "</span><span class='valore'>\r\n";
                int i = 0;
                // A recipient with a name is listed as "name (mobile)", and one whose CompleteName
                // is null or empty is listed by mobile alone. Each entry ends with a line break.
                foreach (Recipient recipient in item.Recipients)
                {
                    if (!String.IsNullOrEmpty(recipient.CompleteName))
                        mailitem.HTMLBody += Encode(recipient.CompleteName) + " (" + Encode(recipient.PhoneMobile) + ")<br/>";
                    else
                        mailitem.HTMLBody += Encode(recipient.PhoneMobile) + "<br/>";
                    i++;
                }
                // Removes the final "<br/>" of the recipient list, when there is one.
                if (mailitem.HTMLBody.EndsWith("<br/>"))
                    mailitem.HTMLBody = mailitem.HTMLBody.Remove(mailitem.HTMLBody.Length - 5);

                // With no recipients, nothing was trimmed, because the body then ends with the
                // opening value span; the span simply closes empty.
                mailitem.HTMLBody += "</span></div>\r\n";
                mailitem.HTMLBody += "<div name = 'OraSpedizione'>\r\n";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item3") + "</span><span class='valore'>\r\n";
                // Value throws when DeliveryTime has no value, which sends the whole call to the
                // catch. The pattern gives the full weekday name, a two-digit day, the full month
                // name, a four-digit year and a 24-hour time, all in the current culture.
                mailitem.HTMLBody += item.DeliveryTime.Value.ToString("dddddd dd MMMMM yyyy, HH:mm:ss");
                mailitem.HTMLBody += "</span></div>\r\n";
                mailitem.HTMLBody += "<div name = 'Oggettomessaggio'>\r\n";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item4") + "</span><span class='valore'>\r\n";
                // The subject row shows Sender.Subject again, the same value already printed in
                // the sender block.
                mailitem.HTMLBody += Encode(item.Sender.Subject);
                mailitem.HTMLBody += "</span></div>\r\n";
                mailitem.HTMLBody += "<div name = 'TestoMessaggio'>\r\n";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item5") + "</span><span class='valore'>\r\n";
                // The message text is escaped, so any markup the user typed appears as plain
                // characters in the mail.
                mailitem.HTMLBody += Encode(item.Message);
                mailitem.HTMLBody += "</span></div>\r\n";
                mailitem.HTMLBody += "<div name = 'CodiceMms'>\r\n";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Mms_Code") + "</span><span class='valore'>\r\n";
                mailitem.HTMLBody += item.MmsCode;
                mailitem.HTMLBody += "</span></div>\r\n";
                #endregion

                // Control only reaches this return when every step succeeded, so a half-built body
                // is never handed back.
                return mailitem;
            }
            catch (Exception)
            {
                // Any exception, such as a null Sender, null Recipients, a missing DeliveryTime or
                // a failing label lookup, discards the partial mail. The method returns an empty
                // MailItem without rethrowing.
                return new MailItem();
            }
        }

        /// <summary>
        /// Prepara la mail in base agli stili decisi dal cliente per la visualizzazione delle notifiche.
        /// </summary>
        public MailItem PrepareMailItem(Sms item, UserAccount Account)
        {
            MailItem mailitem;

            //Mailitem preparation

            try
            {
                mailitem = new MailItem();
                mailitem.BodyFormat = BodyFormat.htHTML;

                //style
                mailitem.HTMLBody += "<style>\r\n";
                mailitem.HTMLBody += "body { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
                mailitem.HTMLBody += "div { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
                mailitem.HTMLBody += "h1 { font-family: Calibri, Arial, Helvetica, Verdana; text-align: center; font-size: 22;}\r\n";
                mailitem.HTMLBody += ".titolo{ font-weight: bold; width: 150px}\r\n";
                mailitem.HTMLBody += "</style>\r\n";

                #region Preparazione della stringa HTML per la mail
                mailitem.HTMLBody += "<div class='DatiMittente'>\r\n";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item6") + "</span>\r\n";
                mailitem.HTMLBody += "<span class='valore'>\r\n";
                // For SMS the sender value is Sender.From, escaped, where the MMS overload shows
                // Sender.Subject.
                mailitem.HTMLBody += Encode(item.Sender.From);
                mailitem.HTMLBody += "</span></div>\r\n";

                mailitem.To = "webservice";
                // The subject is the localized SMS prefix followed directly by the SMS code.
                mailitem.Subject = _localizationManager.GetString("PrepareMailItem_Sms_SUbject") + item.SMSCode;
                mailitem.HTMLBody += "<div name = 'DatiRecipient'>\r\n";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item2") + "</span><span class='valore'>\r\n";
                // i counts the recipients listed below, and that count feeds the total message
                // figure later in the body.
                int i = 0;
                foreach (Recipient recipient in item.Recipients)
                {
                    if (!String.IsNullOrEmpty(recipient.CompleteName))
                        mailitem.HTMLBody += Encode(recipient.CompleteName) + " (" + Encode(recipient.PhoneMobile) + ")<br/>";
                    else
                        mailitem.HTMLBody += Encode(recipient.PhoneMobile) + "<br/>";
                    i++;

                }
                // Same trim of the final "<br/>" as in the MMS overload.
                if (mailitem.HTMLBody.EndsWith("<br/>"))
                    mailitem.HTMLBody = mailitem.HTMLBody.Remove(mailitem.HTMLBody.Length - 5);

                mailitem.HTMLBody += "</span></div>\r\n";
                mailitem.HTMLBody += "<div name = 'TipoMessaggio'>\r\n";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item7") + "</span><span class='valore'>\r\n";
                // Quality is added through its string form, with no label lookup for the value
                // itself.
                mailitem.HTMLBody += item.Quality;
                mailitem.HTMLBody += "</span></div>\r\n";
                mailitem.HTMLBody += "<div name = 'OraSpedizione'>\r\n";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item3") + "</span><span class='valore'>\r\n";
                // This uses the same date pattern as the MMS overload, with the same rule that a
                // missing DeliveryTime ends in the catch.
                mailitem.HTMLBody += item.DeliveryTime.Value.ToString("dddddd dd MMMMM yyyy, HH:mm:ss");
                mailitem.HTMLBody += "</span></div>\r\n";
                mailitem.HTMLBody += "<div name = 'MittenteMessaggio'>\r\n";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item8") + "</span><span class='valore'>\r\n";
                mailitem.HTMLBody += Encode(item.Sender.From);
                mailitem.HTMLBody += "</span></div>\r\n";
                mailitem.HTMLBody += "<div name = 'TestoMessaggio'>\r\n";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item5") + "</span><span class='valore'>\r\n";
                mailitem.HTMLBody += Encode(item.Message);
                mailitem.HTMLBody += "</span></div>\r\n";
                mailitem.HTMLBody += "<div name = 'NumeroSms'>\r\n";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Sms_Number") + "</span><span class='valore'>\r\n";
                // The total number of messages is recipients times parts per message. For example,
                // 3 recipients with NumberOfSms 2 show "6", and an empty recipient list shows "0".
                mailitem.HTMLBody += Convert.ToString(i * item.NumberOfSms);
                mailitem.HTMLBody += "</span></div>\r\n";
                mailitem.HTMLBody += "<div name = 'CodiceSms'>\r\n";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Sms_Code") + "</span><span class='valore'>\r\n";
                mailitem.HTMLBody += item.SMSCode;
                mailitem.HTMLBody += "</span></div>\r\n";
                #endregion

                return mailitem;
            }
            catch (Exception)
            {
                // This catch works like the MMS one: any failure yields a blank MailItem.
                return new MailItem();
            }
        }

        /// <summary>
        /// Prepara la mail in base agli stili decisi dal cliente per la visualizzazione delle notifiche.
        /// </summary>
        public MailItem PrepareMailItem(Voice item, UserAccount Account)
        {
            MailItem mailitem;
            try
            {
                //Mailitem preparation
                mailitem = new MailItem();
                // From here on, the voice, fax and letter bodies add their pieces without "\r\n",
                // so their HTML source runs on one line.
                mailitem.BodyFormat = BodyFormat.htHTML;

                // setting per la formattazione in html
                mailitem.HTMLBody += "<style>\r\n";
                mailitem.HTMLBody += "body { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
                mailitem.HTMLBody += "div { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
                mailitem.HTMLBody += "h1 { font-family: Calibri, Arial, Helvetica, Verdana; text-align: center; font-size: 22;}\r\n";
                mailitem.HTMLBody += ".titolo{ font-weight: bold; width: 150px}\r\n";
                mailitem.HTMLBody += "</style>\r\n";

                #region Preparazione della stringa HTML per la mail
                // Voice mails have no sender block; the recipient list follows the style header
                // directly.
                mailitem.To = "webservice";
                // The subject is the localized phone prefix followed directly by the voice code.
                mailitem.Subject = _localizationManager.GetString("PrepareMailItem_Phone_SUbject") + item.VoiceCode;
                mailitem.HTMLBody += "<div name = 'DatiRecipient'>";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item2") + "</span><span class='valore'>";

                // Recipients are listed the same way as in the MMS and SMS mails, by name and
                // mobile, or by mobile alone.
                foreach (Recipient recipient in item.Recipients)
                {
                    if (!String.IsNullOrEmpty(recipient.CompleteName))
                        mailitem.HTMLBody += Encode(recipient.CompleteName) + " (" + Encode(recipient.PhoneMobile) + ")<br/>";
                    else
                        mailitem.HTMLBody += Encode(recipient.PhoneMobile) + "<br/>";
                }
                // Removes the final "<br/>" of the recipient list, when there is one.
                if (mailitem.HTMLBody.EndsWith("<br/>"))
                    mailitem.HTMLBody = mailitem.HTMLBody.Remove(mailitem.HTMLBody.Length - 5);

                mailitem.HTMLBody += "</span></div>";
                mailitem.HTMLBody += "<div name = 'OraSpedizione'>";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item3") + "</span><span class='valore'>";
                // A missing DeliveryTime throws here and ends in the catch, as in the other
                // overloads.
                mailitem.HTMLBody += item.DeliveryTime.Value.ToString("dddddd dd MMMMM yyyy, HH:mm:ss");
                mailitem.HTMLBody += "</span></div>";
                mailitem.HTMLBody += "<div name = 'TestoMessaggio'>";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item9") + "</span><span class='valore'>";
                // The spoken text is shown under its own label key, escaped like the other free
                // text.
                mailitem.HTMLBody += Encode(item.TextToSpeechMessage);
                mailitem.HTMLBody += "</span></div>";
                // The attachment block is written only for a non-null list with at least one
                // entry, so the trim below always has a trailing " , " to cut. Otherwise the whole
                // div is left out.
                if (item.Attachments != null && item.Attachments.Count > 0)
                {
                    mailitem.HTMLBody += "<div class='Allegati'><span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item10") + "</span><span class='valore'>";

                    // Each path is followed by " , ", and the three-character Remove after the
                    // loop drops the last one. For example, two paths a and b end up as "a , b".
                    foreach (FileAttachment attachment in item.Attachments)
                    {
                        mailitem.HTMLBody += Encode(attachment.CompletePath) + " , ";
                    }
                    //Rimuovo l'ultima virgola
                    mailitem.HTMLBody = mailitem.HTMLBody.Remove(mailitem.HTMLBody.Length - 3);


                    mailitem.HTMLBody += "</span></div>";
                }
                // The voice code goes in as its string form, as the last row of the body.
                mailitem.HTMLBody += "<div name = 'CodiceVoice'>";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Phone_Code") + "</span><span class='valore'>";
                mailitem.HTMLBody += item.VoiceCode;
                mailitem.HTMLBody += "</span></div>";
                #endregion



                return mailitem;
            }
            catch (Exception)
            {
                // Same catch-all as the other overloads.
                return new MailItem();
            }
        }

        /// <summary>
        /// Prepara la mail in base agli stili decisi dal cliente per la visualizzazione delle notifiche.
        /// </summary>
        public MailItem PrepareMailItem(Fax item, UserAccount Account)
        {
            MailItem mailitem;
            try
            {

                //Mailitem preparation
                mailitem = new MailItem();
                mailitem.BodyFormat = BodyFormat.htHTML;


                // setting per la formattazione in html
                mailitem.HTMLBody += "<style>\r\n";
                mailitem.HTMLBody += "body { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
                mailitem.HTMLBody += "div { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
                mailitem.HTMLBody += "h1 { font-family: Calibri, Arial, Helvetica, Verdana; text-align: center; font-size: 22;}\r\n";
                mailitem.HTMLBody += ".titolo{ font-weight: bold; width: 150px}\r\n";
                mailitem.HTMLBody += "</style>\r\n";

                #region Preparazione della stringa HTML per la mail
                // Fax mails have no sender block either, and the recipient list starts right after
                // the style header.
                mailitem.HTMLBody += "<div name = 'DatiRecipient'>";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item2") + "</span><span class='valore'>";

                // Fax recipients are listed by fax number rather than by mobile, with the name in
                // front when it is present.
                foreach (Recipient recipient in item.Recipients)
                {
                    if (!String.IsNullOrEmpty(recipient.CompleteName))
                        mailitem.HTMLBody += Encode(recipient.CompleteName) + " (" + Encode(recipient.Fax) + ")<br/>";
                    else
                        mailitem.HTMLBody += Encode(recipient.Fax) + "<br/>";
                }
                // Removes the final "<br/>", when there is one; fax recipients are listed by fax
                // number rather than mobile.
                if (mailitem.HTMLBody.EndsWith("<br/>"))
                    mailitem.HTMLBody = mailitem.HTMLBody.Remove(mailitem.HTMLBody.Length - 5);

                mailitem.HTMLBody += "</span></div>";
                mailitem.HTMLBody += "<div name = 'OraSpedizione'>";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item3") + "</span><span class='valore'>";
                mailitem.HTMLBody += item.DeliveryTime.Value.ToString("dddddd dd MMMMM yyyy, HH:mm:ss");
                mailitem.HTMLBody += "</span></div>";

                // The attachments section follows the same rule as in the voice mail: it is
                // written only for a non-empty list, and the last " , " is trimmed.
                if (item.Attachments != null && item.Attachments.Count > 0)
                {
                    mailitem.HTMLBody += "<div class='Allegati'><span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item10") + "</span><span class='valore'>";

                    foreach (FileAttachment attachment in item.Attachments)
                    {
                        mailitem.HTMLBody += Encode(attachment.CompletePath) + " , ";
                    }
                    //Rimuovo l'ultima virgola
                    mailitem.HTMLBody = mailitem.HTMLBody.Remove(mailitem.HTMLBody.Length - 3);


                    mailitem.HTMLBody += "</span></div>";
                }
                // The fax code row is the last part of the body.
                mailitem.HTMLBody += "<div name = 'CodiceFax'>";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Fax_Code") + "</span><span class='valore'>";
                mailitem.HTMLBody += item.FaxCode;
                mailitem.HTMLBody += "</span></div>";
                #endregion

                // The subject is set only after the body is complete, and it uses fixed English
                // text rather than a localized prefix. To stays unset for fax mails.
                mailitem.Subject = "Fax - Code: " + item.FaxCode;
                return mailitem;
            }
            catch (Exception)
            {
                // Same catch-all as the other overloads.
                return new MailItem();
            }
        }

        /// <summary>
        /// Prepara la mail in base agli stili decisi dal cliente per la visualizzazione delle notifiche.
        /// </summary>
        public MailItem PrepareMailItem(Letter item, UserAccount Account)
        {
            MailItem mailitem;
            try
            {

                //Mailitem preparation
                mailitem = new MailItem();
                mailitem.BodyFormat = BodyFormat.htHTML;


                // setting per la formattazione in html
                mailitem.HTMLBody += "<style>\r\n";
                mailitem.HTMLBody += "body { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
                mailitem.HTMLBody += "div { font-family: Calibri, Arial, Helvetica, Verdana; }\r\n";
                mailitem.HTMLBody += "h1 { font-family: Calibri, Arial, Helvetica, Verdana; text-align: center; font-size: 22;}\r\n";
                mailitem.HTMLBody += ".titolo{ font-weight: bold; width: 150px}\r\n";
                mailitem.HTMLBody += "</style>\r\n";

                #region Preparazione della stringa HTML per la mail
                mailitem.HTMLBody += "<div class='DatiMittente'>";
                // The sender label ends with its own line break, so the address block starts on
                // the next line.
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item6") + "<br/></span>";
                mailitem.HTMLBody += "<span class='valore'>";

                // The sender is printed as a postal address: name; street and house number; zip,
                // city and state; then country, followed by two breaks. Null parts show as empty
                // text through Encode.
                mailitem.HTMLBody += Encode(item.Sender.CompleteName) + "<br/>";
                mailitem.HTMLBody += Encode(item.Sender.Address) + " " + Encode(item.Sender.HouseNumber) + "<br/>";
                mailitem.HTMLBody += Encode(item.Sender.Zip) + " " + Encode(item.Sender.City) + " " + Encode(item.Sender.State) + "<br/>";
                mailitem.HTMLBody += Encode(item.Sender.Country) + "<br/><br/>";

                mailitem.HTMLBody += "</span></div>";

                // The subject is the localized letter prefix followed by the letter code. To is
                // not set for letters.
                mailitem.Subject = _localizationManager.GetString("PrepareMailItem_LEtter_SUbject") + item.LetterCode;
                mailitem.HTMLBody += "<div name = 'DatiRecipient'>";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item2") + "</span><span class='valore'>";

                // Each recipient is a full address block that ends in a blank line. The name is
                // printed even when it is empty, and nothing is trimmed afterwards, so the list
                // ends with the double break.
                foreach (Recipient recipient in item.Recipients)
                {
                    mailitem.HTMLBody += Encode(recipient.CompleteName) + "<br/>";
                    mailitem.HTMLBody += Encode(recipient.Address) + " " + Encode(recipient.HouseNumber) + "<br/>";
                    mailitem.HTMLBody += Encode(recipient.Zip) + " " + Encode(recipient.City) + " " + Encode(recipient.State) + "<br/>";
                    mailitem.HTMLBody += Encode(recipient.Country) + "<br/><br/>";
                }
                mailitem.HTMLBody += "</span></div>";

                mailitem.HTMLBody += "<div name = 'TipoLettera'>";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item11") + "</span><span class='valore'>";
                // The stamp type is upper-cased before the check, so any casing of
                // "RaccomandataAR" shows the fixed label "Raccomandata A.R."; any other value
                // shows its own string form unchanged.
                mailitem.HTMLBody += item.StampType.ToString().ToUpper() == "RACCOMANDATAAR" ? "Raccomandata A.R." : item.StampType.ToString();
                mailitem.HTMLBody += "</span></div>";

                mailitem.HTMLBody += "<div name = 'FronteRetro'>";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item12") + "</span><span class='valore'>";
                // The double-sided row shows the fixed word "no" when only the front is printed,
                // and "si" for any other value. These two words are not localized.
                if (item.OnlyFrontPrint == true)
                {
                    mailitem.HTMLBody += "no";
                }
                else
                {
                    mailitem.HTMLBody += "si";
                }
                mailitem.HTMLBody += "</span></div>";

                mailitem.HTMLBody += "<div name = 'Colori'>";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item13") + "</span><span class='valore'>";
                // Colour and black-and-white are both shown through localized labels, chosen by
                // whether ColorPrint is true.
                if (item.ColorPrint == true)
                {
                    mailitem.HTMLBody += _localizationManager.GetString("PrepareMailItem_Item14");
                }
                else
                {
                    mailitem.HTMLBody += _localizationManager.GetString("PrepareMailItem_Item15");
                }
                mailitem.HTMLBody += "</span></div>";


                mailitem.HTMLBody += "<div name = 'OraSpedizione'>";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item3") + "</span><span class='valore'>";
                mailitem.HTMLBody += item.DeliveryTime.Value.ToString("dddddd dd MMMMM yyyy, HH:mm:ss");
                mailitem.HTMLBody += "</span></div>";
                mailitem.HTMLBody += "<div name = 'TestoPrimaPagina'>";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item16") + "</span><span class='valore'>";
                // The first-page text is escaped like the other free text.
                mailitem.HTMLBody += Encode(item.FirstPageText);
                mailitem.HTMLBody += "</span></div>";

                // Letter attachments use a different label key from voice and fax attachments, but
                // the same list-and-trim rule.
                if (item.Attachments != null && item.Attachments.Count > 0)
                {
                    mailitem.HTMLBody += "<div class='Allegati'><span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Item17") + "</span><span class='valore'>";

                    foreach (FileAttachment attachment in item.Attachments)
                    {
                        mailitem.HTMLBody += Encode(attachment.CompletePath) + " , ";
                    }
                    //Rimuovo l'ultima virgola
                    mailitem.HTMLBody = mailitem.HTMLBody.Remove(mailitem.HTMLBody.Length - 3);


                    mailitem.HTMLBody += "</span></div>";
                }
                // The letter code closes the body as its last row.
                mailitem.HTMLBody += "<div name = 'CodiceLettera'>";
                mailitem.HTMLBody += "<span class='titolo'>" + _localizationManager.GetString("PrepareMailItem_Letter_Code") + "</span><span class='valore'>";
                mailitem.HTMLBody += item.LetterCode;
                mailitem.HTMLBody += "</span></div>";
                #endregion



                return mailitem;
            }
            catch (Exception)
            {
                // Same catch-all as the other overloads: a failure anywhere above returns a blank
                // MailItem.
                return new MailItem();
            }
        }
    }
}
