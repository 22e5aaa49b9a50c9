/*
 * Reads and writes the GetParameterValue block: three strings, Input, Output and Parameter, each
 * stored under an XML name equal to its property name. The base loader handles the common block
 * data first, and the reader and writer stay symmetric name for name.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class GetParameterValueLoader : BlockLoader
    {
        public static class GetParameterValueXml
        {
            public const string GetParameterValue = "GetParameterValue";
            public const string GetParameterValues = "GetParameterValues";
            public const string Input = "Input";
            public const string Output = "Output";
            public const string Parameter = "Parameter";
        }

        public GetParameterValueLoader():base(GetParameterValueXml.GetParameterValue, GetParameterValueXml.GetParameterValues)
        {}

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            // The cast expects the GetParameterValue from createNew; any other type leaves action
            // null, and the next assignment throws.
            GetParameterValue action = block as GetParameterValue;
            
            action.Input = blockXml.GetString(GetParameterValueXml.Input);
            action.Output = blockXml.GetString(GetParameterValueXml.Output);
            action.Parameter = blockXml.GetString(GetParameterValueXml.Parameter);
        
        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            GetParameterValue action = block as GetParameterValue;
            // The same three names as in createFromXml, so a written block reads back with the
            // same values.
            blockXml.SetValue(GetParameterValueXml.Input, action.Input);
            blockXml.SetValue(GetParameterValueXml.Output, action.Output);
            blockXml.SetValue(GetParameterValueXml.Parameter, action.Parameter);

        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new GetParameterValue();
        }
    }
}
