/*
 * Application resource describing an exchange: two names for what runs after sharing, plus lists
 * of data views and data-view definitions. The loader named in its attribute fills these lists
 * from XML. The copy constructor builds a new object whose lists hold fresh copies of each item.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.dataview;
using alnevan.galnelio.exchange.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.exchange
{
    [Loader(typeof(ExchangeLoader))]
    public class Exchange : AppResourceBase
    {
        private string _shareSettingsOnEndDataSource;
        private string _shareSettingsOnEndDataView;
        private List<DataView> _dataViews;
        private List<DataViewDef> _dataViewsDef;

        /// <summary>
        /// Desgin SharePlugin OnEnd Plugin Name.
        /// </summary>
        public string ShareSettingsOnEndDataSource
        {
            get { return _shareSettingsOnEndDataSource; }
            set { _shareSettingsOnEndDataSource = value; }
        }

        /// <summary>
        /// Designated View Name to submit after SharePlugin.
        /// </summary>
        public string ShareSettingsOnEndDataView
        {
            get { return _shareSettingsOnEndDataView; }
            set { _shareSettingsOnEndDataView = value; }
        }

        public List<DataView> DataViews
        {
            get { return _dataViews; }
            set { _dataViews = value; }
        }

        public List<DataViewDef> DataViewsDef
        {
            get { return _dataViewsDef; }
            set { _dataViewsDef = value; }
        }

        /// <summary>
        /// Both lists start empty so the loader can add to them without null checks.
        /// </summary>
        public Exchange()
        {
            DataViews = new List<DataView>();
            DataViewsDef = new List<DataViewDef>();
        }
        /// <summary>
        /// Each view and definition is rebuilt through its own copy constructor, so the copy shares
        /// no list or item object with the source, and copyKeys is passed unchanged to every item
        /// copy. The two names are strings and are copied as they are. Null source lists become
        /// empty lists.
        /// </summary>
        public Exchange(Exchange exchange, bool copyKeys)
        {
            this.ShareSettingsOnEndDataSource = exchange.ShareSettingsOnEndDataSource;
            this.ShareSettingsOnEndDataView = exchange.ShareSettingsOnEndDataView;
            this.DataViews = new List<DataView>();
            if (exchange.DataViews != null)
            {
                foreach (DataView dv in exchange.DataViews)
                {
                    this.DataViews.Add(new DataView(dv, copyKeys));
                }
            }
            this.DataViewsDef = new List<DataViewDef>();
            if (exchange.DataViewsDef != null)
            {
                foreach (DataViewDef dvd in exchange.DataViewsDef)
                {
                    this.DataViewsDef.Add(new DataViewDef(dvd, copyKeys));
                }
            }
        }
    }
}
