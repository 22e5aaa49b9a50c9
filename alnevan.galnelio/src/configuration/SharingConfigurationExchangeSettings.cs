using alnevan.galnelio.data;
using alnevan.galnelio.dataview;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Definitions for dataview and datasource to be used in data sharing. The sharing routines copy this configuration
    /// onto the top-level node of an exported item, then ensure that the configured datasource and dataview are available on
    /// the importing system.
    /// </summary>
    public class SharingConfigurationExchangeSettings
    {
        private DataSource _dataSource;
        public DataSource DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        private DataView _dataView;
        public DataView DataView
        {
            get { return _dataView; }
            set { _dataView = value; }
        }

        private DataViewDef _dataViewDef;
        public DataViewDef DataViewDef
        {
            get { return _dataViewDef; }
            set { _dataViewDef = value; }
        }

        public SharingConfigurationExchangeSettings()
        {
        }

        public SharingConfigurationExchangeSettings(SharingConfigurationExchangeSettings settings, bool copyKeys)
            : this()
        {
            // Each part is rebuilt through its copy constructor, so the copy shares none of them
            // with the source; copyKeys reaches only the view and its definition.
            DataSource = new DataSource(settings.DataSource);
            DataViewDef = new DataViewDef(settings.DataViewDef, copyKeys);
            DataView = new DataView(settings.DataView, copyKeys);
        }

    }
}
