/*
 * Holds one column of a table: an attribute name, a template string and a data type. It is read
 * from and written to XML through ColumnLoader, which the Loader attribute names.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.datastore.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace alnevan.galnelio.datastore
{
    [Loader(typeof(ColumnLoader))]
    public class Column : AppResourceBase
    {
        private string _attributeName;
        private string _template;
        private EntityAttributeDataType _dataType;

        public Column() : base()
        {

        }

        /// <summary>
        /// Copies only the attribute name, template and data type; everything else comes from the
        /// parameterless base constructor.
        /// </summary>
        public Column (Column column, Boolean copyKeys) : this()
        {
            this.AttributeName = column.AttributeName;
            this.Template = column.Template;
            this.DataType = column.DataType;
        }

        public string AttributeName
        {
            get { return _attributeName;  }
            set {  _attributeName = value; }
        }

        public string Template
        {
            get { return _template;  }
            set {  _template =  value; }
        }

        public EntityAttributeDataType DataType  
        {
            get {  return _dataType;  }
            set {  _dataType = value; }
        }

        public override string ToString()
        {
            // Shows just the attribute name; a null name gives an empty string, since
            // interpolation turns null into empty.
            return $"{_attributeName}";
        }
    }
}
