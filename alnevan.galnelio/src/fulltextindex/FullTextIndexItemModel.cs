/*
 * Flattened index item: entity definition name, active flag, parsed key, attribute name and its
 * integer or string value.
 */
using System;

namespace alnevan.galnelio.fulltextindex
{
    public class FullTextIndexItemModel
    {
        public string EntityDefName {get; set;}
        public Boolean IsActive { get; set; }
        public FullTextIndexItemKey Key { get; set; }
        public string EntityAttributeName { get; set; }
        public long ValueInt { get; set; }
        public string ValueString { get; set; }
	}
}
