/*
 * Reads and writes a logo option as XML, with LogoOptionXml supplying the element names for both
 * directions. Each direction first lets the app-resource base class handle its part. It then
 * handles the optional entity key through a shared EntityKeyLoader, followed by the name, label,
 * attribute path and logo type.
 */
using System;
using alnevan.galnelio.appresource;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.entity;
using alnevan.galnelio.session;

namespace alnevan.galnelio.portableview.loader
{
	public class LogoOptionLoader : AppResourceLoaderBase<LogoOption>
	{
        /// <summary>
        /// Static, so one key loader serves every LogoOptionLoader instance.
        /// </summary>
        private static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();

        public LogoOptionLoader()
            : this(null)
        {
        }

        public LogoOptionLoader(SessionInstance session)
            : base(LogoOptionXml.LogoOption, LogoOptionXml.LogoOptions, session)
        {
        }

        protected override void  createFromXml(XElement logoOptionXml, LogoOption logoOption)
        {
            base.createFromXml(logoOptionXml, logoOption);

            // The key is optional: when there is no Key child element, logoOption.Key keeps
            // whatever value it already had.
            XElement keyXml = logoOptionXml.Element(LogoOptionXml.Key);

            if (keyXml != null)
            {
                logoOption.Key = _entityKeyLoader.CreateFromXml(keyXml);
            }

            logoOption.Name = logoOptionXml.GetString(LogoOptionXml.Name);
            logoOption.Label = logoOptionXml.GetString(LogoOptionXml.Label);
            logoOption.AttributePath = logoOptionXml.GetString(LogoOptionXml.AttributePath);
            // Type is stored as the enum member's name, so this parse must accept what createXml
            // writes with ToString.
            logoOption.Type = EnumHelper<PortableViewLogoType>.Parse(logoOptionXml.GetString(LogoOptionXml.Type));
        }


        protected override void createXml(LogoOption logoOption, XElement logoOptionXml)
        {
            base.createXml(logoOption, logoOptionXml);

            // A null key writes no Key element, and the read side handles that by skipping the
            // assignment.
            if (logoOption.Key != null)
            {
                logoOptionXml.Add(_entityKeyLoader.CreateXml(logoOption.Key, LogoOptionXml.Key));
            }

            logoOptionXml.SetValue(LogoOptionXml.AttributePath, logoOption.AttributePath);
            logoOptionXml.SetValue(LogoOptionXml.Name, logoOption.Name);
            logoOptionXml.SetValue(LogoOptionXml.Label, logoOption.Label);
            logoOptionXml.SetValue(LogoOptionXml.Type, logoOption.Type.ToString());
        }
    }

    /// <summary>
    /// Element names shared by the reader and the writer, so renaming one changes the XML format in
    /// both directions.
    /// </summary>
    public class LogoOptionXml
    {
        public const string LogoOptions = "LogoOptions";
        public const string LogoOption = "LogoOption";
        public const string Key = "Key";
        public const string Name = "Name";
        public const string Label = "Label";
        public const string Type = "Type";
        public const string AttributePath = "AttributePath";

        public LogoOptionXml()
        {
        }
    }
}
