/*
 * Groups the auto number definitions that belong to one entity definition, named by EntityDefName,
 * together with a display name.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.autonumber
{
    public class EntityAutoNumberConfiguration
    {
        private string _entityDefName;
        private string _displayName;
        private List<AutoNumber> _autoNumbers;

        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        public List<AutoNumber> AutoNumbers
        {
            get { return _autoNumbers; }
            set { _autoNumbers = value; }
        }

        /// <summary>
        /// Starts with an empty list so definitions can be added at once; the setter can still
        /// replace it with null.
        /// </summary>
        public EntityAutoNumberConfiguration()
        {
            this.AutoNumbers = new List<AutoNumber>();
        }
    }
}
