/*
 * Describes a file to attach, split into the full path, the directory with a trailing backslash,
 * and the file name. The constructor replaces an over-long name with a GUID plus the original
 * extension, but keeps the full path unchanged. Both Equals overloads compare all three strings,
 * and IsValid reports an Attachment_EmptyAttachment error when any of them is empty. The
 * properties are read-only, so an instance is fixed once it is constructed.
 */
using System;
using SytaNor.Framework.EntitiesAndCollections.Collections;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
	/// <summary>
	/// Summary description for FileAttachment.
	/// </summary>
	public class FileAttachment : IEntity
	{

		#region Public Properties
		public string Name
		{
			get { return _name; }
		}

		public string Path
		{
			get { return _path; }
		}

		public string CompletePath
		{
			get { return _completePath; }
		}
		#endregion

        #region Private Vars
        private string _name = string.Empty;
        private string _path = string.Empty;
        private string _completePath = string.Empty;
        /// <summary>
        /// File names longer than this many characters, measured without the directory, are
        /// replaced.
        /// </summary>
        private const int MAX_FILE_LENGTH = 246;
        #endregion

        #region Constructor

        /// <summary>
        /// Contructor create a instance of the file
        /// If the filename is too long the filename will be changed
        /// </summary>
        /// <param name="FilePath"></param>
        public FileAttachment(string FilePath)
        {
            // Null or empty input leaves all three parts empty, which IsValid then rejects.
            if (string.IsNullOrEmpty(FilePath))
            {
                _completePath = string.Empty;
                _name = string.Empty;
                _path = string.Empty;
            }
            else
            {
                if (System.IO.Path.GetFileName(FilePath).Length > MAX_FILE_LENGTH)
                {
                    // cghecker lunghezza filename
                    string ext = System.IO.Path.GetExtension(System.IO.Path.GetFileName(FilePath));
                    // For example, a 300-character "report.pdf" name in C:\tmp is stored as
                    // <guid>.pdf. Only the stored name changes; CompletePath and the file on disk
                    // keep the original name.
                    string fileName = Guid.NewGuid() + ext;
                    // A backslash is always appended to the directory. For a bare name such as
                    // 'a.txt', GetDirectoryName returns an empty string, so Path becomes just the
                    // backslash.
                    _path = System.IO.Path.GetDirectoryName(FilePath) + "\\";
                    // Each construction draws a new GUID, so two attachments built from the same
                    // long path get different names and are not equal.
                    _name = fileName;
                    _completePath = FilePath;
                }
                else
                {
                    _completePath = FilePath;
                    // A path that ends with a directory separator gives an empty file name here,
                    // so IsValid fails for it.
                    _name = System.IO.Path.GetFileName(FilePath);
                    _path = System.IO.Path.GetDirectoryName(FilePath) + "\\";
                }
            }



        }
        #endregion

        #region IEntity Members


        public bool Equals(FileAttachment fileAttachment)
        {
            if (fileAttachment == null)
                return false;

            // The comparisons are ordinal and case-sensitive, so paths that differ only in letter
            // case are unequal.
            if ((this.CompletePath.Equals(fileAttachment.CompletePath))
                && this.Name.Equals(fileAttachment.Name)
                && this.Path.Equals(fileAttachment.Path))
            {
                // Is exactly the object
                return true;
            }
            return false;
        }
        public bool Equals(IEntity entity)
        {
            if (entity == null)
                return false;

            bool equal = false;

            try
            {
                // An IEntity that is not a FileAttachment makes the cast throw
                // InvalidCastException, which is caught below and turned into false.
                if ((this.CompletePath.Equals(((FileAttachment)entity).CompletePath))
                    && this.Name.Equals(((FileAttachment)entity).Name)
                    && this.Path.Equals(((FileAttachment)entity).Path))
                {
                    // Is exactly the object
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (InvalidCastException)
            {
                equal = false;
            }

            return equal;
        }

        #endregion        

        public virtual Validation IsValid()
        {
            Validation validation = new Validation(true);
            Error err = new Error(GetType());

            // Any empty part fails validation and adds one Attachment_EmptyAttachment error tagged
            // with the runtime type.
            if (string.IsNullOrEmpty(_completePath) || string.IsNullOrEmpty(_name) || string.IsNullOrEmpty(_path))
            {
                validation.Validated = false;
                err.ErrorType = ErrorTypes.Attachment_EmptyAttachment;
                validation.ErrorCollection.Add(err);
            }
            return validation;
        }
    }
}
