/*
 * A fixed Boolean default for a Boolean attribute; Value returns the stored flag, and the copy
 * constructor also carries CultureCode and Remove.
 */
namespace alnevan.galnelio.entity.data.defaultvalue {
	public class DefaultBoolean : DefaultValueBase {
		public bool Boolean { get; set; }

		public DefaultBoolean(bool boolean) {
			DataType = EntityAttributeDataType.Boolean;
			Boolean = boolean;
		}

		public DefaultBoolean(DefaultBoolean defaultBoolean) : this(defaultBoolean.Boolean) {
			CultureCode = defaultBoolean.CultureCode;
			Remove = defaultBoolean.Remove;
		}

		public override object Value() {
			return Boolean;
		}
	}
}
