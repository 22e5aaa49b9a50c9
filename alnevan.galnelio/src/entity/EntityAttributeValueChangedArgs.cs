/*
 * Event arguments that carry the entity, the attribute, and the old and new values of an attribute
 * change; all four are set once in the constructor.
 */
using System;

namespace alnevan.galnelio.entity
{
    public class EntityAttributeValueChangedArgs : EventArgs
    {
        public EntityAttributeValueChangedArgs(Entity entity, EntityAttribute attribute, object oldValue, object newValue)
        {
            Entity = entity;
            Attribute = attribute;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public Entity Entity { get; private set; }
        public EntityAttribute Attribute { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
        public ValueChangeType ChangeType { get; private set; }
    }
}
