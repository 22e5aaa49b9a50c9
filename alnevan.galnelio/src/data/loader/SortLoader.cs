/*
 * Converts Sort entries to and from XML elements named Attribute, each holding a name, an ASC or
 * DESC direction and a data type. The list helpers wrap these elements in a parent, named Order by
 * CreateListXml or chosen by the caller.
 */
namespace alnevan.galnelio.data.loader {
    using alnevan.galnelio.entity;
    using alnevan.galnelio.utility;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;


    public class SortLoader {
        public Sort CreateFromXml(XElement sortXml) {

            Sort sort = new Sort();
            sort.FieldName = sortXml.GetString("Name");
            string direction = sortXml.GetString("Direction");
            // Direction is parsed only when present; otherwise the Sort keeps its initial
            // direction.
            if (!string.IsNullOrEmpty(direction)) {
                sort.Direction = Sort.ParseSortOrder(direction);
            }
            sort.DataType = sortXml.GetEnum<EntityAttributeDataType>("DataType", EntityAttributeDataType.Default);
            return sort;
        }

        public XElement CreateXml(Sort sort) {
            // Any direction other than Ascending is written as DESC.
            string direction = sort.Direction == Sort.SortOrder.Ascending ? "ASC" : "DESC";

            XElement selectXml = new XElement("Attribute");
            selectXml.SetValue("Name", sort.FieldName);
            selectXml.SetValue("Direction", direction);
            selectXml.SetValue("DataType", sort.DataType, EntityAttributeDataType.Default);

            return selectXml;
        }

        public XElement CreateListXml(IEnumerable<Sort> sorts) {
            return new XElement("Order", sorts.Select(this.CreateXml));
        }

        /// <summary>
        /// Every child element is read as a sort whatever its name.
        /// </summary>
        public List<Sort> CreateListFromXml(XElement parentXml) {
            return parentXml.Elements().Select(this.CreateFromXml).ToList();
        }

        public XElement CreateXmlFromList(IEnumerable<Sort> sorts, string parentElementName) {
            XElement parentXml = new XElement(parentElementName);

            foreach (Sort sort in sorts) {
                parentXml.Add(this.CreateXml(sort));
            }
            return parentXml;
        }
    }
}
