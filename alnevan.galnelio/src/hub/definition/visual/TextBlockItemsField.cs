/*
 * Items-field variant created with the element name TextBlock, adding no properties of its own.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    public class TextBlockItemsField : ItemsField<TextBlockItemsField>
    {
        private static class Names { public const string TextBlock = "TextBlock"; }

        public TextBlockItemsField() : base(Names.TextBlock) { }
        public TextBlockItemsField(PropertyCollection properties) : base(properties) { }
    }
}
