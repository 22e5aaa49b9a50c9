/*
 * Maps a PortableViewTemplatePart to and from an XML element. The base loader handles the common
 * resource fields first; then the key and part file are nested elements handled by their own
 * loaders, and the template type, part type and app name are plain values. createXml writes the
 * same names createFromXml reads, leaving out the key and file when they are null.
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
	/// Reads and writes one part of a portable view template: its key, the template type, the
	/// part type and the part file. The base loader handles the shared resource fields first.
	/// </summary>
	public class PortableViewTemplatePartLoader : AppResourceLoaderBase<PortableViewTemplatePart>
	{
        /// <summary>
        /// Static, so a single key loader serves every instance.
        /// </summary>
        private static EntityKeyLoader _entityKeyLoader = new EntityKeyLoader();

        public PortableViewTemplatePartLoader()
            : this(null)
        {
        }

        public PortableViewTemplatePartLoader(SessionInstance session)
            : base(PortableViewTemplatePartXml.PortableViewTemplatePart, PortableViewTemplatePartXml.PortableViewTemplateParts, session)
        {
        }

        protected override void createFromXml(XElement partXml, PortableViewTemplatePart part)
        {
            base.createFromXml(partXml, part);

            XElement keyXml = partXml.Element(PortableViewTemplatePartXml.Key);
            if (keyXml != null)
            {
                part.Key = _entityKeyLoader.CreateFromXml(keyXml);
            }

            // Both enums are parsed from their names, with Word and Table passed as fallbacks.
            part.TemplateType = EnumHelper<PortableViewTemplateType>.Parse(
                partXml.GetString(PortableViewTemplatePartXml.TemplateType), PortableViewTemplateType.Word);
            part.PartType = EnumHelper<TemplatePartType>.Parse(
                partXml.GetString(PortableViewTemplatePartXml.PartType), TemplatePartType.Table);

            XElement partDataXml = partXml.Element(PortableViewTemplatePartXml.PartData);
            // PartData is optional; without it part.PartData is not assigned.
            if (partDataXml != null)
            {
                part.PartData = new FileItemLoader(Session).CreateFromXml(partDataXml);
            }

            part.AppName = partXml.GetString(PortableViewTemplatePartXml.AppName);
        }

        protected override void createXml(PortableViewTemplatePart part, XElement partXml)
        {
            base.createXml(part, partXml);

            if (part.Key != null)
            {
                partXml.Add(_entityKeyLoader.CreateXml(part.Key, PortableViewTemplatePartXml.Key));
            }

            // Enum names are written so the parsing in createFromXml can read them back.
            partXml.SetValue(PortableViewTemplatePartXml.TemplateType, part.TemplateType.ToString());
            partXml.SetValue(PortableViewTemplatePartXml.PartType, part.PartType.ToString());

            if (part.PartData != null)
            {
                partXml.Add(new FileItemLoader(Session).CreateXml(part.PartData, PortableViewTemplatePartXml.PartData));
            }

            partXml.SetValue(PortableViewTemplatePartXml.AppName, part.AppName);
        }
    }
}
