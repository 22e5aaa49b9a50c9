/*
 * Holds a field selector's templates, turning each child property collection into a
 * FieldSelectorTemplate through createFieldSelectorTemplate.
 */
namespace alnevan.galnelio.hub.definition.visual
{
    using alnevan.galnelio.property;
    using System;

    public class FieldSelectorTemplateCollection : PropertiedCollection<FieldSelectorTemplate>
    {
        public FieldSelectorTemplateCollection(string name)
            : base(name, new Func<PropertyCollection, FieldSelectorTemplate>(createFieldSelectorTemplate))
        {
        }

        public FieldSelectorTemplateCollection(PropertyCollection properties)
            : base(properties, new Func<PropertyCollection, FieldSelectorTemplate>(createFieldSelectorTemplate))
        {
        }

        /// <summary>
        /// There is no name check: every child entry becomes a template, whose own children are
        /// then built into visuals.
        /// </summary>
        static FieldSelectorTemplate createFieldSelectorTemplate(PropertyCollection properties)
        {
            return new FieldSelectorTemplate(properties);
        }
    }
}
