/*
 * Holds one named string value together with its default, an optional DateTime form, a comparison
 * type, a data type, a path and a list of conditions, all marked for data-contract serialization.
 * Three constructors cover the cases: the empty one sets every string to empty and gives When a
 * fresh list; the copy constructor makes an independent copy; the name/value one builds on the
 * empty one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using alnevan.galnelio.condition;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;

namespace alnevan.galnelio.parameter
{
    [DataContract]
    [Loader(typeof(ParameterLoader))]
    public class Parameter
    {
        // PERSISTED
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string DefaultValue { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public DateTime ValueDateTime { get; set; }
        [DataMember]
        public ComparisonType ComparisonType { get; set; }
        [DataMember]
        public List<Conditional> When { get; set; }
        [DataMember]
        public EntityAttributeDataType DataType { get; set; }
        [DataMember]
        public string Path { get; set; }

        public Parameter()
        {
            this.When = new List<Conditional>();

            this.Name = String.Empty;
            this.Value = string.Empty;
            this.DefaultValue = string.Empty;
            this.ComparisonType = ComparisonType.Default;
            this.DataType = EntityAttributeDataType.Default;
            this.Path = string.Empty;
        }

        /// <summary>
        /// Scalars are copied as-is, but When is rebuilt from new Conditional copies, so editing
        /// the copy's conditions never touches the source; a source with a null When gives an empty
        /// list.
        /// </summary>
        public Parameter(Parameter parameter)
        {
            this.Name = parameter.Name;
            this.Value = parameter.Value;
            this.DefaultValue = parameter.DefaultValue;
            this.ComparisonType = parameter.ComparisonType;
            this.DataType = parameter.DataType;
            this.ValueDateTime = parameter.ValueDateTime;
            this.Path = parameter.Path;

            this.When = new List<Conditional>();

            if (parameter.When != null)
            {
                foreach (Conditional condition in parameter.When)
                {
                    When.Add(new Conditional(condition));
                }
            }
        }

        /// <summary>
        /// this() runs first, so When, DefaultValue, Path and the enums get their defaults before
        /// Name and Value are overwritten.
        /// </summary>
        public Parameter(String name, String value) :
            this()
        {
            this.Name = name;
            this.Value = value;
        }
    }
}
