/*
 * Maps a save operation's Actor value to and from its XML element; Name is read and written by
 * LegacyHubOperationLoader, so this loader handles only Actor.
 */
using System.Xml.Linq;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.hub.definition.legacy.operation
{
    public class LegacySaveOperationLoader
    {
        public LegacySaveOperationLoader() {}

        public void CreateFromXml(XElement saveOperationXml,
            LegacySaveOperation saveOperation)
        {
            saveOperation.Actor = saveOperationXml.GetString("Actor");
        }

        public void CreateXml(LegacySaveOperation saveOperation, XElement saveOperationXml)
        {
            saveOperationXml.SetValue("Actor", saveOperation.Actor);
        }
    }
}
