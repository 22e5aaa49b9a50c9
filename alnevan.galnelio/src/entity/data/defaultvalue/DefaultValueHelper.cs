/*
 * Copies a default value by testing its runtime type against the known default classes and calling
 * the matching copy constructor.
 */
namespace alnevan.galnelio.entity.data.defaultvalue {
	public static class DefaultValueHelper {
		public static DefaultValueBase Copy(DefaultValueBase defaultValueBase) {
			if (defaultValueBase == null) {
				return null;
			}

			if (defaultValueBase is DefaultBoolean) {
				return new DefaultBoolean(defaultValueBase as DefaultBoolean);
			}

			if (defaultValueBase is DefaultInteger) {
				return new DefaultInteger(defaultValueBase as DefaultInteger);
			}

			if (defaultValueBase is DefaultDate) {
				return new DefaultDate(defaultValueBase as DefaultDate);
			}

			if (defaultValueBase is DefaultEntity) {
				return new DefaultEntity(defaultValueBase as DefaultEntity);
			}

			if (defaultValueBase is DefaultText) {
				return new DefaultText(defaultValueBase as DefaultText);
			}

			if (defaultValueBase is DefaultNumber) {
				return new DefaultNumber(defaultValueBase as DefaultNumber);
			}

			if (defaultValueBase is DefaultCurrency) {
				return new DefaultCurrency(defaultValueBase as DefaultCurrency);
			}

			// A null input and a type not tested above both yield null. The tests run in order, so
			// if one listed type derived from another, the earlier test would decide.
			return null;
		}
	}
}
