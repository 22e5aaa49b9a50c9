/*
 * Maps a TimeZone to and from XML under the names TimeZone and TimeZones, with its adjustments
 * nested as a list handled by AdjustmentLoader.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.timezone.loader
{
	/// <summary>
	/// TimeZoneLoader
	/// </summary>
	public class TimeZoneLoader : LoaderBase<TimeZone>
	{
		/// <summary>
		/// TimeZoneLoader
		/// </summary>
		public TimeZoneLoader() : base("TimeZone", "TimeZones")
		{
		}

		/// <summary>
		/// createFromXml
		/// </summary>
		protected override void createFromXml(XElement timeZoneXml, TimeZone timeZone)
		{
			timeZone.Id = timeZoneXml.GetLong("Id");
			timeZone.LocalizedDisplayName = timeZoneXml.GetString("LocalizedDisplayName");
			timeZone.ResourceKey = timeZoneXml.GetString("ResourceKey");
			timeZone.BaseUtcOffset = timeZoneXml.GetTimeSpan("BaseUtcOffset");
			// Without an Adjustments element, the existing list is kept rather than being replaced
			// by null or emptied.
			var adjustmentsXml = timeZoneXml.Element("Adjustments");
			if (adjustmentsXml != null)
			{
				// ToList copies the loaded items into the List type the property needs.
				timeZone.Adjustments = new AdjustmentLoader().CreateListFromXml(adjustmentsXml).ToList();
			}
		}

		/// <summary>
		/// createXml
		/// </summary>
		protected override void createXml(TimeZone timeZone, XElement timeZoneXml)
		{
			timeZoneXml.SetValue("Id", timeZone.Id);
			timeZoneXml.SetValue("LocalizedDisplayName", timeZone.LocalizedDisplayName);
			timeZoneXml.SetValue("ResourceKey", timeZone.ResourceKey);
			timeZoneXml.SetValue("BaseUtcOffset", timeZone.BaseUtcOffset);
			// AdjustmentLoader passes Adjustments to its base as the list name, the same name
			// createFromXml looks up when reading the list back.
			timeZoneXml.Add(new AdjustmentLoader().CreateListXml(timeZone.Adjustments));
		}
	}
}
