/*
 * Data of a block that takes a value from an entity: a data source name or entity input, a fixed
 * attribute path or an input naming one, the data type and an output name.
 */
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class GetEntityValue : Block
    {
        public string DataSourceName { get; set; }
        public string AttributePath { get; set; }
        public string AttributePathInput { get; set; }
        public string Output { get; set; }
        public string DataType { get; set; }
        public string EntityInput { get; set; }

        public override string BlockName
        {
            get { return GetEntityValueLoader.GetEntityValueXml.GetEntityValue; }
        }
    }
}
