// Stand-in for the Outlook interop assembly (Outlook, the host program, is not available here): one
// mail store per process, kept in memory; saved contacts go to the Contacts folder, sent mails to Sent Items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0, olContactItem = 2 }
    public enum OlDefaultFolders { olFolderOutbox = 4, olFolderSentMail = 5, olFolderContacts = 10 }
    public enum OlBodyFormat { olFormatPlain = 1, olFormatHTML = 2 }
    public enum OlAttachmentType { olByValue = 1 }

    public class Application
    {
        private static readonly NameSpace _session = new NameSpace();

        /// <summary>Every Application of the process works on the same store, as they would on the one
        /// running Outlook.</summary>
        public NameSpace Session { get { return _session; } }

        /// <summary>A new unsaved item, which goes to its type's default folder when saved.</summary>
        public object CreateItem(OlItemType ItemType)
        {
            return Session.NewItem(ItemType, null);
        }
    }

    public class NameSpace
    {
        private readonly Dictionary<OlDefaultFolders, MAPIFolder> _defaults = new Dictionary<OlDefaultFolders, MAPIFolder>();
        private readonly Dictionary<string, MAPIFolder> _byId = new Dictionary<string, MAPIFolder>();

        internal NameSpace()
        {
            AddDefault(OlDefaultFolders.olFolderContacts, "Contacts");
            AddDefault(OlDefaultFolders.olFolderOutbox, "Outbox");
            AddDefault(OlDefaultFolders.olFolderSentMail, "Sent Items");
        }

        private void AddDefault(OlDefaultFolders kind, string name)
        {
            MAPIFolder folder = new MAPIFolder(this, name);
            _defaults[kind] = folder;
            _byId[folder.EntryID] = folder;
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            // Only the three folders of OlDefaultFolders are set up here, so any other value cast
            // to it throws KeyNotFoundException, where Outlook returns the matching folder.
            return _defaults[FolderType];
        }

        /// <summary>
        /// EntryIDStore is ignored in this stub, while Outlook uses it to find the store that holds
        /// the folder.
        /// </summary>
        public MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore)
        {
            MAPIFolder folder;
            if (EntryIDFolder == null || !_byId.TryGetValue(EntryIDFolder, out folder))
                throw new COMException("The operation failed. An object could not be found.");
            return folder;
        }

        internal object NewItem(OlItemType type, MAPIFolder folder)
        {
            if (type == OlItemType.olContactItem)
                return new ContactItem(folder ?? _defaults[OlDefaultFolders.olFolderContacts]);
            return new MailItem(this, folder ?? _defaults[OlDefaultFolders.olFolderOutbox]);
        }

        internal static string NewEntryID()
        {
            return Guid.NewGuid().ToString("N").ToUpperInvariant();
        }
    }

    public class MAPIFolder
    {
        private readonly string _entryID = NameSpace.NewEntryID();
        private readonly Items _items;

        internal MAPIFolder(NameSpace session, string name)
        {
            Name = name;
            _items = new Items(session, this);
        }

        public string EntryID { get { return _entryID; } }
        public string Name { get; private set; }
        public Items Items { get { return _items; } }
    }

    public class Items : IEnumerable
    {
        private readonly NameSpace _session;
        private readonly MAPIFolder _folder;
        internal readonly List<object> List = new List<object>();

        internal Items(NameSpace session, MAPIFolder folder)
        {
            _session = session;
            _folder = folder;
        }

        public int Count { get { return List.Count; } }

        /// <summary>A new unsaved item of this folder.</summary>
        public object Add(object Type)
        {
            // A null Type gives a mail item here in any folder, where Outlook gives the folder's
            // default item type; a message class string, which Outlook accepts, makes
            // Convert.ToInt32 throw.
            return _session.NewItem(Type == null ? OlItemType.olMailItem : (OlItemType)Convert.ToInt32(Type), _folder);
        }

        public IEnumerator GetEnumerator()
        {
            return List.ToArray().GetEnumerator();
        }
    }

    public class ContactItem
    {
        private readonly MAPIFolder _folder;

        internal ContactItem(MAPIFolder folder)
        {
            _folder = folder;
            EntryID = string.Empty;
        }

        public string EntryID { get; private set; }
        public bool Saved { get; private set; }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string Email1Address { get; set; }
        public string Email2Address { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string HomeFaxNumber { get; set; }
        public string HomeAddressStreet { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string HomeAddressCountry { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string BusinessAddressStreet { get; set; }
        public string BusinessAddressCity { get; set; }
        public string BusinessAddressState { get; set; }
        public string BusinessAddressPostalCode { get; set; }
        public string BusinessAddressCountry { get; set; }

        /// <summary>The whole address, one line each for street, place and country.</summary>
        public string HomeAddress
        {
            // Read-only in this stub, while Outlook lets HomeAddress and BusinessAddress also be
            // set.
            get { return Address(HomeAddressStreet, HomeAddressPostalCode, HomeAddressCity, HomeAddressState, HomeAddressCountry); }
        }

        public string BusinessAddress
        {
            get { return Address(BusinessAddressStreet, BusinessAddressPostalCode, BusinessAddressCity, BusinessAddressState, BusinessAddressCountry); }
        }

        private static string Address(string street, string zip, string city, string state, string country)
        {
            List<string> lines = new List<string>();
            string place = string.Join(" ", new List<string>(new[] { zip, city, state }).FindAll(s => !string.IsNullOrEmpty(s)).ToArray());
            foreach (string line in new[] { street, place, country })
                if (!string.IsNullOrEmpty(line))
                    lines.Add(line);
            return string.Join("\r\n", lines.ToArray());
        }

        /// <summary>
        /// Saved never goes back to false here when properties change after a save, as it does in
        /// Outlook.
        /// </summary>
        public void Save()
        {
            if (!Saved)
            {
                EntryID = NameSpace.NewEntryID();
                _folder.Items.List.Add(this);
            }
            Saved = true;
        }

        /// <summary>Outlook would open its contact form here; there is no such form in this stand-in,
        /// so the item is left as it is, as when the user closes the form without saving.</summary>
        public void Display(object Modal)
        {
        }
    }

    public class MailItem
    {
        private readonly NameSpace _session;
        private readonly MAPIFolder _folder;
        private readonly Attachments _attachments = new Attachments();

        internal MailItem(NameSpace session, MAPIFolder folder)
        {
            _session = session;
            _folder = folder;
            EntryID = string.Empty;
            HTMLBody = string.Empty;
            BodyFormat = OlBodyFormat.olFormatPlain;
        }

        public string EntryID { get; private set; }
        public string To { get; set; }
        public string BCC { get; set; }
        public string Subject { get; set; }
        public string HTMLBody { get; set; }
        public OlBodyFormat BodyFormat { get; set; }
        public Attachments Attachments { get { return _attachments; } }

        /// <summary>No mail server here: the mail is filed in Sent Items, where it can be read back.</summary>
        public void Send()
        {
            if (string.IsNullOrEmpty(To) && string.IsNullOrEmpty(BCC))
                throw new COMException("There must be at least one name or distribution list in the To, Cc, or Bcc box.");
            // The item object stays usable after Send here, while in Outlook a sent item can no
            // longer be used.
            _folder.Items.List.Remove(this);
            EntryID = NameSpace.NewEntryID();
            _session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail).Items.List.Add(this);
        }
    }

    public class Attachments : IEnumerable
    {
        private readonly List<Attachment> _list = new List<Attachment>();

        public int Count { get { return _list.Count; } }

        /// <summary>Attaches a copy of the file, taken now.</summary>
        public Attachment Add(object Source, object Type, object Position, object DisplayName)
        {
            // Type, Position and DisplayName are ignored, so the attachment always takes the
            // file's name, where Outlook shows DisplayName when it is given.
            string path = Convert.ToString(Source);
            Attachment attachment = new Attachment(Path.GetFileName(path), File.ReadAllBytes(path));
            _list.Add(attachment);
            return attachment;
        }

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }

    public class Attachment
    {
        internal Attachment(string fileName, byte[] content)
        {
            FileName = fileName;
            Content = content;
        }

        public string FileName { get; private set; }
        /// <summary>The attached bytes (the host keeps them inside the item).</summary>
        public byte[] Content { get; private set; }
    }
}
