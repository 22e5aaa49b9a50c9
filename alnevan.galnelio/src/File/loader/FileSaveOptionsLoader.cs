/*
 * Maps FileSaveOptions (two flags and a partition id) to and from XML with a loader that needs no
 * session.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;


namespace alnevan.galnelio.file.loader
{
    public class FileSaveOptionsLoader : LoaderBase<FileSaveOptions>
    {
        public FileSaveOptionsLoader() : base("FileSaveOption", "FileSaveOptions")
        {

        }

        protected override void createFromXml(XElement fileSaveOptionsXml, FileSaveOptions fileSaveOptions)
        {
            // Unlike the two reads below, this GetBool call passes false as a second argument.
            fileSaveOptions.IsTransformOperation = fileSaveOptionsXml.GetBool("IsTransformOperation", false);

            fileSaveOptions.SaveAsEntity = fileSaveOptionsXml.GetBool("SaveAsEntity");
            fileSaveOptions.SaveOnPartitionId = fileSaveOptionsXml.GetLong("SaveOnPartitionId");
        }

        protected override void createXml(FileSaveOptions fileSaveOptions, XElement fileSaveOptionsXml)
        {
            // All three values are written on every call, with no null or default checks.
            fileSaveOptionsXml.SetValue("IsTransformOperation", fileSaveOptions.IsTransformOperation);
            fileSaveOptionsXml.SetValue("SaveAsEntity", fileSaveOptions.SaveAsEntity);
            fileSaveOptionsXml.SetValue("SaveOnPartitionId", fileSaveOptions.SaveOnPartitionId);
        }
    }
}
