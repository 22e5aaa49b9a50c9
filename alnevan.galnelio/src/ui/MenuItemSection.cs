/*
 * Holds a Name and a Label for a menu section as two settable strings, both null until assigned,
 * in a binary-serializable class with no other behavior.
 */
using System;

namespace alnevan.galnelio.ui
{
    [Serializable()]
    public class MenuItemSection
    {
        public MenuItemSection()
        {
        }

        private string _name = null;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        private string _label = null;

        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }
    }
}
