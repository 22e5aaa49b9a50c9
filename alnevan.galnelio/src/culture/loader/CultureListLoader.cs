/*
 * Reads and writes CultureList resources as XML, with CultureListValueLoader handling each value
 * element. On load the base loader fills the shared fields, then every value element is converted
 * and appended to Values. On save the base fields are written first, then each value becomes a
 * child element.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.culture.loader
{
	public class CultureListLoader : AppResourceLoaderBase<CultureList>
	{
		public CultureListLoader()
			: base(CultureListXml.CultureList, CultureListXml.CultureLists)
		{
		}

		protected override void createFromXml(XElement cultureListXml, CultureList cultureList)
		{
			base.createFromXml(cultureListXml, cultureList);
			// Descendants skips the element itself, so a nested CultureList element is used when
			// one is present; otherwise the value elements are taken straight from cultureListXml.
			var valuesXml = (cultureListXml.Descendants(CultureListXml.CultureList).FirstOrDefault() ?? cultureListXml).Elements(CultureListXml.Value);
			var valueLoader = new CultureListValueLoader();

			foreach (XElement valueXml in valuesXml)
			{
				cultureList.Values.Add(valueLoader.CreateFromXml(valueXml));
			}
		}

		protected override void createXml(CultureList cultureList, XElement cultureListXml)
		{
			base.createXml(cultureList, cultureListXml);

			if (cultureList.Values != null)
			{
				var valueLoader = new CultureListValueLoader();

				foreach (var value in cultureList.Values)
				{
					cultureListXml.Add(valueLoader.CreateXml(value));
				}
			}
		}
	}

	public class CultureListValueLoader
	{
		/// <summary>
		/// The element text is XML-decoded on read, and CreateXml XML-encodes the value to match.
		/// </summary>
		public CultureListValue CreateFromXml(XElement cultureListValueXml)
		{
			string keyField = cultureListValueXml.GetString(CultureListXml.KeyField);
			string value = StringHelper.XmlDecode(cultureListValueXml.Value);
			CultureListValue result = new CultureListValue
			{
				KeyField = keyField,
				Value = value,
			};
			return result;
		}

		public XElement CreateXml(CultureListValue cultureListValue)
		{
			var valueXml = new XElement(CultureListXml.Value, StringHelper.XmlEncode(cultureListValue.Value));
			// An empty or null KeyField is left out, so the element then carries only the text.
			if (!string.IsNullOrEmpty(cultureListValue.KeyField))
			{
				valueXml.SetValue(CultureListXml.KeyField, cultureListValue.KeyField);
			}
			return valueXml;
		}
	}
}
