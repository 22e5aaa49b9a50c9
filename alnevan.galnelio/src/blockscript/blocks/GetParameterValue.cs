/*
 * Data of a parameter-value block: the parameter name, an input name and an output name, with the
 * loader's element name as block name.
 */
using alnevan.galnelio.blockscript.blocks.loader;

namespace alnevan.galnelio.blockscript.blocks
{
    public class GetParameterValue : Block
    {
        public string Input { get; set; }
        public string Output { get; set; }
        public string Parameter { get; set; }

        public override string BlockName
        {
            get { return GetParameterValueLoader.GetParameterValueXml.GetParameterValue; }
        }
    }
}
