/*
 * A text and attribute string pair stored in Field.FieldValues; the default constructor leaves
 * both null, and the copy constructor copies both strings, so the copy holds nothing that can
 * change under the source.
 */
namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Field value for the Field class
    /// </summary>
    public class FieldValue
    {

        private string _text;
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        private string _attribute;
        public string Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        public FieldValue()
        {
        }

        public FieldValue(FieldValue value)
        {
            Text = value.Text;
            Attribute = value.Attribute;
        }
    }
}
