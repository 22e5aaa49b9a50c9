/*
 * A key and text pair in a culture list, together with the id of the list it belongs to.
 */
namespace alnevan.galnelio.culture
{
	public class CultureListValue
	{
		private string _keyField;
		private string _value;
		private long _cultureListId;

		public CultureListValue()
		{ }

		/// <summary>
		/// Copies KeyField and Value, while CultureListId keeps its default of zero.
		/// </summary>
		public CultureListValue(CultureListValue cultureListValue)
		{
			this.KeyField = cultureListValue.KeyField;
			this.Value = cultureListValue.Value;
		}

		public string KeyField
		{
			get
			{
				return _keyField;
			}
			set
			{
				_keyField = value;
			}
		}

		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}
		public long CultureListId
		{
			get
			{
				return _cultureListId;
			}
			set
			{
				_cultureListId = value;
			}
		}
	}
}
