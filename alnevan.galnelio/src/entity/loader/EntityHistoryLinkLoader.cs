/*
 * Converts an entity history link to and from XML, with one named value per property and the same
 * seven names in both directions. EntityId is read as a long, IsActive as a bool and
 * ModifiedDateTime as a date; the rest are strings. The session given to the constructor goes
 * straight to the base loader, and the per-field code here does not use it.
 */
using System.Text;

using alnevan.galnelio.entity.data;
using alnevan.galnelio.session;
using alnevan.galnelio.common;
using alnevan.galnelio.utility;

using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;
using System.Xml.Linq;

namespace alnevan.galnelio.entity.loader {
    public class EntityHistoryLinkLoader : LoaderBase<EntityHistoryLink> {

        /// <summary>
        /// The session is required by this constructor and is passed through unchanged, together
        /// with the EntityHistoryLink and EntityHistoryLinks element names.
        /// </summary>
        public EntityHistoryLinkLoader(SessionInstance session)
            : base("EntityHistoryLink", "EntityHistoryLinks", session) {
        }

        protected override void createFromXml(XElement entityHistoryLinkXml, EntityHistoryLink entityHistoryLink) {
            entityHistoryLink.AttributeLabel = entityHistoryLinkXml.GetString("AttributeLabel");
            entityHistoryLink.AttributeName = entityHistoryLinkXml.GetString("AttributeName");
            entityHistoryLink.EntityId = entityHistoryLinkXml.GetLong("EntityId");
            entityHistoryLink.IsActive = entityHistoryLinkXml.GetBool("IsActive");
            entityHistoryLink.ModifiedBy = entityHistoryLinkXml.GetString("ModifiedBy");
            entityHistoryLink.ModifiedDateTime = entityHistoryLinkXml.GetDateTime("ModifiedDateTime");
            entityHistoryLink.ShortLabel = entityHistoryLinkXml.GetString("ShortLabel");
        }

        /// <summary>
        /// Writes the values in the same order createFromXml reads them. The typed values are
        /// handed to SetValue as they are, so their text form is up to that helper.
        /// </summary>
        protected override void createXml(EntityHistoryLink entityHistoryLink, XElement entityHistoryLinkXml) {
            entityHistoryLinkXml.SetValue("AttributeLabel", entityHistoryLink.AttributeLabel);
            entityHistoryLinkXml.SetValue("AttributeName", entityHistoryLink.AttributeName);
            entityHistoryLinkXml.SetValue("EntityId", entityHistoryLink.EntityId);
            entityHistoryLinkXml.SetValue("IsActive", entityHistoryLink.IsActive);
            entityHistoryLinkXml.SetValue("ModifiedBy", entityHistoryLink.ModifiedBy);
            entityHistoryLinkXml.SetValue("ModifiedDateTime", entityHistoryLink.ModifiedDateTime);
            entityHistoryLinkXml.SetValue("ShortLabel", entityHistoryLink.ShortLabel);
        }
    }
}
