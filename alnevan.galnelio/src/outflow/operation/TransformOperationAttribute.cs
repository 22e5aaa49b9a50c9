/*
 * Describes one attribute of a transform: its name, an alias, a data type, and a label,
 * description and notes for the entity definition. The constructor that takes another instance and
 * the Copy method both copy all six properties; the first builds a new object, while Copy
 * overwrites this one in place.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.outflow.operation
{
    public class TransformOperationAttribute
    {
        /***************/
        /* Properties */
        /***************/

        public string Name { get; set; }
        public string Alias { get; set; }
        public EntityAttributeDataType DataType { get; set; }

        public string EntityDefAttributeLabel { get; set; }
        public string EntityDefAttributeDescription { get; set; }
        public string Notes { get; set; }

        public TransformOperationAttribute() { }

        /// <summary>
        /// TransformOperation's copy constructor uses this to give each copied operation its own
        /// attribute objects.
        /// </summary>
        public TransformOperationAttribute(TransformOperationAttribute transformOperationAttribute)
        {
            this.Name = transformOperationAttribute.Name;
            this.Alias = transformOperationAttribute.Alias;
            this.DataType = transformOperationAttribute.DataType;
            this.EntityDefAttributeLabel = transformOperationAttribute.EntityDefAttributeLabel;
            this.EntityDefAttributeDescription = transformOperationAttribute.EntityDefAttributeDescription;
            this.Notes = transformOperationAttribute.Notes;
        }

        /// <summary>
        /// Overwrites every property of this instance from the argument. A null argument throws on
        /// the first read, before any property has changed.
        /// </summary>
        public void Copy(TransformOperationAttribute transformOperationAttribute)
        {
            this.Name = transformOperationAttribute.Name;
            this.Alias = transformOperationAttribute.Alias;
            this.DataType = transformOperationAttribute.DataType;
            this.EntityDefAttributeLabel = transformOperationAttribute.EntityDefAttributeLabel;
            this.EntityDefAttributeDescription = transformOperationAttribute.EntityDefAttributeDescription;
            this.Notes = transformOperationAttribute.Notes;
        }
    }
}
