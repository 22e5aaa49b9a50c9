/*
 * Maps a KeyedEntitySet, a key paired with an entity set, to and from XML. The entity set itself
 * is delegated to an EntitySetLoader built from this loader's Session.
 */
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.app.loader
{
    public class KeyedEntitySetLoader : LoaderBase<KeyedEntitySet>
    {
        /// <summary>
        /// Gives the base no session, so the EntitySetLoader below is built with whatever Session
        /// the base then holds.
        /// </summary>
        public KeyedEntitySetLoader()
            :base("KeyedEntitySet", "KeyedEntitySets")
        { }

        public KeyedEntitySetLoader(SessionInstance session)
            : base("KeyedEntitySet", "KeyedEntitySets", session)
        { }

        #region Projection Methods

        protected override void createXml(KeyedEntitySet appEntitySet, XElement appEntitySetXml)
        {
            appEntitySetXml.SetValue("Key", appEntitySet.Key);

            // When Entities is null, only the Key is written.
            if (appEntitySet.Entities != null)
            {
                EntitySetLoader loader = new EntitySetLoader(this.Session);
                appEntitySetXml.Add(loader.CreateXml(appEntitySet.Entities));
            }
        }

        protected override void createFromXml(XElement appEntitySetXml, KeyedEntitySet appEntitySet)
        {
            appEntitySet.Key = appEntitySetXml.GetString("Key");
            
            // The nested set is read only from a child named EntitySet, so
            // EntitySetLoader.CreateXml must produce that name for a round trip to work. Without
            // that child, Entities is left as it was.
            XElement entitySetXml = appEntitySetXml.Element("EntitySet");
            if (entitySetXml != null)
            {
                EntitySetLoader loader = new EntitySetLoader(this.Session);
                appEntitySet.Entities = loader.CreateFromXml(entitySetXml);
            }
        }

        #endregion Projection Methods
    }
}
