/*
 * Maps an Adjustment to and from XML under the names Adjustment and Adjustments. The dates and the
 * delta are stored as child values, and each transition is a nested element written and read by a
 * fresh AdjustmentTransitionLoader.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.timezone.loader
{
	/// <summary>
	/// AdjustmentLoader
	/// </summary>
	public class AdjustmentLoader: LoaderBase<Adjustment>
	{
		/// <summary>
		/// AdjustmentLoader
		/// </summary>
		public AdjustmentLoader() : base("Adjustment", "Adjustments")
		{
		}

		/// <summary>
		/// createFromXml
		/// </summary>
		protected override void createFromXml(XElement adjustmentXml, Adjustment adjustment)
		{
			adjustment.DateEnd = adjustmentXml.GetDateTime("DateEnd");
			adjustment.DateStart = adjustmentXml.GetDateTime("DateStart");
			adjustment.DaylightDelta = adjustmentXml.GetTimeSpan("DaylightDelta");

			// A missing transition element is skipped and leaves the property untouched, which on
			// a newly built Adjustment is null.
			var daylightTransitionStartXml = adjustmentXml.Element("DaylightTransitionStart");
			if (daylightTransitionStartXml != null)
			{
				// The child element is handed over whole; on write, CreateXml is given the same
				// name, DaylightTransitionStart, so both sides agree on it.
				adjustment.DaylightTransitionStart = new AdjustmentTransitionLoader().CreateFromXml(daylightTransitionStartXml);
			}

			var daylightTransitionEndXml = adjustmentXml.Element("DaylightTransitionEnd");
			if (daylightTransitionEndXml != null)
			{
				adjustment.DaylightTransitionEnd = new AdjustmentTransitionLoader().CreateFromXml(daylightTransitionEndXml);
			}
		}

		/// <summary>
		/// createXml
		/// </summary>
		protected override void createXml(Adjustment adjustment, XElement adjustmentXml)
		{
			adjustmentXml.SetValue("DateStart", adjustment.DateStart);
			adjustmentXml.SetValue("DateEnd", adjustment.DateEnd);
			adjustmentXml.SetValue("DaylightDelta", adjustment.DaylightDelta);
			// A null transition writes no element, which createFromXml reads back as null.
			adjustmentXml.Add(adjustment.DaylightTransitionStart != null ? new AdjustmentTransitionLoader().CreateXml(adjustment.DaylightTransitionStart, "DaylightTransitionStart") : null);
			// LINQ to XML ignores a null passed to Add, so the conditional needs no separate
			// branch.
			adjustmentXml.Add(adjustment.DaylightTransitionEnd != null ? new AdjustmentTransitionLoader().CreateXml(adjustment.DaylightTransitionEnd, "DaylightTransitionEnd") : null);
		}
	}
}
