/*
 * Holds a control's description, label and name as three settable strings, created empty or copied
 * from another instance.
 */
using Newtonsoft.Json;

namespace alnevan.galnelio.ui
{
    public class ControlId
    {
        private string _description;
        private string _label;
        private string _name;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public ControlId()
        {
        }

        /// <summary>
        /// Copies each of the three strings, so later edits to either object leave the other
        /// untouched. A null argument throws NullReferenceException.
        /// </summary>
        public ControlId( ControlId controlId )
        {
            Description = controlId.Description;
            Label = controlId.Label;
            Name = controlId.Name;
        }
    }
}
