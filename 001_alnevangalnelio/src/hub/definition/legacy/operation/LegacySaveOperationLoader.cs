using System.Xml.Linq;


namespace alnevan.galnelio.hub.definition.legacy.operation
{
    /// <summary>
    /// Both methods have empty bodies, so a save operation keeps only the Name that the base loader
    /// reads. Actor is neither read nor written.
    /// </summary>
    public class LegacySaveOperationLoader
    {
        public LegacySaveOperationLoader() {}

        public void CreateFromXml(XElement saveOperationXml,
            LegacySaveOperation saveOperation) {}

        public void CreateXml(LegacySaveOperation saveOperation, XElement saveOperationXml) {}
    }
}
