using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.@file.loader;
using alnevan.galnelio.reference;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Extension methods and helpers that build document packages from files and references, and
    /// convert them to and from XML bytes.
    /// </summary>
    public static class AlnevanDocumentHelper
    {
        /// <summary>
        /// The names of these members are stored as strings in AttachmentType, so renaming one
        /// changes what is written and breaks parsing of existing data.
        /// </summary>
        enum AlnevanDocumentAttachmentType
        {
            Attachment,
            PortableView,
            Reference
        }

        /// <summary>
        /// Adds a FileItem to the supplied AlnevanDocument
        /// </summary>
        public static void AddAttachment(this AlnevanDocument alnevanDocument, FileItem fileItem)
        {
            // Every file item is a plain attachment unless it is flagged as a portable view.
            var attachmentType = AlnevanDocumentAttachmentType.Attachment.ToString();
            if (fileItem.IsPortableView)
            {
                attachmentType = AlnevanDocumentAttachmentType.PortableView.ToString();
            }
            AlnevanDocumentAttachment attachment = new AlnevanDocumentAttachment
            {
                AttachmentType = attachmentType,
                FileItem = fileItem
            };
            alnevanDocument.Attachments.Add(attachment);
        }

        /// <summary>
        /// Adds a Reference to the supplied AlnevanDocument
        /// </summary>
        public static void AddAttachment(this AlnevanDocument alnevanDocument, Reference reference, bool addMarkup = false)
        {
            // A reference always gets a new FileItem built from its source file, so the attachment
            // does not share the reference's own file item.
            AlnevanDocumentAttachment attachment;
            if(addMarkup)
            {
                // With markup, the name, batch and size come from the markup file, but the created
                // time still comes from the source file. IncludeOnSend follows IncludeMarkupOnSend
                // here.
                attachment = new AlnevanDocumentAttachment
                {
                    AttachmentType = AlnevanDocumentAttachmentType.Reference.ToString(),
                    FileItem = new FileItem
                    {
                        FileName = reference.SourceFile.MarkupFile.FileName,
                        BatchId = reference.SourceFile.MarkupFile.BatchId,
                        Size = reference.SourceFile.MarkupFile.Size,
                        CreatedDateTime = reference.SourceFile.CreatedDateTime
                    },
                    IncludeOnSend = reference.IncludeMarkupOnSend,
                    ReferenceType = reference.ReferenceType
                };
            }
            else
            {
                attachment = new AlnevanDocumentAttachment
                {
                    AttachmentType = AlnevanDocumentAttachmentType.Reference.ToString(),
                    FileItem = new FileItem
                    {
                        FileName = reference.SourceFile.FileName,
                        BatchId = reference.SourceFile.BatchId,
                        Size = reference.SourceFile.Size,
                        CreatedDateTime = reference.SourceFile.CreatedDateTime
                    },
                    IncludeOnSend = reference.IncludeOnSend,
                    ReferenceType = reference.ReferenceType
                };
            }
            alnevanDocument.Attachments.Add(attachment);
        }

        /// <summary>
        /// Any attribute that is missing or null leaves the Reference default in place.
        /// IncludeOnSend must hold a boxed bool or the cast throws.
        /// </summary>
        private static Reference referenceFromEntity(Entity entity)
        {
            var reference = new Reference();

            var fileEntity = entity.GetValueEntitySingle("SourceFile");
            if (fileEntity != null)
            {
                reference.SourceFile = FileHelper.GetCurrentFileItemFromFileEntity(fileEntity);

            }
            var attr = entity.GetAttribute("CreateSource");
            if (attr != null && attr.Value != null)
            {
                reference.CreateSource = attr.Value as string;
            }
            attr = entity.GetAttribute("Description");
            if (attr != null && attr.Value != null)
            {
                // Description doubles as the display value.
                reference.Description = attr.Value as string;
                reference.DisplayValue = attr.Value as string;
            }
            attr = entity.GetAttribute("IncludeOnSend");
            if (attr != null && attr.Value != null)
            {
                reference.IncludeOnSend = (bool)attr.Value;
            }
            attr = entity.GetAttribute("ReferenceType");
            if (attr != null && attr.Value != null)
            {
                reference.ReferenceType = attr.Value as string;
            }
            return reference;
        }

        /// <summary>
        /// The name is chosen as follows: the explicit DocumentName first, then "objectName_id"
        /// from the entity, then "Unknown". The "alnevan" suffix is appended unless the name
        /// already ends with it, e.g. "Task_42" becomes "Task_42.alnevan".
        /// </summary>
        private static string getAlnevanDocumentName(AlnevanDocument alnevanDocument)
        {
            var name = string.Empty;

            if(!string.IsNullOrEmpty(alnevanDocument.DocumentName))
            {
                name = alnevanDocument.DocumentName;
            }
            else if(alnevanDocument.Entity != null)
            {
                var objectName = ObjectNameHelper.GetObjectNameFromCompositeName(alnevanDocument.Entity.EntityDef);
                var id = alnevanDocument.Entity.Key.Id;
                name = string.Format("{0}_{1}", objectName, id);
            }
            else
            {
                name = "Unknown";
            }

            string docName = null;
            // This check is case-sensitive and tests the ending only, without the dot, so
            // "Xalnevan" is kept as it is.
            if (!name.EndsWith("alnevan"))
            {
                docName = string.Format("{0}.{1}", name, "alnevan");
            }
            else
            {
                docName = name;
            }
            return docName;
        }

        /// <summary>
        /// Returns the first non-empty BatchId among the attachments, in list order, or an empty
        /// string when there is none.
        /// </summary>
        private static string getAlnevanDocumentBatchId(AlnevanDocument alnevanDocument)
        {
            var batchId = string.Empty;

            // we can use the first file in the attachments, since we know there should be at least one attachment for each batch
            if (alnevanDocument.Attachments != null && alnevanDocument.Attachments.Any())
            {
                foreach (var attachment in alnevanDocument.Attachments)
                {
                    // An attachment with a null FileItem throws here.
                    if (!string.IsNullOrEmpty(attachment.FileItem.BatchId))
                    {
                        batchId = attachment.FileItem.BatchId;
                        break;
                    }
                }
            }
            return batchId;
        }

        /// <summary>
        /// Turns a byte array into a AlnevanDocument.
        /// </summary>
        public static AlnevanDocument LoadAlnevanDocumentFromByteArray(byte[] data)
        {
            // if we xml is less than 1 there's no chance of it being a legitimate AlnevanDocument, so return early
            if (data.Length < 1)
            {
                // Any parse or load failure below also yields null, so null means "not a document"
                // rather than an error.
                return null;
            }

            AlnevanDocument alnevanDocument = null;

            try
            {

                using (var stream = new MemoryStream(data))
                {
                    var xdoc = XDocument.Load(stream);

                    // A null is passed to the loader, so no session is available while loading.
                    alnevanDocument = new AlnevanDocumentLoader(null).CreateFromXml(xdoc.Root);
                }
            }
            catch
            {
                // it's possible that the XML is invalid, which can be because it isn't a alnevanDocument.
                // because features such as the file preview or flex loads a lot of different XML files, we prefer to not throw exceptions here.
                // if something needs to know that the XML is invalid, they can check after calling this method if the KahaoDocument is null.
            }
            return alnevanDocument;
        }

        /// <summary>
        /// Converts a AlnevanDocument to a byte array.
        /// </summary>
        public static byte[] ConvertAlnevanDocumentToByteArray(AlnevanDocument alnevanDocument)
        {
            using (var stream = new MemoryStream())
            {
                // Save writes to the stream while it is open, so ToArray must run inside the using
                // block.
                new AlnevanDocumentLoader(null).CreateXml(alnevanDocument).Save(stream);
                
                return stream.ToArray();
            }
        }

        public static FileItem GenerateAlnevanDocumentFileItem(AlnevanDocument alnevanDocument)
        {
            return new FileItem
            {
                FileName = getAlnevanDocumentName(alnevanDocument),
                BatchId = getAlnevanDocumentBatchId(alnevanDocument),
                IsDocument = true
            };
        }

        /// <summary>
        /// If AttachmentType does not parse, TryParse leaves the default value, so the result falls
        /// back to Attachment.
        /// </summary>
        private static AlnevanDocumentAttachmentType GetAttachmentType(AlnevanDocumentAttachment attachment)
        {
            AlnevanDocumentAttachmentType type = AlnevanDocumentAttachmentType.Attachment;
            Enum.TryParse(attachment.AttachmentType, out type);
            return type;
        }

        /// <summary>
        /// Never returns null. A null document or null attachments give an empty list.
        /// </summary>
        public static IEnumerable<FileItem> GetAlnevanDocumentFileItems(AlnevanDocument alnevanDocument, bool includeAlnevanDocument = false)
        {
            var fileItems = new List<FileItem>();

            if (alnevanDocument != null)
            {
                // it's possible we are exporting a alnevan document, if so we don't need to add the alnevan document
                if (!string.Equals(alnevanDocument.EntityDefName, "alnevan_FileManager.File") && includeAlnevanDocument)
                {
                    // The generated package item comes first, ahead of the attachment files.
                    var fileItem = GenerateAlnevanDocumentFileItem(alnevanDocument);
                    fileItems.Add(fileItem);
                }

                if (alnevanDocument.Attachments != null && alnevanDocument.Attachments.Any())
                {
                    foreach (var attachment in alnevanDocument.Attachments)
                    {
                        fileItems.Add(attachment.FileItem);
                    }
                }
            }
            return fileItems;
        }

        public static void AddAlnevanDocumentFileItemsToList(IEnumerable<FileItem> fileItems, Action<FileItem> addAction)
        {
            foreach (var i in fileItems)
            {
                addAction(i);
            }
        }

        public static bool FileItemIsAlnevanDocument(FileItem fileItem)
        {
            var isAlnevanDocument = false;
            if (fileItem != null)
            {
                // The extension test is case-insensitive, and a null FileName throws whenever
                // IsDocument is false.
                isAlnevanDocument = fileItem.IsDocument || fileItem.FileName.ToLower().EndsWith("alnevan");
            }
            return isAlnevanDocument;
        }
    }
}
