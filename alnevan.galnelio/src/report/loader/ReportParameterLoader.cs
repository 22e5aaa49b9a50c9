/*
 * Reads and writes report parameters as XML through the LoaderBase hooks. The typed default Value
 * is handled by a DataHelper, which receives the parameter's DataType. The data type therefore
 * decides how the value is encoded in both directions.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.loader;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.report.loader
{
    public class ReportParameterLoader : LoaderBase<ReportParameter>
    {
        /// <summary>
        /// Created for each loader from the session given to the constructor and used for both
        /// reading and writing.
        /// </summary>
        protected DataHelper _dataHelper;

        public ReportParameterLoader(SessionInstance session)
            : base("Parameter", "Parameters", session)
        {
            _dataHelper = new DataHelper(session);
        }

        protected override void createFromXml(XElement parameterXml, ReportParameter reportParameter)
        {            
            // Any is the fallback handed to EnumHelper.Parse for both DataType and
            // ExecutionDataType.
            EntityAttributeDataType dt = EnumHelper<EntityAttributeDataType>.Parse(parameterXml.GetString("DataType"), EntityAttributeDataType.Any);
            // DataType must be assigned before Value is read, because GetDataFromXml is given
            // reportParameter.DataType; ExecutionDataType plays no part in decoding the value.
            reportParameter.DataType = dt;
            EntityAttributeDataType et = EnumHelper<EntityAttributeDataType>.Parse(parameterXml.GetString("ExecutionDataType"), EntityAttributeDataType.Any);
            reportParameter.ExecutionDataType = et;
            reportParameter.Interactive = parameterXml.GetBool("Interactive");
            reportParameter.Name = parameterXml.GetString("Name");
            reportParameter.Label = parameterXml.GetString("Label");
            reportParameter.Value = _dataHelper.GetDataFromXml(reportParameter.DataType, parameterXml);
            reportParameter.LookupListName = parameterXml.GetString("LookupListName");
            reportParameter.EntityDefName = parameterXml.GetString("EntityDefName");
            // Default is the fallback input type when parsing the InputType text.
            ParameterInputType it = EnumHelper<ParameterInputType>.Parse(parameterXml.GetString("InputType"),
                                                                         ParameterInputType.Default);
            reportParameter.InputType = it;
        }

        protected override void createXml(ReportParameter reportParameter, XElement reportParameterXml)
        {
            reportParameterXml.SetValue("DataType", reportParameter.DataType.ToString());
            reportParameterXml.SetValue("ExecutionDataType", reportParameter.ExecutionDataType.ToString());
            // Interactive is written as bool text and read back with GetBool.
            reportParameterXml.SetValue("Interactive", reportParameter.Interactive.ToString());
            reportParameterXml.SetValue("Name", reportParameter.Name);
            reportParameterXml.SetValue("Label", reportParameter.Label);
            // Value is written with the same DataType the read side uses, so both sides must agree
            // on that type for a parameter to round-trip.
            _dataHelper.SetXmlFromData(reportParameter.DataType, reportParameter.Value, reportParameterXml);
            reportParameterXml.SetValue("LookupListName", reportParameter.LookupListName);
            reportParameterXml.SetValue("EntityDefName", reportParameter.EntityDefName);
            reportParameterXml.SetValue("InputType", reportParameter.InputType.ToString());
        }
    }


}
