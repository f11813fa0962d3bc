/*
 * Carries an email's sender, recipient, subject, HTML body, body format and attachment list as
 * plain settable properties. The string properties start empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    public enum BodyFormat
    {
        HTML,
        Text,
        /// <summary>
        /// htHTML is an alias of HTML, so both have the value 0.
        /// </summary>
        htHTML = HTML
    }

    public class MailItem
    {
        private string _HTMLBody = String.Empty; public string HTMLBody
        {
            get { return _HTMLBody; }
            set { _HTMLBody = value; }
        }

        /// <summary>
        /// Left unset this is HTML, because HTML is the enum's zero value.
        /// </summary>
        private BodyFormat _bodyFormat;
        public BodyFormat BodyFormat
        {
            get { return _bodyFormat; }
            set { _bodyFormat = value; }
        }

        private string _from = String.Empty; public string From
        {
            get { return _from; }
            set { _from = value; }
        }

        private string _to = String.Empty; public string To
        {
            get { return _to; }
            set { _to = value; }
        }

        private string _subject = String.Empty; public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        private List<string> _attachments; public List<string> Attachments
        {
            get { return _attachments; }
            set { _attachments = value; }
        }

        public MailItem()
        {
            // Attachments start as an empty list; the setter accepts any list, including null.
            _attachments = new List<string>();
        }
        public override string ToString()
        {
            // Wraps HTMLBody in HTML tags whatever BodyFormat says, so a Text body is still
            // wrapped.
            return "<HTML>" + HTMLBody + "</HTML>";
        }
    }
}
