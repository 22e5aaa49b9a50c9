using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    /// <summary>
    /// View shown in a step, with the actors who may see it and its action string.
    /// </summary>
    public class StepView : Propertied
    {
        /// <summary>
        /// The block name View differs from the StepViews collection name.
        /// </summary>
        private static class Names
        {
            public const string Actors = "Actors";
            public const string View = "View";
            public const string ViewDef = "ViewDef";
            public const string Action = "Action";
        }
        //
        // Actors
        //
        /// <summary>
        /// Text specifing who may view item.  An expression of type ViewActor.
        /// </summary>
        public string Actors()
        {
            return Properties.String(Names.Actors);
        }
        public StepView Actors(string actors)
        {
            Properties.String(Names.Actors, actors);
            return this;
        }
        //
        // ViewDef
        //
        public string ViewDef()
        {
            return Properties.String(Names.ViewDef);
        }
        public StepView ViewDef(string viewDef)
        {
            Properties.String(Names.ViewDef, viewDef);
            return this;
        }

        //
        // Action
        //
        /// <summary>
        /// The ML action to be associated with this View.  Must begin with 'view actions/view/'.
        /// </summary>
        public string Action()
        {
            // Step.HasView matches on this value.
            return Properties.String(Names.Action);
        }
        public StepView Action(string action)
        {
            Properties.String(Names.Action, action);
            return this;
        }
        public StepView() : base(Names.View) { }
        public StepView(PropertyCollection properties) : base(properties) { }
    }



}
