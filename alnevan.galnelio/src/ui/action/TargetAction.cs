/*
 * Wraps a single Action; the copy constructor deep-copies it through Action's copy constructor and
 * leaves it null when the source has none.
 */
using System;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.ui.action
{
	public class TargetAction
	{
		private Action _action;

		public Action Action
		{
			get { return _action; }
			set { _action = value; }
		}

		public TargetAction()
		{
		}

		public TargetAction(TargetAction targetAction)
		{
			if (targetAction.Action != null)
			{
				Action = new Action(targetAction.Action);
			}
		}
	}
}
