/*
 * Holds one publishable item's settings: a label and a list of data sources. The default
 * constructor starts with an empty list. The copy constructor gives the new object its own list
 * and fills it with one new DataSource built from each source of the original.
 */
using System.Collections.Generic;
using alnevan.galnelio.data;

namespace alnevan.galnelio.publishing
{
    public class PublishItemConfiguration
    {
        private string _label;
        private List<DataSource> _dataSources;

        /// <summary>
        /// Gets the label.
        /// </summary>
        /// <value>
        /// The label.
        /// </value>
        public string Label
        {
            get
            {
                return _label;
            }
            set
            {
                this._label = value;
            }
        }

        /// <summary>
        /// Gets the data sources.
        /// </summary>
        /// <value>
        /// The data sources.
        /// </value>
        public List<DataSource> DataSources
        {
            get
            {
                return _dataSources;
            }
            set
            {
                this._dataSources = value;
            }
        }

        public PublishItemConfiguration()
        {
            DataSources = new List<DataSource>();
        }

        public PublishItemConfiguration(PublishItemConfiguration publishItemConfiguration, bool copyKeys)
        {
            Label = publishItemConfiguration.Label;
            DataSources = new List<DataSource>();
            // The DataSources setter accepts null, so the original's list may be null; in that
            // case the copy keeps the empty list created just above.
            if (publishItemConfiguration.DataSources != null)
            {
                foreach (var ds in publishItemConfiguration.DataSources)
                {
                    DataSources.Add(new DataSource(ds));
                }
            }
        }
    }
}
