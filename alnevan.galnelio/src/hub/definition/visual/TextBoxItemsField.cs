/*
 * Items-field variant created with the element name TextBox, adding no properties of its own.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class TextBoxItemsField : ItemsField<TextBoxItemsField>
    {
        private static class Names { public const string TextBox = "TextBox"; }

        public TextBoxItemsField() : base(Names.TextBox) { }
        public TextBoxItemsField(PropertyCollection properties) : base(properties) { }
    }
}
