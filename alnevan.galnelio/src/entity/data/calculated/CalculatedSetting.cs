/*
 * Holds one calculated-value setting: its id, calculation type, data source name and parameters,
 * script name, formula and trigger list, and names CalculatedSettingLoader as its loader. The
 * parameterless constructor gives every instance an empty parameter collection and an empty
 * trigger list, and the loader appends triggers to that list. The copy constructor builds its own
 * copies of both collections.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity.data.calculated.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.entity.data.calculated {
	[Loader(typeof(CalculatedSettingLoader))]
	public class CalculatedSetting {
		private long _id;
		private CalculationType _calculationType;
		private string _dataSourceName;
		private ParameterCollection _dataSourceParameters;
		private string _scriptName;
		private string _formula;
		private List<CalculatedTrigger> _triggers;

		public CalculatedSetting() {
			Triggers = new List<CalculatedTrigger>();
			DataSourceParameters = new ParameterCollection();
		}

		/// <summary>
		/// Runs this() first so the target collections exist. Parameters are re-added one by one by
		/// name and value, and each trigger goes through its own copy constructor, so adding or
		/// removing items on the source does not reach the copy. A null list on the source is
		/// skipped, which leaves an empty one here.
		/// </summary>
		public CalculatedSetting( CalculatedSetting calculatedSetting )
			: this() {
			Id = calculatedSetting.Id;
			CalculationType = calculatedSetting.CalculationType;
			DataSourceName = calculatedSetting.DataSourceName;
			ScriptName = calculatedSetting.ScriptName;
			Formula = calculatedSetting.Formula;

			if ( calculatedSetting.DataSourceParameters != null ) {
				foreach ( Parameter parameter in calculatedSetting.DataSourceParameters ) {
					DataSourceParameters.SetParameterValue( parameter.Name, parameter.Value );
				}
			}

			if ( calculatedSetting.Triggers != null ) {
				foreach ( CalculatedTrigger trigger in calculatedSetting.Triggers ) {
					Triggers.Add( new CalculatedTrigger( trigger ) );
				}
			}
		}

		public long Id {
			get { return _id; }
			set { _id = value; }
		}

		public CalculationType CalculationType {
			get { return _calculationType; }
			set { _calculationType = value; }
		}

		public string DataSourceName {
			get { return _dataSourceName; }
			set { _dataSourceName = value; }
		}

		public ParameterCollection DataSourceParameters {
			get { return _dataSourceParameters; }
			set { _dataSourceParameters = value; }
		}

		public string ScriptName {
			get { return _scriptName; }
			set { _scriptName = value; }
		}

		public string Formula {
			get { return _formula; }
			set { _formula = value; }
		}

		public List<CalculatedTrigger> Triggers {
			get { return _triggers; }
			set { _triggers = value; }
		}
	}
}
