/*
 * Pairs a display text with a stored value. Anything that renders items through ToString shows the
 * text, while Value carries the value.
 */
namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    public class ComboBoxItem
    {
        private string _text;
        private string _value;

        public ComboBoxItem(string Text, string Value)
        {
            _text = Text;
            _value = Value;
        }

        public string Value
        {
            get { return _value; }
        }
        public override string ToString()
        {
            return _text;
        }
	}
}
