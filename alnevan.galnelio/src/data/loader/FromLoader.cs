/*
 * Converts From entries to and from XML, where each element's own name carries the FromSourceType.
 * Reading picks which identifying field to take by type, while writing emits every field that is
 * set. The list methods apply the single-entry methods to each child or entry in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using System.Text;
using alnevan.galnelio.common;

namespace alnevan.galnelio.data.loader
{
    public class FromLoader
    {
        public From CreateFromXml(XElement fromXml)
        {
            var entity = new From();

            // The element name is parsed as the type, with DataSource passed as the fallback; for
            // example, an element named LookupList gives FromSourceType.LookupList.
            entity.Type = EnumHelper<FromSourceType>.Parse(fromXml.Name.LocalName, FromSourceType.DataSource);

            // We don't want to parse to Names as well.
            switch (entity.Type)
            {
                // The list types are identified by EntityDef and leave Name unset, while every
                // other type takes Name and leaves EntityDef unset; a missing value becomes an
                // empty string.
                case FromSourceType.NavigationList:
                case FromSourceType.LookupList:
                    entity.EntityDef = fromXml.GetString("EntityDef", String.Empty);
                    entity.Alias = fromXml.GetString("Alias", String.Empty);
                    entity.PartitionScope = fromXml.GetString("PartitionScope", String.Empty);
                    break;

                default:
                    entity.Name = fromXml.GetString("Name", String.Empty);
                    entity.Alias = fromXml.GetString("Alias", String.Empty);
                    entity.PartitionScope = fromXml.GetString("PartitionScope", String.Empty);
                    break;
            }

            return entity;
        }

        public XElement CreateXml(From from)
        {
            // Writing does not branch on type: EntityDef, Alias and Name each become an attribute
            // whenever non-empty. A From that holds both EntityDef and Name writes both, and
            // reading then keeps only the one its type selects.
            var fromXml = new XElement(from.Type.ToString());

            if (!String.IsNullOrEmpty(from.EntityDef))
            {
                fromXml.SetAttributeValue("EntityDef", from.EntityDef);
            }

            if (!String.IsNullOrEmpty(from.Alias))
            {
                fromXml.SetAttributeValue("Alias", from.Alias);
            }

            if (!String.IsNullOrEmpty(from.Name))
            {
                fromXml.SetAttributeValue("Name", from.Name);
            }

            fromXml.SetValue("PartitionScope", from.PartitionScope);

            return fromXml;
        }

        public XElement CreateListXml(IEnumerable<From> froms)
        {
            // Always uses From as the wrapper name, while CreateXmlFromList does the same work
            // with a wrapper name chosen by the caller.
            return new XElement("From", froms.Select(CreateXml));
        }

        public List<From> CreateListFromXml(XElement parentXml)
        {
            // Every child element is parsed whatever its name, because the name itself supplies
            // the type.
            return parentXml.Elements().Select(CreateFromXml).ToList();
        }

        public XElement CreateXmlFromList(IEnumerable<From> froms, string parentElementName)
        {
            var wrapperElement = new XElement(parentElementName);

            foreach(var from in froms)
            {
                wrapperElement.Add(CreateXml(from));
            }

            return wrapperElement;
        }
    }
}
