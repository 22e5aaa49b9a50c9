/*
 * Holds one culture's code, the cultures it imports and its list of translated labels, loaded
 * through CultureLoader. The copy constructor builds a new Labels list with a fresh copy of each
 * label, so editing the copy's labels leaves the source unchanged.
 */
using System.Collections.Generic;
using alnevan.galnelio.culture.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.culture
{
	[Loader(typeof(CultureLoader))]
	public class Culture
	{
		private string _code;
		private List<Label> _labels;
		private string _importCultures;

		public Culture()
		{
			this.Labels = new List<Label>();
		}

		public Culture(Culture culture)
		{
			this.Code = culture.Code;
			this.ImportCultures = culture.ImportCultures;
			this.Labels = new List<Label>();
			if (culture.Labels != null)
			{
				foreach (Label l in culture.Labels)
				{
					this.Labels.Add(new Label(l));
				}
			}
		}

		public string Code
		{
			get
			{
				return _code;
			}
			set
			{
				_code = value;
			}
		}

		public List<Label> Labels
		{
			get
			{
				return _labels;
			}
			set
			{
				_labels = value;
			}
		}

		public string ImportCultures
		{
			get
			{
				return _importCultures;
			}
			set
			{
				_importCultures = value;
			}
		}
	}
}
