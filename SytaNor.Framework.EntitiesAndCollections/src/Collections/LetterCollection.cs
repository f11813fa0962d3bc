/*
 * Holds letters in a BindingList, so each add raises ListChanged. Find compares LocalCode exactly
 * and case-sensitively and returns the first match. For an empty key or no match it gives a fresh
 * EmptyLetter, never null.
 */
using System;
using System.ComponentModel;

using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.EntitiesAndCollections.Collections
{
    public class LetterCollection : BindingList<Letter>
    {
        public void AddRange(LetterCollection items)
        {
            foreach (Letter letter in items)
            {
                Add(letter);
            }
        }

        public Letter Find(string localCode)
        {
            if (String.IsNullOrEmpty(localCode))
                return new EmptyLetter();

            foreach (Letter letter in this)
            {
                if (letter.LocalCode.Equals(localCode))
                    return letter;
            }

            return new EmptyLetter();
        }
    }
}
