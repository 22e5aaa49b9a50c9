/*
 * Maps the six AdjustmentTransition properties one-to-one onto child values of a transition
 * element, using the same names for reading and writing. AdjustmentLoader calls it with element
 * names of its own for the start and end transitions.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;


namespace alnevan.galnelio.timezone.loader
{
	/// <summary>
	/// AdjustmentTransitionLoader
	/// </summary>
	public class AdjustmentTransitionLoader : LoaderBase<AdjustmentTransition>
	{
		/// <summary>
		/// AdjustmentTransitionLoader
		/// </summary>
		public AdjustmentTransitionLoader() : base("AdjustmentTransition", "AdjustmentTransitions")
		{
		}

		/// <summary>
		/// createFromXml
		/// </summary>
		protected override void createFromXml(XElement adjustmentTransitionXml, AdjustmentTransition adjustmentTransition)
		{
			adjustmentTransition.Day = adjustmentTransitionXml.GetInt("Day");
			// DayOfWeek.Sunday is supplied as the default for this read, the only read here that
			// is given one.
			adjustmentTransition.DayOfWeek = adjustmentTransitionXml.GetEnum("DayOfWeek", DayOfWeek.Sunday);
			adjustmentTransition.IsFixedDateRule = adjustmentTransitionXml.GetBool("IsFixedDateRule");
			adjustmentTransition.Month = adjustmentTransitionXml.GetInt("Month");
			// The whole DateTime is stored and read back, not just a time span, so the date part
			// travels with it.
			adjustmentTransition.TimeOfDay = adjustmentTransitionXml.GetDateTime("TimeOfDay");
			adjustmentTransition.Week = adjustmentTransitionXml.GetInt("Week");
		}

		/// <summary>
		/// createXml
		/// </summary>
		protected override void createXml(AdjustmentTransition adjustmentTransition, XElement adjustmentTransitionXml)
		{
			adjustmentTransitionXml.SetValue("Day", adjustmentTransition.Day);
			adjustmentTransitionXml.SetValue("DayOfWeek", adjustmentTransition.DayOfWeek);
			adjustmentTransitionXml.SetValue("IsFixedDateRule", adjustmentTransition.IsFixedDateRule);
			adjustmentTransitionXml.SetValue("Month", adjustmentTransition.Month);
			adjustmentTransitionXml.SetValue("TimeOfDay", adjustmentTransition.TimeOfDay);
			adjustmentTransitionXml.SetValue("Week", adjustmentTransition.Week);
		}
	}
}
