/*
 * A fixed decimal default for a Currency attribute; Value returns the boxed Amount, and the copy
 * constructor also carries CultureCode and Remove across.
 */
namespace alnevan.galnelio.entity.data.defaultvalue {
	public class DefaultCurrency : DefaultValueBase {
		public decimal Amount { get; set; }

		public DefaultCurrency(decimal amount) {
			DataType = EntityAttributeDataType.Currency;
			Amount = amount;
		}

		public DefaultCurrency(DefaultCurrency defaultCurrency) : this(defaultCurrency.Amount) {
			CultureCode = defaultCurrency.CultureCode;
			Remove = defaultCurrency.Remove;
		}

		public override object Value() {
			return Amount;
		}
	}
}
