/*
 * Converts Culture objects and whole culture collections between objects and XML.
 * CreateListFromXml reads the collection-level settings from the Cultures element, then converts
 * each Culture child in document order through the inherited CreateFromXml. CreateListXml does the
 * reverse. Labels are stored in a Labels element, one Label element per entry, with the key kept
 * apart from the element text.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.culture.loader;

namespace alnevan.galnelio.culture.loader
{
	public class CultureLoader : LoaderBase<Culture>
	{
		public CultureLoader()
			: base(CultureXml.Culture, CultureXml.Cultures)
		{
		}

		public CultureCollection CreateListFromXml(XElement culturesXml)
		{
			CultureCollection result = new CultureCollection();
			result.ImportCultures = culturesXml.GetString(CultureXml.ImportCultures);
			result.IsProtected = culturesXml.GetBool("IsProtected");
			// The second arguments are the fallback values passed to GetString: Default for
			// AppHostType and an empty string for Name.
			result.AppHostType = culturesXml.GetString("AppHostType", "Default");
			result.Name = culturesXml.GetString("Name", string.Empty);
			foreach (XElement x in culturesXml.Elements(CultureXml.Culture))
			{
				result.Cultures.Add(this.CreateFromXml(x));
			}
			return result;
		}

		public XElement CreateListXml(CultureCollection cultures)
		{
			var result = new XElement(CultureXml.Cultures);
			result.SetValue(CultureXml.ImportCultures, cultures.ImportCultures);
			result.SetValue("IsProtected", cultures.IsProtected, false);
			result.SetValue("AppHostType", cultures.AppHostType);
			result.SetValue("Name", cultures.Name);
			foreach (Culture culture in cultures.Cultures)
			{
				result.Add(CreateXml(culture));
			}
			return result;
		}

		protected override void createFromXml(XElement appResourceXml, Culture appResource)
		{
			appResource.Code = appResourceXml.GetString(CultureXml.Code);
			appResource.ImportCultures = appResourceXml.GetString(CultureXml.ImportCultures);
            XElement labelsXml = appResourceXml.Element(CultureXml.Labels);
			if (labelsXml != null)
			{
				foreach (XElement labelXml in labelsXml.Elements(CultureXml.Label))
				{
					Label label = new Label();
                    label.Key = labelXml.GetString(CultureXml.Key);
					// The label text is the element's own text, while the key is read through
					// GetString.
					label.Value = labelXml.Value;
					// Appends to the Labels list that the Culture constructor creates, so a
					// missing Labels element just leaves that list empty.
					appResource.Labels.Add(label);
				}
			}
		}

		protected override void createXml(Culture appResource, XElement appResourceXml)
		{
			appResourceXml.SetValue(CultureXml.Code, appResource.Code);
			appResourceXml.SetValue(CultureXml.ImportCultures, appResource.ImportCultures);
            // A Labels element is written only when there is at least one label. Reading tolerates
            // its absence, so an empty list round-trips as an empty list.
            if (appResource.Labels != null && appResource.Labels.Count > 0)
			{
                XElement labelsXml = new XElement(CultureXml.Labels);
				foreach (Label l in appResource.Labels)
				{
                    XElement labelXml = new XElement(CultureXml.Label);
                    labelXml.SetValue(CultureXml.Key, l.Key);
					labelXml.Value = l.Value;
					labelsXml.Add(labelXml);
				}
                appResourceXml.Add(labelsXml);
			}
		}
	}

	public class CultureXml
	{
		public const string Culture = "Culture";
		public const string Cultures = "Cultures";
		public const string Code = "Code";
		public const string ImportCultures = "ImportCultures";
		public const string Labels = "Labels";
		public const string Label = "Label";
		public const string Key = "Key";
	}
}
