/*
 * Groups several Culture objects with a shared ImportCultures value as one app resource. The copy
 * constructor copies each culture through the Culture copy constructor, so the new collection
 * shares no Culture or Label objects with the source. A null source list gives an empty list.
 */
using System.Collections.Generic;
using alnevan.galnelio.appresource;
using alnevan.galnelio.culture.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.culture
{
	public class CultureCollection : AppResourceBase
	{
		private string _importCultures;
		private List<Culture> _cultures;

		public CultureCollection()
		{
			this.Cultures = new List<Culture>();
		}

		public CultureCollection(CultureCollection cultureCollection)
			: base(cultureCollection)
		{
			this.ImportCultures = cultureCollection.ImportCultures;
			this.Cultures = new List<Culture>();
			if (cultureCollection.Cultures != null)
				foreach (Culture c in cultureCollection.Cultures)
				{
					this.Cultures.Add(new Culture(c));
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

		public List<Culture> Cultures
		{
			get
			{
				return _cultures;
			}
			set
			{
				_cultures = value;
			}
		}
				
	}
}
