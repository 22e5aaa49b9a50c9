/*
 * Groups an app's UI actions, events and compiled scripts in three lists, all non-null after
 * either constructor runs. The list-taking constructor fills them with copies of the given
 * elements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using alnevan.galnelio.ui;
using alnevan.galnelio.store;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.script;
using Action = alnevan.galnelio.ui.action.Action;

namespace alnevan.galnelio.app
{
    public class AppUiInfo
    {
        private List<Action> _actions;
        private List<Event> _events;
        private List<CompiledScript> _scripts;

        public List<Action> Actions
        {
            get { return _actions; }
            set { _actions = value; }
        }

        public List<Event> Events
        {
            get { return _events; }
            set { _events = value; }
        }

        public List<CompiledScript> Scripts
        {
            get { return _scripts; }
            set { _scripts = value; }
        }

        public AppUiInfo()
        {
            Actions = new List<Action>();
            Events = new List<Event>();
            Scripts = new List<CompiledScript>();
        }

        /// <summary>
        /// Chains to the default constructor so the three lists exist, then clones each element. A
        /// null argument leaves its list empty; for example, two actions with null events give two
        /// copied actions and no events.
        /// </summary>
        public AppUiInfo(List<Action> actions, List<Event> events, List<CompiledScript> scripts)
            : this()
        {
            if (actions != null)
            {
                foreach (Action action in actions)
                {
                    Actions.Add(new Action(action));
                }
            }

            if (events != null)
            {
                foreach (Event appEvent in events)
                {
                    Events.Add(new Event(appEvent));
                }
            }

            if (scripts != null)
            {
                foreach (CompiledScript compiledScript in scripts)
                {
                    Scripts.Add(new CompiledScript(compiledScript));
                }
            }
        }
    }
}
