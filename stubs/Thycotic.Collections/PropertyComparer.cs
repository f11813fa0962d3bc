// Stand-in for the Thycotic.Collections library (outside code, not served): a comparer that orders
// objects by one or more of their properties, read by name through reflection.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Thycotic.Collections
{
    public enum CompareOrder
    {
        Ascending,
        Descending
    }

    public class PropertyComparer : IComparer
    {
        private readonly List<KeyValuePair<string, CompareOrder>> _properties = new List<KeyValuePair<string, CompareOrder>>();

        public void AddPropertyName(string propertyName, CompareOrder order)
        {
            _properties.Add(new KeyValuePair<string, CompareOrder>(propertyName, order));
        }

        public void AddPropertyName(string propertyName)
        {
            AddPropertyName(propertyName, CompareOrder.Ascending);
        }

        public int Compare(object x, object y)
        {
            if (x == null || y == null)
                return x == null ? (y == null ? 0 : -1) : 1;
            foreach (KeyValuePair<string, CompareOrder> p in _properties)
            {
                int result = Comparer.Default.Compare(Value(x, p.Key), Value(y, p.Key));
                if (result != 0)
                    return p.Value == CompareOrder.Descending ? -result : result;
            }
            return 0;
        }

        private static object Value(object o, string name)
        {
            System.Reflection.PropertyInfo property = o.GetType().GetProperty(name);
            if (property == null)
                throw new ArgumentException("No property " + name + " on " + o.GetType().FullName);
            return property.GetValue(o, null);
        }
    }
}
