using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// <para>Xml/Model transformation - XAML, as defined by the <see cref="ImageControlSettings"/> class.  This class is where
    /// XML tags and element names are defined for the image control settings that may appear within control settings xml.</para>
    /// Xml Example:
    ///  &lt;ImageSettings&gt;
    ///     &lt;ShowBorder&gt;false&lt;/ShowBorder&gt;
    /// &lt;/ImageSettings&gt;
    /// </summary>
    public class ImageControlSettingsLoader : LoaderBase<ImageControlSettings>
    {
        public ImageControlSettingsLoader() : base(ImageControlSettingsXml.ImageSettings, ImageControlSettingsXml.ImageSettings) { }

        protected override void createFromXml(XElement imageControlSettingsXml, ImageControlSettings imageControlSettings)
        {
            imageControlSettings.ShowBorder = imageControlSettingsXml.GetBool(ImageControlSettingsXml.ShowBorder);
        }

        protected override void createXml(ImageControlSettings imageControlSettings, XElement imageControlSettingsXml)
        {
            imageControlSettingsXml.SetValue(ImageControlSettingsXml.ShowBorder, imageControlSettings.ShowBorder);
        }
    }

    /// <summary>
    /// Defines XML tags and element names used by this class.
    /// </summary>
    public class ImageControlSettingsXml
    {
        public const string ImageSettings = "ImageSettings";
        public const string ShowBorder = "ShowBorder";
    }
}
