/*
 * Holds a display text and a separate value, and returns the text from ToString so that list
 * controls showing the object display the text, not the value.
 */
namespace pos.Cube.Dao
{
    public class Item
    {
        private string _Text;
        private string _Value;

        public Item(string sText, string sValue)
        {
            _Text = sText;
            _Value = sValue;
        }
        public string Text
        {
            get { return _Text; }
        }
        public string Value
        {
            get { return _Value; }
        }
        public override string ToString()
        {
            return Text;
        }
    }
}
