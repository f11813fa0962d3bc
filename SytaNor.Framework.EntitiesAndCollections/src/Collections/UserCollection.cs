/*
 * Keeps users in a CollectionBase's inner ArrayList behind typed wrappers. It adds lookup by
 * username or user code filtered by type, multi-word text search across contact fields, and
 * filtering by active state. Find returns a new Nobody rather than null when nothing matches.
 * Search and Select build new collections holding the same User objects, except that an empty
 * search returns this collection itself.
 */
using System;
using System.Collections.Generic;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using System.Collections;

namespace SytaNor.Framework.EntitiesAndCollections.Collections
{
    public class UserCollection : CollectionBase
    {
        public User this[int index]
        {
            get
            {
                return (User)InnerList[index];
            }
            set
            {
                InnerList[index] = value;
            }
        }
        public void Add(User item)
        {
            // Writing to InnerList rather than List skips CollectionBase's OnValidate and OnInsert
            // hooks, so overrides of them in a subclass are not called.
            InnerList.Add(item);
        }
        public void Insert(int index, User item)
        {
            InnerList.Insert(index, item);
        }
        public void Remove(User item)
        {
            InnerList.Remove(item);
        }
        public void RemoveAt(int index)
        {
            InnerList.RemoveAt(index);
        }
        public bool Contains(User item)
        {
            return InnerList.Contains(item);
        }
        public int IndexOf(User item)
        {
            return InnerList.IndexOf(item);
        }
        public void CopyTo(User[] users, int index)
        {
            InnerList.CopyTo(users, index);
        }

        public void AddRange(UserCollection users)
        {
            // ArrayList.AddRange copies the other collection's User references, not the users, so
            // both collections then share the same objects.
            InnerList.AddRange(users);
        }

        public User Find(string usernameOrUserCode, UserType type)
        {
            // Null or empty input returns a fresh Nobody without scanning the list.
            if (usernameOrUserCode == null || usernameOrUserCode == string.Empty)
                return new Nobody();
            
            foreach (User user in InnerList)
            {
                // Either name or code must equal the key exactly and case-sensitively, and Type
                // must match as well. For key "ab" and type Sender, a Recipient whose username is
                // "ab" is skipped and the scan goes on to later users.
                if (user.Username.Equals(usernameOrUserCode) || user.UserCode.Equals(usernameOrUserCode))
                {
                    if (user.Type.Equals(type))
                        return user;
                }                    
            }

            return new Nobody();
        }

        /// <summary>
        /// Riceca una stringa nella rubrica.
        /// Restituisce l'intera rubrica se la stringa di ricerca è vuota.
        /// </summary>
        /// <param name="searchString">Stringa competa o parziale o più stringhe spaziate da ricercare</param>
        /// <returns>Collezione trovata</returns>
        public UserCollection Search(string searchString)
        {
            // This returns the same instance, not a copy, so adding to or removing from the result
            // changes this collection.
            if (String.IsNullOrEmpty(searchString))
                return this;

            UserCollection searchResult = new UserCollection();
            // Splitting on single spaces keeps empty words for doubled spaces; those empty words
            // are skipped below, because IndexOf of an empty string is 0.
            string[] words = searchString.Split(' ');
            bool isKeyMatched;
            string wordToSearch;
            foreach (User user in InnerList)
            {
                // Reset for each user; it turns false on the first word that no field contains.
                isKeyMatched = true;

                // Every non-empty word must occur in some field: for "rome smith" a user is kept
                // only when both "rome" and "smith" occur.
                foreach (string word in words)
                {
                    // Both the word and every field are lowercased with ToLower, so matching is
                    // case-insensitive under the current culture: "Smi" finds "SMITH" as "smi"
                    // inside "smith".
                    wordToSearch = word.Trim().ToLower();
                    if (wordToSearch.Length == 0)
                        continue;

                    if (user.UserCode.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.Address.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.City.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.CompanyName.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.Country.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.EmailHome.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.EmailWork.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.Fax.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.FirstName.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.LastName.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.PhoneHome.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.PhoneMobile.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.PhoneWork.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.State.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.Username.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.VatOrTaxIdentificationNumber.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.WebSite.ToLower().IndexOf(wordToSearch) > -1 ||
                        user.Zip.ToLower().IndexOf(wordToSearch) > -1)
                        
                        continue;
                    else
                    {
                        isKeyMatched = false;
                        break;
                    }
                }

                // With only empty words, as for a search of two spaces, every user passes and the
                // result is a new collection holding all of them.
                if (isKeyMatched)
                    searchResult.Add(user);
            }

            return searchResult;
        }

        public UserCollection Select(bool active)
        {
            UserCollection users = new UserCollection();
            foreach (User user in InnerList)
            {
                // Keeps users whose Active flag equals the argument, in their original order, in a
                // new collection.
                if (user.Active.Equals(active))
                    users.Add(user);
            }

            return users;
        }
    }
}
