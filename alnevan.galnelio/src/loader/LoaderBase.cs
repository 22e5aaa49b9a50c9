/*
 * Turns objects of T into XML elements and back. Subclasses supply only the two field-mapping
 * hooks, and the public methods wrap them with element creation, naming and list handling. The
 * virtual createNew, getListElements and getSingularXmlName let a subclass choose the instance,
 * the child elements, or the element name for each object. The singular and plural names are fixed
 * at construction, and Session is optional.
 */
namespace alnevan.galnelio.loader
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using session;

    public abstract class LoaderBase<T> where T :  class, new()
    {
        private string _singularXmlName;
        private string _pluralXmlName;


        protected abstract void createFromXml(XElement appResourceXml, T appResource);
        protected abstract void createXml(T appResource, XElement appResourceXml);

        public string SingularXmlName
        {
            get
            {
                return _singularXmlName;
            }
        }
        public string PluralXmlName
        {
            get
            {
                return _pluralXmlName;
            }
        }

        public SessionInstance Session { get; protected set; }

        /// <summary>
        /// Loaders built through this constructor have a null Session.
        /// </summary>
        protected LoaderBase(string singularXmlName, string pluralXmlName) : this(singularXmlName, pluralXmlName, null)
        {
        }

        protected LoaderBase(string singularXmlName, string pluralXmlName, SessionInstance session)
        {
            _singularXmlName = singularXmlName;
            _pluralXmlName = pluralXmlName;
            Session = session;
        }

        /// <summary>
        /// Runs createNew first so a subclass can choose the instance from the element, then fills
        /// it. The default createNew relies on the parameterless constructor that the new()
        /// constraint guarantees.
        /// </summary>
        public virtual T CreateFromXml(XElement appResourceXml)
        {
            T appResource = createNew(appResourceXml);
            createFromXml(appResourceXml, appResource);
            return appResource;
        }

        public IEnumerable<T> CreateListFromXml(XElement listXml)
        {
            return CreateListFromXml(listXml, SingularXmlName);
        }
        /// <summary>
        /// Lazy because of yield: no element is read and no object is created until the result is
        /// enumerated, and each enumeration builds fresh objects.
        /// </summary>
        public IEnumerable<T> CreateListFromXml(XElement listXml, string singularXmlName)
        {
            foreach (var appResourceXml in getListElements(listXml, singularXmlName))
            {
                yield return CreateFromXml(appResourceXml);
            }
        }

        protected virtual IEnumerable<XElement> getListElements(XElement listXml, string singularXmlName)
        {
            return listXml.Elements(singularXmlName);
        }

        /// <summary>
        /// With the default getSingularXmlName, a CountryLoader produces an element named Country.
        /// </summary>
        public virtual XElement CreateXml(T appResource)
        {
            string singularXmlName = getSingularXmlName(appResource, _singularXmlName);
            return CreateXml(appResource, singularXmlName);
        }
      
        public XElement CreateXml(T appResource, string xmlName)
        {
            var appResourceXml = new XElement(xmlName);
            createXml(appResource, appResourceXml);
            return appResourceXml;
        }

        public XElement CreateListXml(IEnumerable<T> items)
        {
            return CreateListXml(items,PluralXmlName, _singularXmlName);
        }

        public XElement CreateListXml(IEnumerable<T> items, string pluralXmlName)
        {
            return CreateListXml(items, pluralXmlName, _singularXmlName);
        }

        /// <summary>
        /// Each item may get its own element name from getSingularXmlName, with singularXmlName as
        /// the fallback. For example, two countries give a Countries element holding two Country
        /// elements, and no items give an empty root.
        /// </summary>
        public XElement CreateListXml(IEnumerable<T> items, string pluralXmlName, string singularXmlName)
        {
            var sourceXml = new XElement(pluralXmlName);
            foreach (var appResource in items)
            {
                string appResourceSingularXmlName = getSingularXmlName(appResource, singularXmlName);
                sourceXml.Add(CreateXml(appResource, appResourceSingularXmlName));
            }
            return sourceXml;
        }

        protected virtual T createNew(XElement appResourceXml)
        {
            return new T();
        }

        protected virtual string getSingularXmlName(T appResource, string defaultSingularXmlName)
        {
            return defaultSingularXmlName;
        }
    }
}
