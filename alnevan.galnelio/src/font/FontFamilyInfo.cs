/*
 * Property-backed font descriptions: FontFamilyInfo holds a family name and a localized font name,
 * FontSizeInfo holds a size, and each has a collection type. Values live in the inherited
 * Properties under the constant keys in each class's private Names. Each value has a getter
 * overload and a setter overload that returns the object for chaining. Each collection passes its
 * base a factory that wraps every stored PropertyCollection in the matching info type.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.font {
    public class FontFamilyInfo : Propertied {

        /// <summary>
        /// A new instance is created under the name FontFamilyInfo, while the second constructor
        /// wraps an existing property collection instead.
        /// </summary>
        public FontFamilyInfo() : base(Names.FontFamilyInfo) {}

        public FontFamilyInfo(PropertyCollection properties) : base(properties) {}

        public string FontFamilyName() {
            return Properties.String(Names.FontFamilyName);
        }

        /// <summary>
        /// Stores the name and returns this, so calls chain: new
        /// FontFamilyInfo().FontFamilyName("Arial").FontNameLocalized("Arial").
        /// </summary>
        public FontFamilyInfo FontFamilyName(string fontFamilyName) {
            Properties.String(Names.FontFamilyName, fontFamilyName);
            return this;
        }

        public string FontNameLocalized() {
            return Properties.String(Names.FontNameLocalized);
        }

        public FontFamilyInfo FontNameLocalized(string fontNameLocalized) {
            Properties.String(Names.FontNameLocalized, fontNameLocalized);
            return this;
        }

        /// <summary>
        /// Key strings used inside the property collection; values already stored under a key would
        /// no longer be found if that key's string changed.
        /// </summary>
        private static class Names {
            public const string FontFamilyInfo = "FontFamilyInfo";
            public const string FontFamilyName = "FontFamilyName";
            public const string FontNameLocalized = "FontNameLocalized";
        }
    }
    public class FontSizeInfoCollection : PropertiedCollection<FontSizeInfo>{

        public FontSizeInfoCollection(string name) : base( name, createDefaultFontSizeInfo) {}

        public FontSizeInfoCollection(PropertyCollection properties) : base( properties, createDefaultFontSizeInfo) {}

        /// <summary>
        /// Factory handed to the base so that each stored entry comes back as a FontSizeInfo.
        /// </summary>
        private static FontSizeInfo createDefaultFontSizeInfo( PropertyCollection properties) {
            return new FontSizeInfo( properties);
        }
    }

    public class FontFamilyInfoCollection : PropertiedCollection<FontFamilyInfo> {

        public FontFamilyInfoCollection(string name) : base( name, createDefaultFontFamilyInfo) {}

        public FontFamilyInfoCollection(PropertyCollection properties) : base( properties, createDefaultFontFamilyInfo) {}

        private static FontFamilyInfo createDefaultFontFamilyInfo( PropertyCollection properties) {
            return new FontFamilyInfo( properties);
        }
    }

    public class FontSizeInfo : Propertied{

        public FontSizeInfo() : base( Names.FontSizeInfo) {}

        public FontSizeInfo(PropertyCollection properties) : base( properties) {}

        public string FontSize() {
            return Properties.String(Names.FontSize);
        }

        /// <summary>
        /// The size is kept as a string, not as a number.
        /// </summary>
        public FontSizeInfo FontSize(string fontSize) {
            Properties.String(Names.FontSize, fontSize);
            return this;
        }

        private static class Names {
            public const string FontSizeInfo = "FontSizeInfo";
            public const string FontSize = "FontSize";
        }
    }
}
