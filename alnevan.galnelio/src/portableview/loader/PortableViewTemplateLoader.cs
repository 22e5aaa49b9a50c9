/*
 * Maps a PortableViewTemplate to and from an XML element. Each override first lets the base loader
 * handle the common resource fields, then treats the key and the template file as nested child
 * elements read and written by their own loaders, and the label, type, portable view names and app
 * name as plain values. createXml writes the same names createFromXml reads, leaving out the key
 * and file when they are null.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.portableview.loader
{
	/// <summary>
	/// Reads and writes a portable view template: its key, label, type, the template file and the
	/// portable view it belongs to. The base loader handles the shared resource fields first.
	/// </summary>
	public class PortableViewTemplateLoader : AppResourceLoaderBase<PortableViewTemplate>
	{
        /// <summary>
        /// Static, so one key loader is shared by every instance of this class.
        /// </summary>
        private static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();

        /// <summary>
        /// Without a session the base receives null, and so does each FileItemLoader created below.
        /// </summary>
        public PortableViewTemplateLoader()
            : this(null)
        {
        }

        public PortableViewTemplateLoader(SessionInstance session)
            : base(PortableViewTemplateXml.PortableViewTemplate, PortableViewTemplateXml.PortableViewTemplates, session)
        {
        }

        protected override void createFromXml(XElement templateXml, PortableViewTemplate template)
        {
            base.createFromXml(templateXml, template);

            // Key is optional; without the element template.Key is not assigned.
            XElement keyXml = templateXml.Element(PortableViewTemplateXml.Key);
            if (keyXml != null)
            {
                template.Key = _entityKeyLoader.CreateFromXml(keyXml);
            }

            template.Label = templateXml.GetString(PortableViewTemplateXml.Label);
            // The type is parsed from its name, with Word passed as the fallback.
            template.TemplateType = EnumHelper<PortableViewTemplateType>.Parse(
                templateXml.GetString(PortableViewTemplateXml.TemplateType), PortableViewTemplateType.Word);

            XElement templateDataXml = templateXml.Element(PortableViewTemplateXml.TemplateData);
            if (templateDataXml != null)
            {
                // A new file loader is made per call, carrying this loader's Session.
                template.TemplateData = new FileItemLoader(Session).CreateFromXml(templateDataXml);
            }

            template.PortableViewName = templateXml.GetString(PortableViewTemplateXml.PortableViewName);
            template.PortableViewLabel = templateXml.GetString(PortableViewTemplateXml.PortableViewLabel);
            template.AppName = templateXml.GetString(PortableViewTemplateXml.AppName);
        }

        protected override void createXml(PortableViewTemplate template, XElement templateXml)
        {
            base.createXml(template, templateXml);

            if (template.Key != null)
            {
                templateXml.Add(_entityKeyLoader.CreateXml(template.Key, PortableViewTemplateXml.Key));
            }

            templateXml.SetValue(PortableViewTemplateXml.Label, template.Label);
            // Written as the enum name, the same text the parse in createFromXml reads back.
            templateXml.SetValue(PortableViewTemplateXml.TemplateType, template.TemplateType.ToString());

            if (template.TemplateData != null)
            {
                templateXml.Add(new FileItemLoader(Session).CreateXml(template.TemplateData, PortableViewTemplateXml.TemplateData));
            }

            templateXml.SetValue(PortableViewTemplateXml.PortableViewName, template.PortableViewName);
            templateXml.SetValue(PortableViewTemplateXml.PortableViewLabel, template.PortableViewLabel);
            templateXml.SetValue(PortableViewTemplateXml.AppName, template.AppName);
        }
    }
}
