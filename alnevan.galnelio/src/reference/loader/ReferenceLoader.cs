/*
 * Reads and writes a Reference in XML under LoaderBase. Scalar values use GetString-style helpers
 * and SetValue. The Key, source file, source and reference entity sets, and composite items each
 * go through their own loader, with the file and entity sets wrapped in SourceFile, SourceEntity
 * and ReferenceEntity elements. Composite items go through one CompositeReferenceItemLoader held
 * for this loader's lifetime, and each item's nested Reference is handled by a fresh
 * ReferenceLoader, so loading follows nesting to any depth.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.file.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.reference.loader
{
    public class ReferenceLoader : LoaderBase<Reference>
    {
        #region Private Class Variables
        /// <summary>
        /// Built once per ReferenceLoader; its constructor only stores the session, so creating it
        /// here does not recurse.
        /// </summary>
        private CompositeReferenceItemLoader _itemLoader;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ReferenceLoader(SessionInstance session) : base("Reference", "References")
        {
            Session = session;
            _itemLoader = new CompositeReferenceItemLoader(session);
        }

        /// <summary>
        /// Constructor with a custom plural element name
        /// </summary>
        public ReferenceLoader(SessionInstance session, string pluralName)
            : base("Reference", pluralName)
        {
            // Same setup as the one-argument constructor; only the plural list element name passed
            // to LoaderBase differs.
            Session = session;
            _itemLoader = new CompositeReferenceItemLoader(session);
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Creates from XML.
        /// </summary>
        /// <param name="referenceXml">The reference XML.</param>
        /// <param name="reference">The reference.</param>
        protected override void createFromXml(XElement referenceXml, Reference reference)
        {

            var keyElement = referenceXml.Element("Key");
            // Without a Key element the reference keeps the key it was created with.
            if (keyElement != null)
            {
                var loader = new EntityKeyLoader();
                reference.Key = loader.CreateFromXml(keyElement);
            }

            reference.ClientId = referenceXml.GetString("ClientId");

            reference.Description = referenceXml.GetString("Description");
            // DisplayValue is also filled from the Description element; createXml writes no
            // separate display value, so after a load both hold the same text.
            reference.DisplayValue = referenceXml.GetString("Description");

            reference.IncludeOnSend = referenceXml.GetBool("IncludeOnSend");

            reference.IncludeMarkupOnSend = referenceXml.GetBool("IncludeMarkupOnSend");

            reference.OriginalInstanceId = referenceXml.GetLong("OriginalInstanceId");

            reference.SourceLastUpdated = referenceXml.GetDateTime("SourceLastUpdated");

            reference.ReferenceType = referenceXml.GetString("ReferenceType");

            // IsComposite must be set before IsCurrent. The IsCurrent setter stores a value only
            // for non-composite references, and in that case it also sets IsCurrentDisplay unless
            // that was already set explicitly.
            reference.IsComposite = referenceXml.GetBool("IsComposite");

            // For a composite this value is dropped; the getter recomputes it from Items, which
            // are loaded at the end of this method.
            reference.IsCurrent = referenceXml.GetBool("IsCurrent");

            reference.IsRemoved = referenceXml.GetBool("IsRemoved");

            reference.CompositeRequiresRender = referenceXml.GetBool("CompositeRequiresRender");

            reference.IsTemplate = referenceXml.GetBool("IsTemplate");

            reference.CreateSource = referenceXml.GetString("CreateSource");

            reference.Identifier = referenceXml.GetGuid("Identifier");

            reference.Id = referenceXml.GetLong("Id");

            // SourceFile is replaced only when both the SourceFile wrapper and its FileItem child
            // exist.
            var sourceFileElement = referenceXml.Element("SourceFile");
            if (sourceFileElement != null)
            {
                var loader = new FileItemLoader();
                var fileElement = sourceFileElement.Element("FileItem");
                if (fileElement != null)
                {
                    reference.SourceFile = loader.CreateFromXml(fileElement);
                }
            }

            var sourceElement = referenceXml.Element("SourceEntity");
            if (sourceElement != null)
            {
                var loader = new EntitySetLoader(Session);
                var entitySetElement = sourceElement.Element("EntitySet");
                reference.SourceEntity = loader.CreateFromXml(entitySetElement);
            }

            var referenceElement = referenceXml.Element("ReferenceEntity");
            if (referenceElement != null)
            {
                var loader = new EntitySetLoader(Session);
                var  entitySetElement = referenceElement.Element("EntitySet");
                reference.ReferenceEntity = loader.CreateFromXml(entitySetElement);
            }

            // Clearing first makes a load replace the items instead of appending to any the
            // reference already had.
            reference.Items.Clear();
            var compositeItemsElement = referenceXml.Element("CompositeReferenceItems");
            // A missing list element leaves the items empty.
            if (compositeItemsElement != null)
            foreach (var compItem in _itemLoader.CreateListFromXml(compositeItemsElement))
            {
                reference.Items.Add(compItem);
            }
        }

        /// <summary>
        /// Creates the XML.
        /// </summary>
        /// <param name="referenceXml">The reference XML.</param>
        /// <param name="reference">The reference.</param>
        protected override void createXml(Reference reference, XElement referenceXml)
        {
            // A null or empty key writes no Key element; on read the reference then keeps its
            // constructed key.
            if (reference.Key != null && !reference.Key.IsEmpty())
            {
                var loader = new EntityKeyLoader();
                referenceXml.Add(loader.CreateXml(reference.Key));
            }

            referenceXml.SetValue("ClientId", reference.ClientId);

            referenceXml.SetValue("Description", reference.Description);

            referenceXml.SetValue("IncludeOnSend", reference.IncludeOnSend);

            referenceXml.SetValue("IncludeMarkupOnSend", reference.IncludeMarkupOnSend);

            referenceXml.SetValue("OriginalInstanceId", reference.OriginalInstanceId);

            referenceXml.SetValue("SourceLastUpdated", reference.SourceLastUpdated);

            referenceXml.SetValue("ReferenceType", reference.ReferenceType);

            referenceXml.SetValue("IsComposite", reference.IsComposite);

            // Read through the getter, so a composite writes the value computed from its items at
            // this moment, not a stored one.
            referenceXml.SetValue("IsCurrent", reference.IsCurrent);

            referenceXml.SetValue("IsRemoved", reference.IsRemoved);

            referenceXml.SetValue("CompositeRequiresRender", reference.CompositeRequiresRender);

            referenceXml.SetValue("IsTemplate", reference.IsTemplate);

            referenceXml.SetValue("CreateSource", reference.CreateSource);

            referenceXml.SetValue("Identifier", reference.Identifier);

            referenceXml.SetValue("Id", reference.Id);

            // Written whenever SourceFile is not null, as a SourceFile element containing a
            // FileItem element, the shape createFromXml expects.
            if (reference.SourceFile != null)
            {
                var fileLoader = new FileItemLoader();
                var sourceFileXml = new XElement("SourceFile");
                sourceFileXml.Add(fileLoader.CreateXml(reference.SourceFile, "FileItem"));
                referenceXml.Add(sourceFileXml);
            }

            // HasEntity and IsReference require a non-null set with at least one entity. Empty
            // sets are therefore not written, and a later read keeps the reference's own values.
            if (reference.HasEntity)
            {
                var entitySetLoader = new EntitySetLoader(Session);
                var sourceEntityXml = new XElement("SourceEntity");
                sourceEntityXml.Add(entitySetLoader.CreateXml(reference.SourceEntity));
                referenceXml.Add(sourceEntityXml);
            }

            if (reference.IsReference)
            {
                var entitySetLoader = new EntitySetLoader(Session);
                var referenceEntityXml = new XElement("ReferenceEntity");
                referenceEntityXml.Add(entitySetLoader.CreateXml(reference.ReferenceEntity));
                referenceXml.Add(referenceEntityXml);
            }

            // The call is made whenever the list is not null, even when it is empty, under the
            // CompositeReferenceItems name that createFromXml looks for.
            if (reference.Items != null)
            {
                referenceXml.Add(_itemLoader.CreateListXml(reference.Items, "CompositeReferenceItems"));
            }

        }
        #endregion
    }
}
