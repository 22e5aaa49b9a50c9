/*
 * One attribute value offered for full-text indexing, with slots for an integer, string, text or
 * file value beside its name, data type and active flag.
 */
using System;
using alnevan.galnelio.file;

namespace alnevan.galnelio.fulltextindex
{     
    public class AttributeToIndex
    {
        public Boolean IsActive { get; set; }
        public string EntityAttributeName { get; set; }
        public string DataType { get; set; }
        public long ValueInt { get; set; }
        public string ValueString { get; set; }
        public string ValueText { get; set; }
        public FileItem ValueFile { get; set; }
    }
}
