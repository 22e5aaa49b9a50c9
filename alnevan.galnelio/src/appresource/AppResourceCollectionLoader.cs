using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.appresource
{
    /// <summary>
    /// Loader for AppResourceCollection instances from/to XML
    /// </summary>
    /// <typeparam name="T">collection type</typeparam>
    public class AppResourceCollectionLoader<T> : AppResourceLoaderBase<AppResourceCollection<T>>
        where T : class, new()
    {
        /// <summary>
        /// Resolved once per T; both the constructor and the read/write methods depend on it being
        /// set before first use.
        /// </summary>
        static AppResourceCollectionLoader()
        {
            _loader = LoaderFactory.ResolveLoader<T>();
        }

        /// <summary>
        /// Create XML from an AppResourceCollection instance
        /// </summary>
        /// <param name="appResourceCollection">source collection</param>
        /// <param name="appResourceXml">destination XML</param>
        protected override void createXml(AppResourceCollection<T> appResourceCollection, XElement appResourceXml)
        {
            // Base fields are written before the items, so items follow them inside the collection
            // element.
            base.createXml(appResourceCollection, appResourceXml);

            foreach (T appResource in appResourceCollection)
            {
                // Each item is written under the item loader's singular name, which is the name
                // read back in createFromXml.
                appResourceXml.Add(_loader.CreateXml(appResource, _loader.SingularXmlName));
            }
        }

        /// <summary>
        /// Fill the (selected) AppResourceCollection instance from an XML
        /// </summary>
        /// <param name="appResourceXml">source XML</param>
        /// <param name="appResource">destination collection</param>
        protected override void createFromXml(XElement appResourceXml, AppResourceCollection<T> appResource)
        {
            base.createFromXml(appResourceXml, appResource);

            // fill AppResources (e.i. Themes, Agendas...)
            var aResources = appResourceXml.Elements(_loader.SingularXmlName);
            // Only direct children with the singular name become items; other children are
            // ignored. Items are appended to any already present.
            foreach (var aResourceXml in aResources)
            {
                appResource.Add(_loader.CreateFromXml(aResourceXml));
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public AppResourceCollectionLoader()
          : base(_loader.PluralXmlName, _loader.PluralXmlName)
        {
            // loader has been resolved in the static constructor
        }

        /// <summary>
        /// Static per closed generic type, so each T has its own resolved loader.
        /// </summary>
        protected static readonly LoaderBase<T> _loader;
    }
}
