/*
 * Describes a text display field with an optional width in characters, a lookup list name, and a
 * font held as a child property collection. The font wrapper is cached, rebuilt from stored
 * properties on load, and created empty on first read.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;


namespace alnevan.galnelio.hub.definition.visual
{
    public class TextBlock : Field<TextBlock>
    {
        private static class Names { public const string TextBlock = "TextBlock", WidthInCharacters = "WidthInCharacters", Font = "Font", LookupListName = "LookupListName"; }
        public override string Type { get { return Names.TextBlock; } }

        /// <summary>
        /// No default is applied, so an unset width reads as null.
        /// </summary>
        public int? WidthInCharacters() { return Properties.IntOrDefault(Names.WidthInCharacters); }
        public TextBlock WidthInCharacters(int widthInCharacters) { Properties.Int(Names.WidthInCharacters, widthInCharacters); return this; }

        public string LookupListName() { return Properties.String(Names.LookupListName); }
        public TextBlock LookupListName(string lookupListName) { Properties.String(Names.LookupListName, lookupListName); return this; }

        private Font _font;

        /// <summary>
        /// Reading the font creates a Font node in the properties when none exists, so a getter
        /// call changes the stored data.
        /// </summary>
        public Font Font() 
        {
            if (_font == null)
            {
                _font = new Font(Properties.New(Names.Font));
            }

            return _font;
        }

        public TextBlock Font(Font font)
        {
            _font = font;
            Properties.Properties(Names.Font, _font?.Properties);
            return this;
        }

        public TextBlock() : base(Names.TextBlock) { }

        public TextBlock(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// After the base handling, only attributes of the Lookup data type copy their lookup list
        /// name. The attribute must not be null, because its DataType is read.
        /// </summary>
        public override void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute)
        {
            base.Datatize(entityDef, entityDefAttribute);

            if(entityDefAttribute.DataType == EntityAttributeDataType.Lookup)
            {
                LookupListName(entityDefAttribute.LookupListName);
            }
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var font = Properties.Properties(Names.Font);
            if (font != null)
            {
                _font = new Font(font);
            }
        }
    }
}
