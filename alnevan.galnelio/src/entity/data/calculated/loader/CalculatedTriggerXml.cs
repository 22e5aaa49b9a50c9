/*
 * XML names for calculated triggers. Each value matches its identifier, including the plural
 * CalculatedTriggers beside the singular CalculatedTrigger.
 */
namespace alnevan.galnelio.entity.data.calculated.loader
{
    public static class CalculatedTriggerXml
    {
        public const string CalculatedTriggers = "CalculatedTriggers";
        public const string CalculatedTrigger = "CalculatedTrigger";
        public const string LinkAttributeName = "LinkAttributeName";
        public const string TriggerAttributeName = "TriggerAttributeName";
        public const string TriggerEntityDefName = "TriggerEntityDefName";
        public const string TriggerType = "TriggerType";
    }
}
