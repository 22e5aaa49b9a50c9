/*
 * Maps a Target to and from XML through LoaderBase. Items and their entities are stored in two
 * parallel places. An Items element holds one Item per target item, with its references. An
 * EntitySet written by EntitySetLoader holds the entities in the same order. Reading pairs the nth
 * Item with the nth entity, so the order of AddEntity calls and of Item elements in the writer
 * must stay aligned.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.outflow.loader
{
    public class TargetLoader : alnevan.galnelio.loader.LoaderBase<Target>
    {
        public TargetLoader(SessionInstance session)
            : base(Xml.Target, Xml.Targets, session)
        {
        }

        protected override void createFromXml(XElement targetXml, Target target)
        {
            target.Name = targetXml.GetString(Xml.Name);
            
            // Both the Items element and the EntitySet are needed here, and the entity set must
            // hold at least as many entities as there are Item elements.
            var itemsXml = targetXml.Element(Xml.Items);
            var entitySetXml = targetXml.Element(Xml.EntitySet);
            var entitySet = new alnevan.galnelio.entity.loader.EntitySetLoader(Session).CreateFromXml(entitySetXml);

            var index = 0;
            foreach (var itemXml in itemsXml.Elements(Xml.Item) )
            {
                // Position, not an id, links an Item to its entity: the second Item element takes
                // Entities[1]. The item's Id is copied from that entity's key.
                var entity = entitySet.Entities[index];
                var targetItem = new TargetItem { Entity = entity, Id = entity.Key.Id };

                index++;

                // References are optional per item; each Reference carries a type, a description,
                // a file id and an optional FileItem.
                var referencesXml = itemXml.Element(Xml.References);
                if (referencesXml != null)
                {
                    foreach (var targetItemReferenceXml in referencesXml.Elements(Xml.Reference))
                    {
                        var targetItemId = targetItemReferenceXml.GetLong(Xml.TargetItemId);
                        var type = targetItemReferenceXml.GetString(Xml.Type);
                        var description = targetItemReferenceXml.GetString(Xml.Description);
                        var fileId = targetItemReferenceXml.GetLong(Xml.FileId);

                        var targetItemReference = new TargetItemReference
                        {
                            Type = type,
                            Description = description,
                            FileId = fileId
                        };

                        // A reference without a FileItem element keeps FileItem unset.
                        var fileItemXml = targetItemReferenceXml.Element(Xml.FileItem);
                        if (fileItemXml != null)
                        {
                            var fileItemFileId = fileItemXml.GetLong(Xml.FileId);
                            var fileName = fileItemXml.GetString(Xml.FileName);
                            var createdByDisplayName = fileItemXml.GetString(Xml.CreatedByDisplayName);
                            var createdDateTime = fileItemXml.GetDateTime(Xml.CreatedDateTime);
                            var pageCount = fileItemXml.GetLong(Xml.PageCount);
                            var sizeInBytes = fileItemXml.GetLong(Xml.SizeInBytes);

                            var targetFileItem = new TargetFileItem
                            {
                                FileId = fileItemFileId,
                                FileName = fileName,
                                CreatedByDisplayName = createdByDisplayName,
                                CreatedDateTime = createdDateTime,
                                PageCount = pageCount,
                                SizeInBytes = sizeInBytes
                            };

                            targetItemReference.FileItem = targetFileItem;
                        }

                        targetItem.References.Add(targetItemReference);
                    }
                }

                target.Items.Add(targetItem);
            }
        }

        protected override void createXml(Target target, XElement targetXml)
        {
            targetXml.SetValue(Xml.Name, target.Name);

            // Entities are collected in item order so that reading can pair them back by index.
            var entitySet = new EntitySet();
            var itemsXml = new XElement(Xml.Items);
            foreach (var targetItem in target.Items)
            {
                // The item's Id is not written here; on read it is rebuilt from the paired
                // entity's key.
                var itemXml = new XElement(Xml.Item);

                entitySet.AddEntity(targetItem.Entity);
                itemsXml.Add(itemXml);

                // The References element is written only for items with at least one reference,
                // which matches the optional read above.
                if (targetItem.References != null && targetItem.References.Any())
                {
                    var referencesXml = new XElement(Xml.References);
                    foreach (var reference in targetItem.References)
                    {
                        var referenceXml = new XElement(Xml.Reference);

                        referenceXml.SetValue(Xml.Type, reference.Type);
                        referenceXml.SetValue(Xml.Description, reference.Description);
                        referenceXml.SetValue(Xml.FileId, reference.FileId);

                        if (reference.FileItem != null)
                        {
                            var fileItemXml = new XElement(Xml.FileItem);

                            fileItemXml.SetValue(Xml.FileId, reference.FileItem.FileId);
                            fileItemXml.SetValue(Xml.FileName, reference.FileItem.FileName);
                            fileItemXml.SetValue(Xml.CreatedByDisplayName, reference.FileItem.CreatedByDisplayName);
                            fileItemXml.SetValue(Xml.CreatedDateTime, reference.FileItem.CreatedDateTime);
                            fileItemXml.SetValue(Xml.PageCount, reference.FileItem.PageCount);
                            fileItemXml.SetValue(Xml.SizeInBytes, reference.FileItem.SizeInBytes);

                            referenceXml.Add(fileItemXml);
                        }

                        referencesXml.Add(referenceXml);
                    }
                    itemXml.Add(referencesXml);
                }
            }

            // Items is added before the EntitySet; reading looks up both by element name, so this
            // order only affects the layout of the output.
            var entitySetXml = new alnevan.galnelio.entity.loader.EntitySetLoader(Session).CreateXml(entitySet);

            targetXml.Add(itemsXml);
            targetXml.Add(entitySetXml);
        }

        private static class Xml
        {
            public const string Target = "Target";
            public const string Targets = "Targets";
            public const string Name = "Name";
            public const string Items = "Items";
            public const string Item = "Item";
            public const string EntitySet = "EntitySet";
            public const string Reference = "Reference";
            public const string References = "References";
            public const string Id = "Id";
            public const string TargetItemId = "TargetItemId";
            public const string Description = "Description";
            public const string Type = "Type";
            public const string FileId = "FileId";
            public const string FileItem = "FileItem";
            public const string FileName = "FileName";
            public const string CreatedByDisplayName = "CreatedByDisplayName";
            public const string CreatedDateTime = "CreatedDateTime";
            public const string PageCount = "PageCount";
            public const string SizeInBytes = "SizeInBytes";
        }
    }
}
