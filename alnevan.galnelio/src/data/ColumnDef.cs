/*
 * Holds four string settings that callers assign and read back. Each property is a bare get/set
 * over its backing field with no validation, so every value stays null until it is set and accepts
 * null or empty strings.
 */
using System;

namespace alnevan.galnelio.data
{
    /// <summary>
    /// No constructor takes values, so instances start empty and are filled through the setters.
    /// </summary>
    public class ColumnDef
    {
        private String _name;
        private String _entityDef;
        private String _attribute;
        private String _label;

        public String Name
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

        public String EntityDef
        {
            get
            {
                return _entityDef;
            }

            set
            {
                _entityDef = value;
            }
        }

        public String Attribute
        {
            get
            {
                return _attribute;
            }

            set
            {
                _attribute = value;
            }
        }

        public String Label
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
