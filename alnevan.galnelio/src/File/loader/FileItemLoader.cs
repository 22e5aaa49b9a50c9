/*
 * Converts a FileItem to and from an XML element, using one named child value per property plus
 * nested elements for markups, a markup file, save options, a source entity key and an entity.
 * Reading also derives MarkupEnabled from the file name's extension against a fixed list and
 * decodes base64 file content. It reads the markup file recursively with a fresh FileItemLoader.
 * The optional session goes to EntityLoader for the nested entity on both read and write; the
 * nested markup-file loader is built without one.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file.loader
{
    public class FileItemLoader : LoaderBase<FileItem>
    {
        /// <summary>
        /// Matched against the text after the last dot of FileName, lowercased; the separate
        /// Extension value is not consulted. The entries are already lowercase, though each is
        /// lowercased again when compared.
        /// </summary>
        readonly string[] _supportedMarkupFileTypes = { "doc", "docm", "xls", "ppt", "pdf", "000", "906", "907", "bmp", "cal", "ccz", "cg4", "cgm", "cit", "cmi", "mi", "dcx", "dft", "dg", "dgn",
            "dgn7", "dif", "dwf", "dwg", "dx", "dxf", "edc", "edm", "ftk", "g3", "g4", "gp4", "igs", "iso", "jpg", "jpeg", "mil", "mot", "mvs", "pcx", "plt", "prt", "ps", "rlc", "rle", "rnl", "slddrw", "tif", "tiff", 
            "dsn", "txt", "png" , "hgl", "apx", "gif", "cc", "psd", "isf", "stl", "vrl", "sldprt", "3ds", "docx", "pptx", "pptm", "xlsx", "xlsm", "mpp", "vsd" };

        public FileItemLoader()
            : base("File", "Files")
        {
        }

        /// <summary>
        /// Session is only passed on to EntityLoader when an Entity element is read or written.
        /// </summary>
        public FileItemLoader(SessionInstance sessionInstance)
            : this()
        {
            Session = sessionInstance;
        }

        protected override void createFromXml(XElement fileItemXml, FileItem fileItem)
        {
            fileItem.FileName = fileItemXml.GetString("FileName");
            fileItem.BatchId = fileItemXml.GetString("BatchId");
            fileItem.CopyFileDataFromVersionId = fileItemXml.GetLong("CopyFileDataFromVersionId");
            fileItem.Extension = fileItemXml.GetString("Extension");
            fileItem.Guid = fileItemXml.GetGuid("Guid");
            // Stored under the key CreatedDate, and HasMarkups below feeds HasMarkup; the writer
            // uses the same keys, so both sides must change together.
            fileItem.CreatedDateTime = fileItemXml.GetDateTime("CreatedDate");
            fileItem.CreatedByDisplayName = fileItemXml.GetString("CreatedByDisplayName");
            fileItem.CreatedDomainUserId = fileItemXml.GetLong("CreatedDomainUserId");
            fileItem.CreatedByPersonId = fileItemXml.GetGuid("CreatedByPersonId");
            fileItem.Id = fileItemXml.GetLong("Id");
            fileItem.StoragePath = fileItemXml.GetString("StoragePath");
            fileItem.Version = fileItemXml.GetInt("Version");
            fileItem.VersionId = fileItemXml.GetLong("VersionId");
            fileItem.FileId = fileItemXml.GetLong("FileId");
            fileItem.HasMarkup = fileItemXml.GetBool("HasMarkups");
            fileItem.IsDocument = fileItemXml.GetBool("IsDocument");
            fileItem.ViewName = fileItemXml.GetString("ViewName");
            fileItem.ReportName = fileItemXml.GetString("ReportName");
            fileItem.BoxETag = fileItemXml.GetString("BoxETag");
            fileItem.PlanGridETag = fileItemXml.GetString("PlanGridETag");
            fileItem.FieldWireETag = fileItemXml.GetString("FieldWireETag");
            // Each enum gets its own fallback default here: ResourceContext falls back to Domain,
            // PreviewStatus to Unavailable and SecurityScanStatus to Pending.
            fileItem.ResourceContext = EnumHelper<ResourceContext>.Parse(fileItemXml.GetString("ResourceContext"), ResourceContext.Domain);
            fileItem.PreviewStatus = fileItemXml.GetEnum<PreviewStatus>("PreviewStatus", PreviewStatus.Unavailable);
            fileItem.PageCount = fileItemXml.GetLong("PageCount");
            fileItem.SecurityScanStatus = fileItemXml.GetEnum<SecurityScanStatus>("SecurityScanStatus", SecurityScanStatus.Pending);
            fileItem.LastSecurityScanDate = fileItemXml.GetDateTime("LastSecurityScanDate");
            fileItem.SaveAction = fileItemXml.GetString("SaveAction");
            fileItem.ActionIdList = fileItemXml.GetString("ActionIdList");

            // Example: "Plan.Rev2.DWG" splits into three parts, and the last becomes "dwg", which
            // matches and sets MarkupEnabled. A name with no dot is compared whole, so "readme"
            // does not match. The flag is only ever set to true here, never cleared, and the
            // MarkupEnabled value written by createXml is not read back.
            var splitFilename = fileItem.FileName.Split('.');
            var fileExtension = splitFilename[splitFilename.Length - 1].ToLower();
            foreach (var markupEnabledType in _supportedMarkupFileTypes)
            {
                if (fileExtension == markupEnabledType.ToLower())
                {
                    fileItem.MarkupEnabled = true;
                }
            }
            
            // When inline data is present it is decoded from base64 and the stored Size is not
            // read; Size comes from the XML only when FileData is absent or empty.
            // Convert.FromBase64String throws FormatException on malformed text.
            var base64fileData = fileItemXml.GetString("FileData");
            if (!string.IsNullOrEmpty(base64fileData))
            {
                fileItem.FileData = Convert.FromBase64String(base64fileData);
            }
            else
            {
                fileItem.FileData = null;
                fileItem.Size = fileItemXml.GetLong("Size");
            }
            var existingMarkupsXml = fileItemXml.Element("Markups");
            if (existingMarkupsXml != null)
            {
                // Appends to the item's existing Markups list rather than replacing it.
                fileItem.Markups.AddRange(new FileMarkupLoader().CreateListFromXml(existingMarkupsXml));
            }
            var markupXml = fileItemXml.Element("MarkupFile");
            if (markupXml != null)
            {
                // The markup file is itself a full FileItem, read recursively by a new loader that
                // has no session, so any Entity inside it is loaded with a null session.
                fileItem.MarkupFile = new FileItemLoader().CreateFromXml(markupXml);
            }
            var saveOptionsXml = fileItemXml.Element("FileSaveOptions");
            if (saveOptionsXml != null)
            {
                fileItem.SaveOptions = new FileSaveOptionsLoader().CreateFromXml(saveOptionsXml);
            }
            var sourceEntityKeyXml = fileItemXml.Element("SourceEntityKey");
            if (sourceEntityKeyXml != null)
            {
                var entityKeyLoader = new EntityKeyLoader();
                fileItem.SourceEntityKey = entityKeyLoader.CreateFromXml(sourceEntityKeyXml);
            }
            var entityXml = fileItemXml.Element("Entity");
            if (entityXml != null)
            {
                var loader = new EntityLoader(Session);
                // Uses this loader's Session; the entity comes back with only what the writer
                // stored, which is its definition and key.
                fileItem.Entity = loader.CreateFromXml(entityXml);
            }
        }

        protected override void createXml(FileItem fileItem, XElement fileXml)
        {
            fileXml.SetValue("FileName", fileItem.FileName);
            fileXml.SetValue("BatchId", fileItem.BatchId);
            fileXml.SetValue("CopyFileDataFromVersionId", fileItem.CopyFileDataFromVersionId);
            fileXml.SetValue("Extension", fileItem.Extension);
            fileXml.SetValue("MarkupEnabled", fileItem.MarkupEnabled);
            fileXml.SetValue("StoragePath", fileItem.StoragePath);
            fileXml.SetValue("ResourceContext", fileItem.ResourceContext);
            fileXml.SetValue("Guid", fileItem.Guid);
            fileXml.SetValue("Id", fileItem.Id);
            // Size is always written, even when FileData is also written below.
            fileXml.SetValue("Size", fileItem.Size);
            fileXml.SetValue("Version", fileItem.Version);
            fileXml.SetValue("VersionId", fileItem.VersionId);
            fileXml.SetValue("FileId", fileItem.FileId);
            // PreviewStatus and SecurityScanStatus are written as their enum names, which GetEnum
            // parses back on read.
            fileXml.SetValue("PreviewStatus", fileItem.PreviewStatus.ToString());
            fileXml.SetValue("PageCount", fileItem.PageCount);
            fileXml.SetValue("SecurityScanStatus", fileItem.SecurityScanStatus.ToString());
            fileXml.SetValue("LastSecurityScanDate", fileItem.LastSecurityScanDate);
            fileXml.SetValue("HasMarkups", fileItem.HasMarkup);
            fileXml.SetValue("IsDocument", fileItem.IsDocument);
            fileXml.SetValue("ViewName", fileItem.ViewName);
            fileXml.SetValue("ReportName", fileItem.ReportName);
            fileXml.SetValue("SaveAction", fileItem.SaveAction);
            fileXml.SetValue("ActionIdList", fileItem.ActionIdList);
            fileXml.SetValue("BoxETag", fileItem.BoxETag);
            fileXml.SetValue("PlanGridETag", fileItem.PlanGridETag);
            fileXml.SetValue("FieldWireETag", fileItem.FieldWireETag);

            if (fileItem.SourceEntityKey != null)
            {
                var loader = new EntityKeyLoader();
                fileXml.Add(loader.CreateXml(fileItem.SourceEntityKey, "SourceEntityKey"));
            }

            if (fileItem.Entity != null)
            {
                // Only a header holding the definition and key is serialized, so attribute values
                // of the file's entity are not carried in the XML.
                var entityHeader = new Entity(fileItem.Entity.EntityDef, fileItem.Entity.Key);
                var sessionInformation = new EntityLoader(Session);
                fileXml.Add(sessionInformation.CreateXml(entityHeader, "Entity"));
            }

            // Null or empty data writes no FileData element, and the reader then treats the item
            // as having no inline content and falls back to Size.
            if (fileItem.FileData != null && fileItem.FileData.Length > 0)
            {
                var base64FileData = Convert.ToBase64String(fileItem.FileData);
                fileXml.SetValue("FileData", base64FileData);
            }

            var datetime = fileItem.CreatedDateTime;
            fileXml.SetValue("CreatedDate", datetime);
            fileXml.SetValue("CreatedByDisplayName", fileItem.CreatedByDisplayName);
            fileXml.SetValue("CreatedDomainUserId", fileItem.CreatedDomainUserId);
            fileXml.SetValue("CreatedByPersonId", fileItem.CreatedByPersonId);

            if (fileItem.Markups != null && fileItem.Markups.Any())
            {
                fileXml.Add(new FileMarkupLoader().CreateListXml(fileItem.Markups, "Markups", "Markup"));
            }
            if (fileItem.SaveOptions != null)
            {
                fileXml.Add(new FileSaveOptionsLoader().CreateXml(fileItem.SaveOptions, "FileSaveOptions"));
            }
            if (fileItem.MarkupFile != null)
            {
                // Written under "MarkupFile", the name the reader looks for.
                fileXml.Add(new FileItemLoader().CreateXml(fileItem.MarkupFile, "MarkupFile"));
            }
        }
    }
}
