/*
 * Reads and writes the GetControlValue block: four strings (ControlName, Output, DataType and
 * DataPath) and a Scope of type ControlNameScope. The strings map directly to elements of the same
 * names. The scope goes through GetEnum on reading and through ToString on writing, with
 * ControlNameScope.Default supplied on both sides.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class GetControlValueLoader : BlockLoader
    {
        public static class GetControlValueXml
        {
            public const string GetControlValue = "GetControlValue";
            public const string GetControlValues = "GetControlValues";
            public const string ControlName = "ControlName";
            public const string Output = "Output";
            public const string DataType = "DataType";
            public const string DataPath = "DataPath";
            public const string Scope = "Scope";
        }

        public GetControlValueLoader():base(GetControlValueXml.GetControlValue, GetControlValueXml.GetControlValues)
        {}

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            // The cast assumes the GetControlValue from createNew; otherwise action is null, and
            // the first assignment throws.
            GetControlValue action = block as GetControlValue;

            action.ControlName = blockXml.GetString(GetControlValueXml.ControlName);
            action.Output = blockXml.GetString(GetControlValueXml.Output);
            action.DataType = blockXml.GetString(GetControlValueXml.DataType);
            action.DataPath = blockXml.GetString(GetControlValueXml.DataPath);
            // ControlNameScope.Default is given to GetEnum as the fallback here and to SetValue
            // below as the default. This keeps the read and write directions consistent about that
            // member.
            action.Scope = blockXml.GetEnum(GetControlValueXml.Scope, ControlNameScope.Default);
        
        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            GetControlValue action = block as GetControlValue;
            blockXml.SetValue(GetControlValueXml.ControlName, action.ControlName);
            blockXml.SetValue(GetControlValueXml.Output, action.Output);
            blockXml.SetValue(GetControlValueXml.DataType, action.DataType);
            blockXml.SetValue(GetControlValueXml.DataPath, action.DataPath);
            // The scope is stored by its member name through ToString, so renaming a
            // ControlNameScope member changes the text that gets written.
            blockXml.SetValue(GetControlValueXml.Scope, action.Scope.ToString(), ControlNameScope.Default.ToString());

        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new GetControlValue();
        }
    }
}
