/*
 * A fixed decimal default for a Number attribute; Value returns the boxed Number, and the copy
 * constructor also carries CultureCode and Remove.
 */
namespace alnevan.galnelio.entity.data.defaultvalue {
	public class DefaultNumber : DefaultValueBase {
		public decimal Number { get; set; }

		public DefaultNumber(decimal number) {
			DataType = EntityAttributeDataType.Number;
			Number = number;
		}

		public DefaultNumber(DefaultNumber defaultNumber) : this(defaultNumber.Number) {
			CultureCode = defaultNumber.CultureCode;
			Remove = defaultNumber.Remove;
		}

		public override object Value() {
			return Number;
		}
	}
}
