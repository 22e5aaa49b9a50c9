/*
 * Converts a portable view entity attribute token to and from XML. A token carries the app and
 * view it belongs to, an attribute path, relative and absolute token strings and a description. It
 * also holds its data type, both as an EntityAttributeDataType enum and as a separate string, plus
 * the entity definition name and label and an integer level. Each field maps to one element named
 * in PortableViewEntityAttributeTokenXml, and there is no key.
 */
using System.Text;
using alnevan.galnelio.loader;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity;
using alnevan.galnelio.session;

namespace alnevan.galnelio.portableview.loader
{
    public class PortableViewEntityAttributeTokenLoader : LoaderBase<PortableViewEntityAttributeToken>
    {
        public PortableViewEntityAttributeTokenLoader()
            : this(null)
        {
        }

        public PortableViewEntityAttributeTokenLoader(SessionInstance session)
            : base(PortableViewEntityAttributeTokenXml.PortableViewEntityAttributeToken, PortableViewEntityAttributeTokenXml.PortableViewEntityAttributeTokens, session)
        {
        }

        /// <summary>
        /// Lets a caller reuse the same field mapping under other singular and plural element
        /// names. The other two constructors fix those names to the
        /// PortableViewEntityAttributeTokenXml constants.
        /// </summary>
        public PortableViewEntityAttributeTokenLoader(string singularXmlName, string pluralXmlName, SessionInstance session)
            : base(singularXmlName, pluralXmlName, session)
        {
        }

        protected override void createFromXml(XElement tokenXml, PortableViewEntityAttributeToken token)
        {
            token.AppName = tokenXml.GetString(PortableViewEntityAttributeTokenXml.AppName);
            token.PortableViewName = tokenXml.GetString(PortableViewEntityAttributeTokenXml.PortableViewName);
            token.Path = tokenXml.GetString(PortableViewEntityAttributeTokenXml.Path);
            token.RelativeAttributeToken = tokenXml.GetString(PortableViewEntityAttributeTokenXml.RelativeAttributeToken);
            token.AbsoluteAttributeToken = tokenXml.GetString(PortableViewEntityAttributeTokenXml.AbsoluteAttributeToken);
            token.Description = tokenXml.GetString(PortableViewEntityAttributeTokenXml.Description);
            // DataType round-trips through its enum name: createXml writes DataType.ToString(),
            // and this parse must accept that text. DataTypeString is read on its own and is not
            // derived from DataType here, so the two can disagree.
            token.DataType = EnumHelper<EntityAttributeDataType>.Parse(tokenXml.GetString(PortableViewEntityAttributeTokenXml.DataType));
            token.DataTypeString = tokenXml.GetString(PortableViewEntityAttributeTokenXml.DataTypeString);
            token.EntityDefName = tokenXml.GetString(PortableViewEntityAttributeTokenXml.EntityDefName);
            token.EntityDefLabel = tokenXml.GetString(PortableViewEntityAttributeTokenXml.EntityDefLabel);
            // Level is written as an int by createXml, so it is read back with GetInt.
            token.Level = tokenXml.GetInt(PortableViewEntityAttributeTokenXml.Level);
        }


        protected override void createXml(PortableViewEntityAttributeToken token, XElement tokenXml)
        {
            tokenXml.SetValue(PortableViewEntityAttributeTokenXml.AppName, token.AppName);
            tokenXml.SetValue(PortableViewEntityAttributeTokenXml.PortableViewName, token.PortableViewName);
            tokenXml.SetValue(PortableViewEntityAttributeTokenXml.Path, token.Path);
            tokenXml.SetValue(PortableViewEntityAttributeTokenXml.RelativeAttributeToken, token.RelativeAttributeToken);
            tokenXml.SetValue(PortableViewEntityAttributeTokenXml.AbsoluteAttributeToken, token.AbsoluteAttributeToken);
            tokenXml.SetValue(PortableViewEntityAttributeTokenXml.Description, token.Description);
            // The enum is written as its member name, not its numeric value, so renaming an
            // EntityAttributeDataType member changes what stored tokens must contain to parse.
            tokenXml.SetValue(PortableViewEntityAttributeTokenXml.DataType, token.DataType.ToString());
            tokenXml.SetValue(PortableViewEntityAttributeTokenXml.DataTypeString, token.DataTypeString);
            tokenXml.SetValue(PortableViewEntityAttributeTokenXml.EntityDefName, token.EntityDefName);
            tokenXml.SetValue(PortableViewEntityAttributeTokenXml.EntityDefLabel, token.EntityDefLabel);
            tokenXml.SetValue(PortableViewEntityAttributeTokenXml.Level, token.Level);
        }
    }
}
