/*
 * Reads and writes one composite reference item in XML, under the element names
 * CompositeReferenceItem and CompositeReferenceItems given to LoaderBase. Scalar values go through
 * GetString-style helpers and SetValue, the Key through EntityKeyLoader, and a nested Reference
 * through a new ReferenceLoader. ReferenceLoader in turn uses this loader for its own items, so
 * the two recurse into each other to follow nested composites.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.reference.loader
{
    public class CompositeReferenceItemLoader : LoaderBase<CompositeReferenceItem>
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CompositeReferenceItemLoader(SessionInstance session)
            : base("CompositeReferenceItem", "CompositeReferenceItems")
        {
            // Kept so that each nested ReferenceLoader created below receives the same session.
            Session = session;
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Creates from XML.
        /// </summary>
        /// <param name="referenceXml">The reference XML.</param>
        /// <param name="reference">The reference.</param>
        protected override void createFromXml(XElement referenceXml, CompositeReferenceItem reference)
        {
            var keyElement = referenceXml.Element("Key");
            // Without a Key element the item keeps whatever key it already had.
            if (keyElement != null)
            {
                var loader = new EntityKeyLoader();
                reference.Key = loader.CreateFromXml(keyElement);
            }

            reference.ClientId = referenceXml.GetString("ClientId");

            reference.DisplayOrder = referenceXml.GetInt("DisplayOrder");

            reference.IncludeInComposite = referenceXml.GetBool("IncludeInComposite");

            reference.ReferenceOriginalInstanceId = referenceXml.GetLong("ReferenceOriginalInstanceId");

            reference.IsChildReference = referenceXml.GetBool("IsChildReference");

            var referenceElement = referenceXml.Element("Reference");
            if (referenceElement != null)
            {
                // Created here per call, not in the constructor: ReferenceLoader's constructor
                // itself builds a CompositeReferenceItemLoader, so doing this at construction
                // would loop between the two constructors.
                var loader = new ReferenceLoader(Session);
                reference.ItemReference = loader.CreateFromXml(referenceElement);
            }
        }

        /// <summary>
        /// Creates the XML.
        /// </summary>
        /// <param name="referenceXml">The reference XML.</param>
        /// <param name="reference">The reference.</param>
        protected override void createXml(CompositeReferenceItem reference, XElement referenceXml)
        {
            // A null or empty key writes no Key element, and createFromXml then leaves the key
            // unchanged on read.
            if (reference.Key != null && !reference.Key.IsEmpty())
            {
                var loader = new EntityKeyLoader();
                referenceXml.Add(loader.CreateXml(reference.Key));
            }

            referenceXml.SetValue("ClientId", reference.ClientId);

            referenceXml.SetValue("DisplayOrder", reference.DisplayOrder);

            referenceXml.SetValue("ReferenceOriginalInstanceId", reference.ReferenceOriginalInstanceId);

            referenceXml.SetValue("IncludeInComposite", reference.IncludeInComposite);

            referenceXml.SetValue("IsChildReference", reference.IsChildReference);

            // Omitted when there is no nested reference, and reading it back then leaves
            // ItemReference as the new item had it.
            if (reference.ItemReference != null)
            {
                var referenceLoader = new ReferenceLoader(Session);
                referenceXml.Add(referenceLoader.CreateXml(reference.ItemReference));
            }
        }
        #endregion
    }
}
