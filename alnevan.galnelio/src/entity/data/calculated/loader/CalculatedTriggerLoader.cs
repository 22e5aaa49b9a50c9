/*
 * Maps CalculatedTrigger to and from XML as four named values that match the property names. The
 * trigger type is stored as its enum name through ToString and turned back by EnumHelper.Parse,
 * with CalculatedTriggerType.Default passed for a missing or unknown name.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.data.calculated;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.data.calculated.loader {
	public class CalculatedTriggerLoader : LoaderBase<CalculatedTrigger> {
		public CalculatedTriggerLoader( SessionInstance session )
			: base( "CalculatedTrigger", "CalculatedTriggers", session ) { }

		protected override void createFromXml( XElement calculatedTriggerXml, CalculatedTrigger calculatedTrigger ) {
			calculatedTrigger.LinkAttributeName = calculatedTriggerXml.GetString( "LinkAttributeName" );
			calculatedTrigger.TriggerAttributeName = calculatedTriggerXml.GetString( "TriggerAttributeName" );
			calculatedTrigger.TriggerEntityDefName = calculatedTriggerXml.GetString( "TriggerEntityDefName" );
			calculatedTrigger.TriggerType = EnumHelper<CalculatedTriggerType>.Parse( calculatedTriggerXml.GetString( "TriggerType" ),
				CalculatedTriggerType.Default );
		}

		/// <summary>
		/// Writes the same four names that createFromXml reads, so a trigger round-trips; renaming
		/// one side alone would lose that value on reload.
		/// </summary>
		protected override void createXml( CalculatedTrigger calculatedTrigger, XElement calculatedTriggerXml ) {
			calculatedTriggerXml.SetValue( "LinkAttributeName", calculatedTrigger.LinkAttributeName );
			calculatedTriggerXml.SetValue( "TriggerAttributeName", calculatedTrigger.TriggerAttributeName );
			calculatedTriggerXml.SetValue( "TriggerEntityDefName", calculatedTrigger.TriggerEntityDefName );
			calculatedTriggerXml.SetValue( "TriggerType", calculatedTrigger.TriggerType.ToString() );
		}
	}
}
