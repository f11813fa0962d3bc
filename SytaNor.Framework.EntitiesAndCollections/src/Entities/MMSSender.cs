/*
 * Holds an MMS subject whose setter enforces a length cap.
 */
using System;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    [Serializable()]
    public class MMSSender
    {
        private string _subject = string.Empty;

        public string Subject
        {
            get 
            {
                return this._subject;
            }
            set 
            {
                // Null, empty or up to 24 characters are stored. A 25-character subject throws
                // ArgumentException and keeps the previous value.
                if (string.IsNullOrEmpty(value) || value.Length < 25)
                    this._subject = value;
                else
                    throw new ArgumentException("Subject lenght exceeded must be at least 25 caracters.");
            }
        }
    }
}
