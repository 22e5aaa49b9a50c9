/*
 * Pairs a list of Conditional entries (When) with an Action, as a loadable app resource. A new
 * instance has an empty condition list and no action, so it reports IsEmpty as true until an
 * action with non-default settings is assigned. The copy constructor deep-copies both the action
 * and each condition.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.loader;
using alnevan.galnelio.condition;
using alnevan.galnelio.appresource;
using alnevan.galnelio.ui.action.loader;

namespace alnevan.galnelio.ui.action
{
	[Loader(typeof(SelectActionLoader))]
	public class SelectAction : AppResourceBase
	{
		private List<Conditional> _when;
		private Action _action;

		public List<Conditional> When
		{
			get { return _when; }
			set { _when = value; }
		}

		public Action Action
		{
			get { return _action; }
			set { _action = value; }
		}

		public Boolean IsEmpty
		{
			// Both a null action and an action whose own IsEmpty is true count as empty.
			get { return this.Action == null || this.Action.IsEmpty; }
		}

        public SelectAction(): base()
        {
            When = new List<Conditional>();
        }

        public SelectAction(SelectAction selectAction)
            : base(selectAction)
        {
            if (selectAction.Action != null)
            {
                Action = new Action(selectAction.Action);
            }

            When = new List<Conditional>();

            if (selectAction.When != null)
            {
                foreach (Conditional c in selectAction.When)
                {
                    When.Add(new Conditional(c));
                }
            }
        }
    }
}
