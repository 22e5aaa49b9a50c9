/*
 * Holds a list of culture list values plus a selected value, loaded through CultureListLoader. The
 * copy constructor rebuilds Values with a fresh copy of each entry and leaves SelectedValue null.
 * A source with null Values gives an empty list.
 */
using System.Collections.Generic;
using alnevan.galnelio.culture.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.culture
{
	[Loader(typeof(CultureListLoader))]
	public class CultureList : AppResourceBase
	{
		private CultureListValue _selectedValue = null;
		private List<CultureListValue> _values;

		public CultureList()
		{
			this.Values = new List<CultureListValue>();
		}

		public CultureList(CultureList cultureList, bool copyKeys)
			: base(cultureList)
		{
			this.Values = new List<CultureListValue>();
			if (cultureList.Values != null)
				foreach (CultureListValue v in cultureList.Values)
				{
					this.Values.Add(new CultureListValue(v));
				}
		}

		public CultureListValue SelectedValue
		{
			get
			{
				return _selectedValue;
			}
			set
			{
				_selectedValue = value;
			}
		}

		public List<CultureListValue> Values
		{
			get
			{
				return _values;
			}
			set
			{
				_values = value;
			}
		}
	}
}
