/*
 * Maps an entity definition token to and from XML as four strings: Name, Path, Token and Format.
 * The same names are used in both directions, and EntityDefLoader uses this loader for its
 * EntityDefTokens list.
 */
using System.Text;

using System.Xml.Linq;
using System.Xml.Serialization;

using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.common;
using alnevan.galnelio.utility;

using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.logging;

namespace alnevan.galnelio.entity.loader {
    public class EntityDefTokenLoader : LoaderBase<EntityDefToken> {
        /// <summary>
        /// EntityDefToken and EntityDefTokens are handed to the base loader as the element names,
        /// and no session is passed.
        /// </summary>
        public EntityDefTokenLoader() 
            : base("EntityDefToken", "EntityDefTokens") { }

        protected override void createFromXml(XElement entityDefTokenXml, EntityDefToken entityDefToken) {
            entityDefToken.Name = entityDefTokenXml.GetString("Name");
            entityDefToken.Path = entityDefTokenXml.GetString("Path");
            entityDefToken.Token = entityDefTokenXml.GetString("Token");
            entityDefToken.Format = entityDefTokenXml.GetString("Format");
        }

        /// <summary>
        /// Writes the same four names that createFromXml reads.
        /// </summary>
        protected override void createXml(EntityDefToken entityDefToken, XElement entityDefTokenXml) {
            entityDefTokenXml.SetValue("Name", entityDefToken.Name);
            entityDefTokenXml.SetValue("Path", entityDefToken.Path);
            entityDefTokenXml.SetValue("Token", entityDefToken.Token);
            entityDefTokenXml.SetValue("Format", entityDefToken.Format);
        }
    }
}
