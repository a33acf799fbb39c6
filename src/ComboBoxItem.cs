/*
 * Pairs any value with display text; ToString returns that text, so a control that shows items
 * through ToString displays it.
 */
namespace Ikaru
{
    public class ComboBoxItem
    {
        private string text;
        private object value;

        public object Value { get { return value; } }

        public string Text { get { return text; } }

        public ComboBoxItem(object value, string text)
        {
            this.value = value;
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
