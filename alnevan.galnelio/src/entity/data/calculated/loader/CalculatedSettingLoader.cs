/*
 * Maps CalculatedSetting to and from XML by filling in the LoaderBase hooks, with
 * "CalculatedSetting" and "CalculatedSettings" as its element names. Reading sets the scalar
 * values first. It then replaces the parameter collection when a DataSourceParameters element
 * exists, and appends one trigger for each CalculatedTrigger child of CalculatedTriggers, handing
 * each to its own loader. Writing uses the same names, so a written setting reads back the same
 * way.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.data.calculated;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.data.calculated.loader {
	public class CalculatedSettingLoader : LoaderBase<CalculatedSetting> {
		public CalculatedSettingLoader( SessionInstance session )
			: base( "CalculatedSetting", "CalculatedSettings", session ) { }

		protected override void createFromXml( XElement calculatedSettingXml, CalculatedSetting calculatedSetting ) {
			calculatedSetting.Id = calculatedSettingXml.GetLong( "Id" );
			// A missing or unrecognised CalculationType string is parsed with
			// CalculationType.Default passed as the fallback.
			calculatedSetting.CalculationType = EnumHelper<CalculationType>.Parse( calculatedSettingXml.GetString( "CalculationType" ), 
				CalculationType.Default );
			calculatedSetting.DataSourceName = calculatedSettingXml.GetString( "DataSourceName" );
			calculatedSetting.ScriptName = calculatedSettingXml.GetString( "ScriptName" );
			calculatedSetting.Formula = calculatedSettingXml.GetString( "Formula" );

			XElement dataSourceParametersXml = calculatedSettingXml.Element( "DataSourceParameters" );
			if ( dataSourceParametersXml != null ) {
				var loader = new ParameterCollectionLoader();
				calculatedSetting.DataSourceParameters = loader.CreateFromXml( dataSourceParametersXml );
			}

			XElement triggersXml = calculatedSettingXml.Element( "CalculatedTriggers" );
			if ( triggersXml != null ) {
				var calculatedTriggersXml = triggersXml.Elements( "CalculatedTrigger" );
				var loader = new CalculatedTriggerLoader( Session );
				foreach ( XElement triggerXml in calculatedTriggersXml ) {
					// Appends to the existing list rather than assigning a new one, so Triggers
					// must already be non-null, as the parameterless constructor leaves it.
					calculatedSetting.Triggers.Add( loader.CreateFromXml( triggerXml ) );
				}
			}
		}

		protected override void createXml( CalculatedSetting calculatedSetting, XElement calculatedSettingXml ) {
			calculatedSettingXml.SetValue( "Id", calculatedSetting.Id, 0L );
			calculatedSettingXml.SetValue( "CalculationType", calculatedSetting.CalculationType.ToString() );
			calculatedSettingXml.SetValue( "DataSourceName", calculatedSetting.DataSourceName );
			calculatedSettingXml.SetValue( "ScriptName", calculatedSetting.ScriptName );
			calculatedSettingXml.SetValue( "Formula", calculatedSetting.Formula );

			if ( calculatedSetting.DataSourceParameters != null ) {
				var loader = new ParameterCollectionLoader();
				calculatedSettingXml.Add( loader.CreateXml( calculatedSetting.DataSourceParameters, "DataSourceParameters" ) );
			}

			if ( calculatedSetting.Triggers != null ) {
				var loader = new CalculatedTriggerLoader( Session );
				// The trigger loader was built with "CalculatedTrigger" and "CalculatedTriggers",
				// the same names the reading side looks for.
				calculatedSettingXml.Add( loader.CreateListXml( calculatedSetting.Triggers ) );
			}
		}
	}
}
