/*
 * Holds form actions in a property-backed collection and turns each stored child into the action
 * type that matches its property name.
 */
using System;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.form.action
{
    public class ActionCollection : PropertiedCollection<Action>
    {
        public ActionCollection(string collectionName)
        :
            base(collectionName, createAction)
        {}

        public ActionCollection(PropertyCollection properties)
        :
            base(properties, createAction)
        {}

        static Action createAction(PropertyCollection properties)
        {
            // Chooses by the child's property name. For example, a child named Save becomes a
            // SaveAction and one named Items becomes an ItemsAction.
            switch (properties.PropertyName)
            {
                case "Assertion":
                    return new AssertionAction(properties);
                case "Map":
                    return new MapAction(properties);
                case "Item":
                    return new ItemAction(properties);
                case "Items":
                    return new ItemsAction(properties);
                case "Save":
                    return new SaveAction(properties);
            }

            // Any name outside the five cases reaches this line and produces no action object.
            return null;
        }
    }
}
