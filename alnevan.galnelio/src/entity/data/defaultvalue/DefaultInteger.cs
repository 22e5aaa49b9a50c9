/*
 * A fixed long default for an Integer attribute; Value returns the boxed Integer, and the copy
 * constructor also carries CultureCode and Remove.
 */
namespace alnevan.galnelio.entity.data.defaultvalue {
	public class DefaultInteger : DefaultValueBase {
		public long Integer { get; set; }

		public DefaultInteger(long integer) {
			DataType = EntityAttributeDataType.Integer;
			Integer = integer;
		}

		public DefaultInteger(DefaultInteger defaultInteger) : this(defaultInteger.Integer) {
			CultureCode = defaultInteger.CultureCode;
			Remove = defaultInteger.Remove;
		}

		public override object Value() {
			return Integer;
		}
	}
}
