/*
 * Plain data holder for one trigger of a calculated setting: a link attribute name, a trigger
 * attribute and entity definition name, and a trigger type. CalculatedTriggerLoader maps the four
 * values to and from XML, and the CalculatedSetting copy constructor duplicates each trigger
 * through the copy constructor here.
 */
using alnevan.galnelio.entity.data.calculated.loader;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.entity.data.calculated {
	public class CalculatedTrigger {
		private string _linkAttributeName;
		private string _triggerAttributeName;
		private string _triggerEntityDefName;
		private CalculatedTriggerType _triggerType;
		
		public CalculatedTrigger() {
		}

		/// <summary>
		/// Copies all four fields; strings are immutable and the enum is a value type, so the copy
		/// shares nothing mutable.
		/// </summary>
		public CalculatedTrigger( CalculatedTrigger calculatedTrigger ) {
			LinkAttributeName = calculatedTrigger.LinkAttributeName;
			TriggerAttributeName = calculatedTrigger.TriggerAttributeName;
			TriggerEntityDefName = calculatedTrigger.TriggerEntityDefName;
			TriggerType = calculatedTrigger.TriggerType;
		}

		public string LinkAttributeName {
			get { return _linkAttributeName; }
			set { _linkAttributeName = value; }
		}

		public string TriggerAttributeName {
			get { return _triggerAttributeName; }
			set { _triggerAttributeName = value; }
		}

		public string TriggerEntityDefName {
			get { return _triggerEntityDefName; }
			set { _triggerEntityDefName = value; }
		}

		public CalculatedTriggerType TriggerType {
			get { return _triggerType; }
			set { _triggerType = value; }
		}
	}
}
