/*
 * A plain holder of data-loading settings: a display attribute, a data source, a filter parameter
 * and a one-to-many flag, each kept in its own backing field, plus a copy constructor that
 * duplicates all four.
 */
namespace alnevan.galnelio.configuration
{
    public class DataLoadSettings
    {
        private string _displayAttribute;
        private bool _oneToMany;
        private string _dataSource;
        private string _filterParameter;

        public string DisplayAttribute
        {
            get { return _displayAttribute; }
            set { _displayAttribute = value; }
        }

        public bool OneToMany
        {
            get { return _oneToMany; }
            set { _oneToMany = value; }
        }

        public string DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }
        public string FilterParameter
        {
            get { return _filterParameter; }
            set { _filterParameter = value; }
        }

        public DataLoadSettings() { }

        /// <summary>
        /// Copies all four values in order; passing null throws a NullReferenceException on the
        /// first read, of DisplayAttribute.
        /// </summary>
        public DataLoadSettings(DataLoadSettings settings)
            : this()
        {
            this.DisplayAttribute = settings.DisplayAttribute;
            this.DataSource = settings.DataSource;
            this.FilterParameter = settings.FilterParameter;
            this.OneToMany = settings.OneToMany;
        }

    }
}
