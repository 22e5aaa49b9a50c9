/*
 * Maps a view data source to and from XML. It covers four string values (Name, Description,
 * Source, SourceField) and an optional Select list that is handed to SelectLoader. Reading and
 * writing use the same keys, so a saved data source loads back with the same values. Unlike the
 * other loaders, this one creates a fresh SelectLoader inside each call instead of sharing a
 * static one.
 */
using System.Xml.Linq;
using System.Linq;
using System.Text;
using alnevan.galnelio.permission;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.script;                    
using alnevan.galnelio.blockscript;
using alnevan.galnelio.script.loader;             
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.utility;
    
namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// View data source loader
    /// </summary>
    public class ViewDataSourceLoader : LoaderBase<ViewDataSource>
    {
        /// <summary>
        /// initializes a new instance of the <see cref="ViewDataSourceLoader"/> class.
        /// </summary>
        public ViewDataSourceLoader()
            : base("DataSource", "DataSources")
        { }

        /// <summary>
        /// Creates from XML.
        /// </summary>
        /// <param name="appResourceXml">The app resource XML.</param>
        /// <param name="appResource">The app resource.</param>
        protected override void createFromXml(
            XElement appResourceXml, ViewDataSource appResource)
        {
            // Each value is read by the same key that createXml writes. What GetString returns for
            // a missing key is decided by that helper.
            appResource.Name = appResourceXml.GetString("Name");
            appResource.Description = appResourceXml.GetString("Description");
            appResource.Source = appResourceXml.GetString("Source");
            appResource.SourceField = appResourceXml.GetString("SourceField");

            // Without a Select child, appResource.Select keeps whatever value it already had.
            if (appResourceXml.Element("Select") != null)
            {
                SelectLoader selectLoader = new SelectLoader();
                // The whole child element is passed to the list loader, which reads the individual
                // entries inside it.
                appResource.Select = selectLoader.CreateListFromXml(appResourceXml.Element("Select"));
            }
        }

        /// <summary>
        /// Creates the XML.
        /// </summary>
        /// <param name="appResource">The app resource.</param>
        /// <param name="appResourceXml">The app resource XML.</param>
        protected override void createXml(
            ViewDataSource appResource, XElement appResourceXml)
        {
            // The key names here must stay identical to those in createFromXml, or a saved value
            // would not load back.
            appResourceXml.SetValue("Name", appResource.Name);
            appResourceXml.SetValue("Description", appResource.Description);
            appResourceXml.SetValue("Source", appResource.Source);
            appResourceXml.SetValue("SourceField", appResource.SourceField);

            // A null or empty list writes no Select element. On reload, Select then stays at its
            // initial value rather than becoming an empty list.
            if (appResource.Select != null && appResource.Select.Count > 0)
            {
                SelectLoader selectLoader = new SelectLoader();
                // The list is wrapped under the name "Select", the same name createFromXml looks
                // for.
                appResourceXml.Add(selectLoader.CreateXmlFromList(appResource.Select, "Select"));
            }

        }
    }
}
