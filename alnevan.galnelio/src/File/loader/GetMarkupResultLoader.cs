/*
 * Converts a GetMarkupResult to and from XML. Its Markup goes through a FileMarkupLoader, and each
 * item is written inline as a MarkupItem element inside a MarkupItems wrapper, with an optional
 * AuthorContact entity per item. Both helper loaders are static, created once without a session
 * and shared by every instance.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.file.loader
{
    public class GetMarkupResultLoader : LoaderBase<GetMarkupResult>
    {
        /// <summary>
        /// Holds the same two names this loader passes to its base constructor. The base call uses
        /// its own literals, so a change to one must be copied to the other.
        /// </summary>
        public static class Xml
        {
            public const string GetMarkupResult = "GetMarkupResult";
            public const string GetMarkupResults = "GetMarkupResults";
        }

        private static EntityLoader _entityLoader;
        private static FileMarkupLoader _markupLoader;

        static GetMarkupResultLoader()
        {
            _entityLoader = new EntityLoader(null);
            _markupLoader = new FileMarkupLoader();
        }

        public GetMarkupResultLoader() : base("GetMarkupResult", "GetMarkupResults")
        {

        }

        /// <summary>
        /// Reads the markup and the items separately, so either element may be missing. Items are
        /// added to the existing Items list, which must already exist, and its earlier entries are
        /// kept.
        /// </summary>
        protected override void createFromXml(XElement getMarkupResultXml, GetMarkupResult getMarkupResult)
        {
            XElement markupXml = getMarkupResultXml.Element("Markup");
            XElement markupItemsXml = getMarkupResultXml.Element("MarkupItems");
            if (markupXml != null)
            {
                getMarkupResult.Markup = _markupLoader.CreateFromXml(markupXml);
            }
            if (markupItemsXml != null)
            {
                // Only children named MarkupItem are read; any other child of the wrapper is
                // skipped.
                foreach (XElement markupItemXml in markupItemsXml.Elements("MarkupItem"))
                {
                    FileMarkupItem markupItem = new FileMarkupItem();
                    markupItem.ItemId = markupItemXml.GetString("ItemId");
                    markupItem.Contents = markupItemXml.GetString("Contents");
                    markupItem.Page = markupItemXml.GetLong("Page");
                    markupItem.AuthorName = markupItemXml.GetString("AuthorName");
                    XElement authorContactXml = markupItemXml.Element("AuthorContact");
                    if (authorContactXml != null)
                    {
                        markupItem.AuthorContactEntity = _entityLoader.CreateFromXml(authorContactXml);
                    }
                    getMarkupResult.Items.Add(markupItem);
                }
            }
        }

        /// <summary>
        /// The markup element is always written first. The MarkupItems wrapper follows only when
        /// Items is not null, and an empty list still produces an empty wrapper.
        /// </summary>
        protected override void createXml(GetMarkupResult getMarkupResult, XElement getMarkupResultXml)
        {
            XElement markupXml = _markupLoader.CreateXml(getMarkupResult.Markup);
            getMarkupResultXml.Add(markupXml);
            if (getMarkupResult.Items != null)
            {
                XElement markupItemsXml = new XElement("MarkupItems");
                foreach (var markupItem in getMarkupResult.Items)
                {
                    XElement markupItemXml = new XElement("MarkupItem");
                    markupItemXml.SetValue("ItemId", markupItem.ItemId);
                    markupItemXml.SetValue("Contents", markupItem.Contents);
                    markupItemXml.SetValue("Page", markupItem.Page);
                    markupItemXml.SetValue("AuthorName", markupItem.AuthorName);
                    if (markupItem.AuthorContactEntity != null)
                    {
                        // Named AuthorContact, the element that createFromXml reads back into
                        // AuthorContactEntity.
                        markupItemXml.Add(_entityLoader.CreateXml(markupItem.AuthorContactEntity, "AuthorContact"));
                    }

                    markupItemsXml.Add(markupItemXml);
                }
                getMarkupResultXml.Add(markupItemsXml);
            }
        }
    }
}
