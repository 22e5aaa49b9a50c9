using System;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Xml/Model transformation - XAML, as defined by the <see cref="ImageFile"/> class.
    /// </summary>
    public class ImageFileLoader : LoaderBase<ImageFile>
    {
        public ImageFileLoader() : base("Image", "Images") { }

        /// <summary>
        /// Create a Image model from a parent xml node and element name
        /// </summary>
        /// <param name="parentXml">Parent xml node</param>
        /// <param name="elementName">Element name</param>
        /// <returns>Image model</returns>
        public ImageFile CreateFromParentXml(XElement parentXml, string elementName)
        {
            // An image can be given as plain text under elementName, which then becomes only the
            // Name, or as a full Image element; the text form is checked first.
            if (!String.IsNullOrEmpty(parentXml.GetString(elementName)))
            {
                return new ImageFile
                {
                    Name = parentXml.GetString(elementName)
                };
            }
            else if (parentXml.Element(elementName) != null)
            {
                return CreateFromXml(parentXml.Element(elementName));
            }

            // When neither form is present, the result is an empty ImageFile, never null.
            return new ImageFile();
        }

        protected override void createFromXml(XElement imageXml, ImageFile Image)
        {
            Image.AppName = imageXml.GetString("AppName");
            Image.Name = imageXml.GetString("Name");
            Image.Data = imageXml.GetString("Data");
            // The Type string goes through EnumHelper, and createXml writes it with the matching
            // EnumHelper.ToString, so both sides must use the same helper.
            Image.ImageType = EnumHelper<ImageFileType>.Parse(imageXml.GetString("Type"));
        }

        protected override void createXml(ImageFile Image, XElement imageXml)
        {
            imageXml.SetValue("Type", EnumHelper<ImageFileType>.ToString(Image.ImageType));
            imageXml.SetValue("AppName", Image.AppName);
            imageXml.SetValue("Name", Image.Name);
            imageXml.SetValue("Data", Image.Data);
        }
    }
}
