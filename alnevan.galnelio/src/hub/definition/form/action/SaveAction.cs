/*
 * Defines an action named "Save" with no settings of its own beyond the optional condition
 * inherited from Action; it is built fresh or from stored properties.
 */
namespace alnevan.galnelio.hub.definition.form.action
{
    using System;
    using alnevan.galnelio.property;

    public class SaveAction : alnevan.galnelio.hub.definition.form.action.Action
    {
        #region Construct
        public SaveAction()
            : base(Names.Save)
        {
        }

        public SaveAction(PropertyCollection properties)
            : base(properties)
        {
        }
        #endregion
        static class Names
        {
            public const string Save = "Save";
        }
    }
}
