/*
 * Describes one report parameter: its name, label, value, declared and execution data types, input
 * type, and the lookup list and entity definition it may refer to. Three constructors build it: an
 * empty one that starts the data type at Text, one from a given data type, and a copy constructor.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.report
{
    public class ReportParameter 
    {
        private EntityAttributeDataType _dataType;
        private bool _interactive;
        private string _name;
        private string _label;
        /// <summary>
        /// Holds any boxed or reference value; nothing here checks its type against DataType.
        /// </summary>
        private object _value;
        private EntityAttributeDataType _executionDataType;
        private enums.ParameterInputType _inputType;
        private string _lookupListName;
        private string _entityDefName;

        /// <summary>
        /// New parameters start as Text; the other fields keep their defaults, such as null strings
        /// and Interactive false.
        /// </summary>
        public ReportParameter() {
			DataType = EntityAttributeDataType.Text;
		}

        public EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        public bool Interactive
        {
            get { return _interactive; }
            set { _interactive = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public EntityAttributeDataType ExecutionDataType
        {
            get { return _executionDataType; }
            set { _executionDataType = value; }
        }

        public alnevan.galnelio.report.enums.ParameterInputType InputType
        {
            get { return _inputType; }
            set { _inputType = value; }
        }

        public string LookupListName
        {
            get { return _lookupListName; }
            set { _lookupListName = value; }
        }

        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        /// <summary>
        /// Copies all nine fields; Value is an object reference, so a mutable value is shared
        /// between source and copy.
        /// </summary>
        public ReportParameter(ReportParameter reportParameter)
        {
            this.DataType = reportParameter.DataType;
            this.Interactive = reportParameter.Interactive;
            this.Name = reportParameter.Name;
            this.Label = reportParameter.Label;
            this.Value = reportParameter.Value;
            this.ExecutionDataType = reportParameter.ExecutionDataType;
            this.LookupListName = reportParameter.LookupListName;
            this.EntityDefName = reportParameter.EntityDefName;
            this.InputType = reportParameter.InputType;
        }

		/// <summary>
		/// Sets only DataType; ExecutionDataType and InputType keep their enum defaults and are not
		/// set from dataType.
		/// </summary>
		public ReportParameter(EntityAttributeDataType dataType)
		{
			this.DataType = dataType;
		}
    }
}
