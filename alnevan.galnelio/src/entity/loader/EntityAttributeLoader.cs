/*
 * Maps an EntityAttribute to and from XML in both directions. createFromXml reads the name and the
 * enum settings, then the value, and createXml writes them back; both hand the value to DataHelper
 * keyed by the attribute's DataType. DataType is read before the value because the value cannot be
 * parsed until its type is known.
 */
using System.Xml.Linq;
using alnevan.galnelio.data;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    public class EntityAttributeLoader : LoaderBase<EntityAttribute>
    {
        /// <summary>
        /// Built once per loader from the session and used for both reading and writing the value.
        /// </summary>
        protected DataHelper _dataHelper;

        public EntityAttributeLoader(SessionInstance session) : base("Attribute", "Attributes", session)
        {
            _dataHelper = new DataHelper(session);
        }

        protected override void createFromXml(XElement entityAttributeXml, EntityAttribute entityAttribute)
        {
            entityAttribute.Name = entityAttributeXml.GetString("Name");
            // Each enum read passes a fallback to EnumHelper. For DataType it is Text, and
            // whatever type results here decides how Value is read below.
            entityAttribute.DataType = EnumHelper<EntityAttributeDataType>.Parse(entityAttributeXml.GetString("DataType"), EntityAttributeDataType.Text);
            entityAttribute.DataState = EnumHelper<DataState>.Parse(entityAttributeXml.GetString("DataState"), DataState.Default);
            entityAttribute.DataInputSource = EnumHelper<DataInputSource>.Parse(entityAttributeXml.GetString("DataInputSource"), DataInputSource.Default);
            // ReferenceType is handled differently from the other enums: the fallback "Default"
            // goes to GetString, not to the parser.
            entityAttribute.ReferenceType = EnumHelper<EntityReferenceType>.Parse(entityAttributeXml.GetString("ReferenceType", "Default"));
            // Must run after DataType is assigned, because DataHelper chooses how to read the
            // value from that type.
            entityAttribute.Value = _dataHelper.GetDataFromXml(entityAttribute.DataType, entityAttributeXml);
            entityAttribute.DefaultMode = entityAttributeXml.GetEnum<alnevan.galnelio.data.DefaultModeType>("DefaultMode", DefaultModeType.Default);
            entityAttribute.Operation = entityAttributeXml.GetEnum<EntityAttributeOperationType>("Operation", EntityAttributeOperationType.Default);
        }

        protected override void createXml(EntityAttribute entityAttribute, XElement entityAttributeXml)
        {
            entityAttributeXml.SetValue("Name", entityAttribute.Name);
            entityAttributeXml.SetValue("DataType", entityAttribute.DataType.ToString());
            entityAttributeXml.SetValue("DataState", entityAttribute.DataState.ToString(), "Default");
            entityAttributeXml.SetValue("DataInputSource", entityAttribute.DataInputSource.ToString(), "Default");
            entityAttributeXml.SetValue("ReferenceType", entityAttribute.ReferenceType.ToString(), "Default");
            // DefaultMode and Operation are written only when they differ from Default. An
            // attribute with both at Default gets no element for either.
            if (entityAttribute.DefaultMode != DefaultModeType.Default)
                entityAttributeXml.SetValue("DefaultMode", entityAttribute.DefaultMode.ToString());

            if (entityAttribute.Operation != EntityAttributeOperationType.Default)
                entityAttributeXml.SetValue("Operation", entityAttribute.Operation, EntityAttributeOperationType.Default);

            // The value is written last, with the same DataType that createFromXml reads before
            // the value, so the pair can be read back.
            _dataHelper.SetXmlFromData(entityAttribute.DataType, entityAttribute.Value, entityAttributeXml);
        }
    }
}
