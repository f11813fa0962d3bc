/*
 * Extends List<T> with sorting by a property named at run time. Sort looks the name up among T's
 * property descriptors, ignoring case, and passes that descriptor and a direction to
 * PropertyComparer. The comparer reads the property value from each element by reflection and
 * compares the two values. The list remembers the last property and direction it sorted by, so
 * repeating the same request reverses the order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace SytaNor.Framework.EntitiesAndCollections.Collections
{
    public class SortableList<T> : List<T>
    {
        /// <summary>
        /// The last sort key and direction start as null and false, so a first call with ascending
        /// true always sorts ascending.
        /// </summary>
        private string _propertyName;
        private Boolean _ascending;

        public void Sort(string propertyName, Boolean ascending)
        {
            // Worked sequence: Sort("Name", true) sorts ascending; calling Sort("Name", true)
            // again flips to descending; a third identical call sees a stored false that differs
            // from true, takes the else branch and sorts ascending again.
            if (_propertyName == propertyName && _ascending == ascending)
            {
                _ascending = ! ascending;
            }
            else
            {
                _propertyName = propertyName;
                _ascending = ascending;
            }

            

            PropertyDescriptorCollection properties =
                TypeDescriptor.GetProperties(typeof(T));
            // The lookup ignores case, so 'name' finds a property declared as 'Name'; the comparer
            // then uses the descriptor's own spelling.
            PropertyDescriptor property = properties.Find(propertyName, true);

            PropertyComparer<T> comparer =
                  new PropertyComparer<T>(property, 
                        _ascending ? 
                        ListSortDirection.Ascending : 
                        ListSortDirection.Descending);

            // List<T>.Sort is not stable, so elements that compare equal may change their relative
            // order between sorts.
            base.Sort(comparer);



        }
    }

    public class PropertyComparer<T> : System.Collections.Generic.IComparer<T>
    {
        private PropertyDescriptor _property;
        private ListSortDirection _direction;

        public PropertyComparer(PropertyDescriptor property, 
		       ListSortDirection direction)
        {
            _property = property;
            _direction = direction;
        }

        public int Compare(T xWord, T yWord)
        {

            // Get property values
                object xValue = GetPropertyValue(xWord, _property.Name);
                // Values are read by reflection on each element's runtime type, using the exact
                // property name taken from the descriptor.
                object yValue = GetPropertyValue(yWord, _property.Name);
            if (_direction == ListSortDirection.Ascending)
            {
                return CompareAscending(xValue, yValue);
            }
            else
            {
                return CompareDescending(xValue, yValue);
            }
        }

        public bool Equals(T xWord, T yWord)
        {
            return xWord.Equals(yWord);
        }

        public int GetHashCode(T obj)
        {
            return obj.GetHashCode();
        }

        #region Private Functions

        /// <summary>
        /// The order of checks is IComparable first, then equality, then text comparison. A null
        /// xValue sorts before any non-null value.
        /// </summary>
        private int CompareAscending(object xValue, object yValue)
        {
            int result;

            if (xValue == null)
            {
                result = yValue == null ? 0 : -1;
            }
            else if (xValue is IComparable)
            {
                // For IComparable values, the result is whatever the CompareTo of x returns,
                // including how it treats a null or differently typed y.
                result = ((IComparable)xValue).CompareTo
                    (yValue);
            }
            else if (xValue.Equals(yValue))
            {
                result = 0;
            }
            else
            {
                // Values that are neither comparable nor equal are ordered by their ToString text,
                // so two objects of a type without its own ToString compare by type name and
                // therefore as 0.
                result = xValue.ToString().CompareTo
                    (yValue.ToString());
            }

            return result;
        }

        private int CompareDescending(object xValue, object
            yValue)
        {
            // Descending order only negates the ascending result, so a null x sorts after every
            // non-null value.
            return CompareAscending(xValue, yValue) * -1;
        }

        private object GetPropertyValue(T value, string property)
        {
            PropertyInfo propertyInfo = value.GetType().GetProperty(property);
            return propertyInfo.GetValue(value, null);
        }

        #endregion

    }
}
