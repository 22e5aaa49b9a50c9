/*
 * Holds a form's operations, wrapping each child property collection as an Operation whatever its
 * property name.
 */
namespace alnevan.galnelio.hub.definition.form
{
    using alnevan.galnelio.property;
    using System;

    public class OperationCollection : PropertiedCollection<Operation>
    {
        public OperationCollection(string collectionName)
            : base(collectionName, new Func<PropertyCollection, Operation>(createOperation))
        {
        }

        public OperationCollection(PropertyCollection properties)
            : base(properties, new Func<PropertyCollection, Operation>(createOperation))
        {
        }

        /// <summary>
        /// Unlike the form factory there is no name check, so any child entry becomes an Operation.
        /// </summary>
        static Operation createOperation(PropertyCollection properties)
        {
            return new Operation(properties);
        }
    }
}
