/*
 * Converts FieldWire sync settings to and from XML. CreateFromXml reads seven named values from
 * the given element and builds the settings object in one initializer. CreateXml writes the same
 * seven values as attributes of a new FieldWireSettings element.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.fieldwire
{
    ///<summary>
    /// Object loaderFactory for FieldWireSettings
    ///</summary>
    public class FieldWireSettingsLoader
    {
        ///<summary>
        ///Creates and returns a new FieldWireSettings
        ///</summary>
        ///<param name="fieldWireSettingsXml">The Xml from which to create the new FieldWireSettings.</param>
        ///<returns>Return FieldWireSettings created from xml.</returns>
        public FieldWireSettings CreateFromXml(XElement fieldWireSettingsXml)
        {
            // The element's own name is not checked, so any element that carries these names can
            // be read.
            long folderPartitionId = fieldWireSettingsXml.GetLong("FolderPartitionId");
            long fieldWireSyncAccountId = fieldWireSettingsXml.GetLong("FieldWireSyncAccountId");
            string accountLabel = fieldWireSettingsXml.GetString("FieldWireSyncAccountLabel");
            string accountKey = fieldWireSettingsXml.GetString("FieldWireSyncAccountKey");
            DateTime lastSyncDateTime = fieldWireSettingsXml.GetDateTime("LastSyncDateTime");
            bool syncWithFieldWire = fieldWireSettingsXml.GetBool("SyncWithFieldWire");
            bool isFieldWireInstalled = fieldWireSettingsXml.GetBool("IsFieldWireInstalled");

            // Every value is converted into a local before the object is built, so a failing
            // conversion stops the load before any settings object exists.
            FieldWireSettings fieldWireSettings = new FieldWireSettings
            {
                FolderPartitionId = folderPartitionId,
                FieldWireSyncAccountId = fieldWireSyncAccountId,
                FieldWireSyncAccountKey = accountKey,
                FieldWireSyncAccountLabel = accountLabel,
                LastSyncDateTime = lastSyncDateTime,
                SyncWithFieldWire = syncWithFieldWire,
                IsFieldWireInstalled = isFieldWireInstalled
            };
            return fieldWireSettings;
        }

        ///<summary>
        /// Takes the given FieldWireSettings and returns the Xml representing it.
        ///</summary>
        ///<param name="fieldWireSettings">FieldWireSettings to be represented in xml.</param>
        ///<returns>Returns the xml which represents the given FieldWireSettings.</returns>
        public XElement CreateXml(FieldWireSettings fieldWireSettings)
        {
            // Attributes are written in a different order than they are read, which does not
            // matter because reads go by name.
            XElement fieldWireSettingsXml = new XElement("FieldWireSettings");
            // SetAttributeValue formats values with XmlConvert, so booleans become "true" or
            // "false" and dates become XML date-time text. A null string removes the attribute
            // instead of writing an empty one.
            fieldWireSettingsXml.SetAttributeValue("FolderPartitionId", fieldWireSettings.FolderPartitionId);
            fieldWireSettingsXml.SetAttributeValue("LastSyncDateTime", fieldWireSettings.LastSyncDateTime);
            fieldWireSettingsXml.SetAttributeValue("FieldWireSyncAccountId", fieldWireSettings.FieldWireSyncAccountId);
            fieldWireSettingsXml.SetAttributeValue("FieldWireSyncAccountKey", fieldWireSettings.FieldWireSyncAccountKey);
            fieldWireSettingsXml.SetAttributeValue("FieldWireSyncAccountLabel", fieldWireSettings.FieldWireSyncAccountLabel);
            fieldWireSettingsXml.SetAttributeValue("SyncWithFieldWire", fieldWireSettings.SyncWithFieldWire);
            fieldWireSettingsXml.SetAttributeValue("IsFieldWireInstalled", fieldWireSettings.IsFieldWireInstalled);
            return fieldWireSettingsXml;
        }

    }
}
