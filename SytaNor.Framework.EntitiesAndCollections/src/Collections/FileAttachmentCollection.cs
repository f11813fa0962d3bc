using System;
using System.ComponentModel;

using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.EntitiesAndCollections.Collections
{
    /// <summary>
    /// Attachment list that also parses a separator-delimited string of file names.
    /// </summary>
    public class FileAttachmentCollection : BindingList<FileAttachment>
    {
        public FileAttachmentCollection()
        {
            ;
        }

        /// <summary>
        /// Uses '|' as the separator, so "a.pdf|b.doc" gives two attachments.
        /// </summary>
        public FileAttachmentCollection(string Attachments) : this(Attachments, '|')
        {
            
        }

        /// <summary>
        /// Riempie la collezione di allegati in base alla stringa Attachments
        /// </summary>
        /// <param name="Attachments">Stringa passata dal client</param>
        /// <param name="Separator">Separatore</param>
        public FileAttachmentCollection(string Attachments, char Separator)
        {
            // Split keeps empty pieces, e.g. "a||b|" yields "a","","b",""; the check below drops
            // them. A null string throws here.
            foreach (string file in Attachments.Split(Separator))
            {
                if (!String.IsNullOrEmpty(file))
                    Add(new FileAttachment(file));
            }
        }

        /// <summary>
        /// Aggiunge alla collezione corrente i files di un'altra
        /// </summary>
        public void AddRange(FileAttachmentCollection files)
        {
            foreach (FileAttachment file in files)
            {
                Add(file);
            }
        }
        /// <summary>
        /// Restituisce l'allegato di nome AttachmentName.
        /// Se l'allegato non è presente restituisce un allegato con nome vuoto.
        /// </summary>
        public FileAttachment Find(string AttachmentName)
        {
            // Compares by Name with ordinal equality; a miss gives an attachment whose name is
            // empty, never null.
            foreach (FileAttachment file in this)
            {
                if (file.Name == AttachmentName)
                    return file;
            }

            return new FileAttachment(String.Empty);
        }

        /// <summary>
        /// Cancella un allegato dalla collezione
        /// </summary>
        public new void Remove(FileAttachment item)
        {
            int i = 0;
            foreach (FileAttachment file in this)
            {
                if (file.Equals(item))
                {
                    RemoveAt(i);
                    break;
                }
                i++;
            }
            
        }

        /// <summary>
        /// Indica se un allegato è presente nella collezione
        /// </summary>
        public new bool Contains(FileAttachment item)
        {
            foreach (object file in this)
            {
                if (((FileAttachment)file).Equals(item))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Restituisce l'indice nella collezione di un determinato allegato
        /// </summary>
        public new int IndexOf(FileAttachment item)
        {
            int i = -1;
            int index = 0;
            foreach (FileAttachment file in this)
            {
                if (file.Equals(item))
                {
                    i = index;
                    break;
                }
                index++;
            }
            return i;
        }

    }
}
