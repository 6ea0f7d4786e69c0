/*
 * Pairs display text with a value of any type. ToString returns the text, so list controls that
 * show items through ToString display it.
 */
namespace Entity.Bean
{
    public class MyListItem<T>
    {
        private string _text = string.Empty;
        private T _value;

        public T Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public MyListItem(string text, T value)
        {
            _value = value;
            _text = text;
        }

        public override string ToString()
        {
            return _text;
        }
    }
}
