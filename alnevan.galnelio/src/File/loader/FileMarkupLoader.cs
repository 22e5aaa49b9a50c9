/*
 * Converts a FileMarkup (a file GUID, a version number, an entity key and a data string) to and
 * from XML. The key goes through a static EntityKeyLoader shared by every instance. This loader
 * takes no session, so GetMarkupResultLoader can create it in its static constructor.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;


namespace alnevan.galnelio.file.loader
{
    public class FileMarkupLoader : LoaderBase<FileMarkup>
    {
        private static alnevan.galnelio.entity.loader.EntityKeyLoader _entityKeyLoader;
        private static alnevan.galnelio.entity.loader.EntityLoader _entityLoader;

        static FileMarkupLoader()
        {
            _entityKeyLoader = new alnevan.galnelio.entity.loader.EntityKeyLoader();
            _entityLoader = new alnevan.galnelio.entity.loader.EntityLoader(null);
        }

        public FileMarkupLoader() : base("Markup", "Markups")
        {

        }

        protected override void createFromXml(XElement fileMarkupXml, FileMarkup fileMarkup)
        {
            fileMarkup.FileGuid = fileMarkupXml.GetGuid("FileGuid");
            fileMarkup.FileVersionId = fileMarkupXml.GetLong("FileVersionId");
            // The key is optional on read: without a Key element, Key keeps its earlier value.
            XElement key = fileMarkupXml.Element("Key");
            if (key != null)
            {
                fileMarkup.Key = _entityKeyLoader.CreateFromXml(key);
            }

            fileMarkup.Data = fileMarkupXml.GetString("Data");
        }

        protected override void createXml(FileMarkup fileMarkup, XElement fileMarkupXml)
        {
            fileMarkupXml.SetValue("FileGuid", fileMarkup.FileGuid);
            fileMarkupXml.SetValue("FileVersionId", fileMarkup.FileVersionId);
            fileMarkupXml.SetValue("Data", fileMarkup.Data);
            // The key is written last. createFromXml finds elements by name, so their position
            // inside the markup element has no effect on reading.
            fileMarkupXml.Add(_entityKeyLoader.CreateXml(fileMarkup.Key));
        }
    }
}
