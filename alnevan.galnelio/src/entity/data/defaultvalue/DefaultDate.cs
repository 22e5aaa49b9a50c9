using System;

namespace alnevan.galnelio.entity.data.defaultvalue {
	/// <summary>
	/// Either a fixed date, or a date relative to today moved by OffsetValue units of OffSetEnum
	/// (Day, Week, Month or Year).
	/// </summary>
	public class DefaultDate : DefaultValueBase {
		public bool IsRelativeDate { get; set; }
		public string OffSetEnum { get; set; }
		public int OffsetValue { get; set; }
		public DateTime? AbsoluteDate { get; set; }

		/// <summary>
		/// An empty or unreadable absoluteDate leaves AbsoluteDate null.
		/// </summary>
		public DefaultDate(bool isRelativeDate, string offsetEnum, int offsetValue, string absoluteDate) {
			DataType = EntityAttributeDataType.Date;
			IsRelativeDate = isRelativeDate;
			OffSetEnum = offsetEnum;
			OffsetValue = offsetValue;
			DateTime date;
			if (!string.IsNullOrEmpty(absoluteDate) && DateTime.TryParse(absoluteDate, out date)) {
				AbsoluteDate = date;
			}
		}

		public DefaultDate(DefaultDate defaultDate) : this(defaultDate.IsRelativeDate, defaultDate.OffSetEnum, defaultDate.OffsetValue, null) {
			AbsoluteDate = defaultDate.AbsoluteDate;
			CultureCode = defaultDate.CultureCode;
			Remove = defaultDate.Remove;
		}

		public override object Value() {
			if (!IsRelativeDate) {
				return AbsoluteDate;
			}

			var today = DateTime.Today;
			switch ((OffSetEnum ?? string.Empty).ToLowerInvariant()) {
				case "day":
					return today.AddDays(OffsetValue);
				case "week":
					return today.AddDays(7 * OffsetValue);
				case "month":
					return today.AddMonths(OffsetValue);
				case "year":
					return today.AddYears(OffsetValue);
				default:
					return today;
			}
		}
	}
}
