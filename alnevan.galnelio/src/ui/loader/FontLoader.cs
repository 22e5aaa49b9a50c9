using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Xml/Model transformation - XAML, as defined by the <see cref="Font"/> class.
    /// </summary>
    public class FontLoader
    {
        /// <summary>
        /// Create a Font object <see cref="Font"/> from its Xml node representation (<see cref="Font"/>).
        /// </summary>
        /// <param name="fontXml">Font Xml node</param>
        /// <returns>Font model</returns>
        public Font CreateFromXml(XElement fontXml)
        {
            // Every property is read from a child or attribute of the node; GetBool, GetString and
            // GetDouble supply whatever default they use when a value is absent.
            return new Font
            {
                IsBold = fontXml.GetBool("IsBold"),
                IsItalic = fontXml.GetBool("IsItalic"),
                Name = fontXml.GetString("Name"),
                Size = fontXml.GetDouble("Size")
            };
        }

        /// <summary>
        /// Create a Font Xml node (<see cref="Font"/>) from its model representation (<see cref="Font"/>).
        /// </summary>
        /// <param name="font">Font model</param>
        /// <returns>Font Xml element</returns>
        public XElement CreateXml(Font font)
        {
            // The element name is fixed as "Font", so callers that need the node under another
            // name must rename it after this returns.
            var fontXml = new XElement("Font");

            fontXml.SetValue("IsBold", font.IsBold);
            fontXml.SetValue("IsItalic", font.IsItalic);
            fontXml.SetValue("Name", font.Name);
            fontXml.SetValue("Size", font.Size);

            return fontXml;
        }
    }
}
