/*
 * Reads and writes the GetEntityValue block. It has six string values: DataSourceName,
 * AttributePath, AttributePathInput, Output, DataType and EntityInput. Each is stored under an XML
 * name equal to its property name, with no nested elements. The base loader handles the common
 * block data first in both directions. The reader and the writer list the same six names in the
 * same order, so a field added to one method must also be added to the other.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.blockscript.blocks.loader
{
    public class GetEntityValueLoader : BlockLoader
    {
        public static class GetEntityValueXml
        {
            public const string GetEntityValue = "GetEntityValue";
            public const string GetEntityValues = "GetEntityValues";
            public const string DataSourceName = "DataSourceName";
            public const string AttributePath = "AttributePath";
            public const string AttributePathInput = "AttributePathInput";
            public const string Output = "Output";
            public const string DataType = "DataType";
            public const string EntityInput = "EntityInput";
        }

        public GetEntityValueLoader():base(GetEntityValueXml.GetEntityValue, GetEntityValueXml.GetEntityValues)
        {}

        protected override void createFromXml(XElement blockXml, Block block)
        {
            base.createFromXml(blockXml, block);
            // Relies on block being the GetEntityValue that createNew returns; any other type
            // leaves action null, and the first assignment throws.
            GetEntityValue action = block as GetEntityValue;
            
            action.DataSourceName = blockXml.GetString(GetEntityValueXml.DataSourceName);            
            // AttributePath and AttributePathInput are both read as they stand; this loader does
            // not decide which one takes effect.
            action.AttributePath = blockXml.GetString(GetEntityValueXml.AttributePath);
            action.AttributePathInput = blockXml.GetString(GetEntityValueXml.AttributePathInput);
            action.Output = blockXml.GetString(GetEntityValueXml.Output);          
            action.DataType = blockXml.GetString(GetEntityValueXml.DataType);
            action.EntityInput = blockXml.GetString(GetEntityValueXml.EntityInput);
         
        

        }
        protected override void createXml(Block block, XElement blockXml)
        {
            base.createXml(block, blockXml);
            GetEntityValue action = block as GetEntityValue;
            // Each value is written under the same name it is read from in createFromXml, which
            // keeps the round trip lossless for these six strings.
            blockXml.SetValue(GetEntityValueXml.DataSourceName, action.DataSourceName);
            blockXml.SetValue(GetEntityValueXml.AttributePath, action.AttributePath);  
            blockXml.SetValue(GetEntityValueXml.AttributePathInput, action.AttributePathInput);
            blockXml.SetValue(GetEntityValueXml.Output, action.Output);
            blockXml.SetValue(GetEntityValueXml.DataType, action.DataType);
            blockXml.SetValue(GetEntityValueXml.EntityInput, action.EntityInput);

        }
        protected override Block createNew(XElement appResourceXml)
        {
            return new GetEntityValue();
        }
    }
}
