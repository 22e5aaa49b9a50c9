/*
 * Base of the default value types: it holds a data type, a culture code and a Remove flag, and its
 * ToString returns the text of the XML built by DefaultValueLoader.
 */
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.entity.data.defaultvalue {
	public partial class DefaultValueBase : IDefaultValueBase {
		private EntityAttributeDataType _dataType;
		private string _cultureCode;
		private bool _remove;

		public EntityAttributeDataType DataType {
			get { return _dataType; }
			set { _dataType = value; }
		}

		public string CultureCode {
			get { return _cultureCode; }
			set { _cultureCode = value; }
		}

		public override string ToString() {
			return new DefaultValueLoader().CreateXml(this).ToString();
		}

		/// <summary>
		/// Relies on the overridable Value(); an instance of this base class, whose Value() returns
		/// null, is always empty.
		/// </summary>
		public virtual bool IsEmpty() {
			return Value() == null;
		}

		/// <summary>
		/// The value the default gives; each default type overrides it.
		/// </summary>
		public virtual object Value() {
			return null;
		}

		public bool Remove {
			get { return _remove; }
			set { _remove = value; }
		}
	}
}
