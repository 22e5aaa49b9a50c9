/*
 * Describes a named view data source: its select list, description, source and source field, plus
 * a case-insensitive comparison of the object-name part of its name.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.data;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui
{
    public class ViewDataSource : AppResourceBase
    {
        private List<Select> _select;
        private string _description;
        private string _source;
        private string _sourceField;

        public ViewDataSource()
        {
            initialize();
        }

        public ViewDataSource(string name)
        {
            initialize();
            Name = name;
        }

        public List<Select> Select
        {
            get { return _select; }
            set { _select = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public string SourceField
        {
            get { return _sourceField; }
            set { _sourceField = value; }
        }

        /// <summary>
        /// Both names are reduced to their object-name part by ObjectNameHelper before comparing,
        /// and then lower-cased, so composite names whose extracted parts differ only in letter
        /// case count as equal.
        /// </summary>
        public bool IsEqualTo(string dataSourceName)
        {
            string objectName = ObjectNameHelper.GetObjectNameFromCompositeName(Name);
            string comparedObjectName = ObjectNameHelper.GetObjectNameFromCompositeName(dataSourceName);

            return objectName.ToLower() == comparedObjectName.ToLower();
        }

        /// <summary>
        /// Both constructors call this so Select starts as an empty list rather than null, though
        /// the public setter can still replace it later.
        /// </summary>
        private void initialize()
        {
            Select = new List<Select>();
        }
    }
}
