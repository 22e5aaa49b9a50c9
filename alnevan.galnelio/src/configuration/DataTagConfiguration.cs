using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.ui;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// The Loader attribute names the loader type used for this configuration.
    /// </summary>
    [Loader(typeof(alnevan.galnelio.configuration.loader.DataTagConfigurationLoader))]
    public class DataTagConfiguration
    {
        #region Data Members

        private EntityKey _key;
        private string _appName;
        private string _listName;
        private List<DataTag> _dataTags;

        #endregion

        #region Public Properties

        /// <summary>
        /// Key for the data tag configuration 
        /// </summary>
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        /// <summary>
        /// Name of the application to which this configuration belongs
        /// </summary>
        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }

        /// <summary>
        /// Name of the data tag list associated with this configuration
        /// </summary>
        public string ListName
        {
            get { return _listName; }
            set { _listName = value; }
        }

        /// <summary>
        /// List of data tags contained in this data tag configuration
        /// </summary>
        public List<DataTag> DataTags
        {
            get { return _dataTags; }
            set { _dataTags = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DataTagConfiguration()
        {
            // A fresh instance has an empty key, no tags and an empty ListName rather than null,
            // so lookups and the copy loop work straight away; AppName stays null.
            this.Key = new EntityKey();
            this.DataTags = new List<DataTag>();
            this.ListName = string.Empty;
        }

        /// <summary>
        /// Constructor wit parameters
        /// </summary>
        /// <param name="dataTagConfiguration">DataTagConfiguration to be copying</param>
        /// <param name="copyKeys">Copyies key for the data tag configuraion and subordinating data tags</param>
        public DataTagConfiguration(DataTagConfiguration dataTagConfiguration, Boolean copyKeys)
        {

            // Without copyKeys, or when the source key is null, the copy gets a new empty key
            // instead of null.
            this.Key = (copyKeys && dataTagConfiguration.Key != null) ? new EntityKey(dataTagConfiguration.Key) : new EntityKey();
            this.DataTags = new List<DataTag>();
            this.AppName = dataTagConfiguration.AppName;
            this.ListName = dataTagConfiguration.ListName;
           
            // Each tag is copied with the same copyKeys, so keys on the tags follow the
            // configuration's own choice; a null DataTags on the source throws here.
            foreach (DataTag dataTag in dataTagConfiguration.DataTags)
            {
                this.DataTags.Add(new DataTag(dataTag, copyKeys));
            }
        }

        #endregion

        public DataTag GetDataTagByName(string name)
        {
            // Returns the first match when names repeat, and null when none matches; the
            // comparison is ordinal and case-sensitive.
            return this.DataTags.FirstOrDefault(dt => dt.Name == name);
        }

        public DataTag GetDataTagByCultureLabelKey(string cultureLabelKey) 
        {
        // As with names, the first match wins on duplicates and null is returned when nothing
        // matches.
        return (this.DataTags.FirstOrDefault(dt => dt.CultureLabelKey == cultureLabelKey));
        }

        public bool HasDataTag(string name)
        {
            // Uses the same exact comparison as GetDataTagByName, so it is true exactly when that
            // method returns non-null.
            return this.DataTags.Any(dt => dt.Name == name);
        }
    }
}
