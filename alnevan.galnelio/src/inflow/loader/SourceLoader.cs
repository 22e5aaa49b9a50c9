/*
 * Reads and writes a Source, a name and a list of SourceItems that each carry keys, ids and an
 * Entity. Item values and entities are stored apart: the items go in an Items element, and their
 * entities together in an ItemsEntitySet element written by EntitySetLoader. Entities are matched
 * back to items by position. The session given to the constructor is passed on to each
 * EntitySetLoader.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.inflow.loader
{
    public class SourceLoader : LoaderBase<Source>
    {
        public static class Xml
        {
            public const string Source = "Source";
            public const string Sources = "Sources";
            public const string Name = "Name";
            public const string Item = "Item";
            public const string Items = "Items";
            public const string Entity = "Entity";
            public const string Key = "Key";
            public const string ParentKey = "ParentKey";
            public const string ParentId = "ParentId";
            public const string Id = "Id";
            public const string ItemsEntitySet = "ItemsEntitySet";
        }

        public SourceLoader(SessionInstance sessionInstance)
            : base(Xml.Source, Xml.Sources, sessionInstance)
        {
        }

        protected override void createFromXml(XElement sourceXml, Source source)
        {
            source.Name = sourceXml.GetString(Xml.Name);
            
            var itemsEntitySetXml = sourceXml.Element(Xml.ItemsEntitySet);
            var itemsXml = sourceXml.Element(Xml.Items);            
            
            // Both the entity set and the Items element are needed; if either is missing, no items
            // are added.
            if (itemsEntitySetXml != null && itemsXml != null)
            {
                var entitySetLoader = new EntitySetLoader(Session);
                var entitySet = entitySetLoader.CreateFromXml(itemsEntitySetXml);

                // Position links Item elements to entities: the first item gets Entities[0], the
                // second Entities[1], and so on, so the set must hold at least as many entities as
                // there are items.
                var index = 0;
               
                foreach (var itemXml in itemsXml.Elements(Xml.Item))
                {
                    var item = new SourceItem();

                    item.Key = itemXml.GetString(Xml.Key);
                    item.ParentKey = itemXml.GetString(Xml.ParentKey);
                    item.Id = itemXml.GetLong(Xml.Id);
                    item.ParentId = itemXml.GetLong(Xml.ParentId);
                    item.Entity = entitySet.Entities[index];
                    source.Items.Add(item);

                    index++;
                }
            }
        }

        protected override void createXml(Source source, XElement sourceXml)
        {
            sourceXml.SetValue(Xml.Name, source.Name);
            if (source.Items != null && source.Items.Count > 0)
            {
                // Entities are collected in item order so their positions line up with the Item
                // elements when read back.
                var entitySet = new EntitySet();
                var itemsXml = new XElement(Xml.Items);
                foreach (var item in source.Items)
                {
                    var itemXml = new XElement(Xml.Item);
                    itemXml.SetValue(Xml.Key, item.Key);
                    itemXml.SetValue(Xml.ParentKey, item.ParentKey);
                    // Ids are written with 0 passed as the default value.
                    itemXml.SetValue(Xml.Id, item.Id, 0);
                    itemXml.SetValue(Xml.ParentId, item.ParentId, 0);
                    // A null entity is replaced by an empty Entity to keep the positions aligned,
                    // so such an item reads back with an empty entity rather than null.
                    entitySet.Entities.Add(item.Entity ?? new Entity());
                    itemsXml.Add(itemXml);
                }
                var entitySetLoader = new EntitySetLoader(Session);
                sourceXml.Add(entitySetLoader.CreateXml(entitySet, Xml.ItemsEntitySet));
                   
                sourceXml.Add(itemsXml);
            }
        }
    }
}
