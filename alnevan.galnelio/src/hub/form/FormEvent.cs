/*
 * Form hub event that carries a FormInfo, kept both as a cached object and as a nested property
 * collection under FormInfo. The Info setter writes both at once. onPropertiesSet rebuilds the
 * cached object when properties arrive by another route, such as the properties constructor.
 */
using alnevan.galnelio.hub;

namespace alnevan.galnelio.hub.form
{
	public class FormEvent : HubEvent<FormEvent>
	{
		private static class Names 
		{
			public const string FormEvent = "FormEvent";
			public const string FormInfo = "FormInfo";
		}

		public override string EventName { get { return "Form"; } }

		private alnevan.galnelio.hub.definition.form.Form _form;

		private FormInfo _formInfo;
		public FormInfo Info() 
		{
			return _formInfo;
		}

		public FormEvent Info( FormInfo info ) 
		{
			this._formInfo = info; 
			// A null info is written as null under FormInfo, alongside clearing the field.
			this.Properties.Properties( Names.FormInfo, info != null ? info.Properties : null );
			return this;
		}

        public FormEvent()
			: base( Names.FormEvent ) 
		{
		}

		public FormEvent( HubPath hubPath ) : base( Names.FormEvent, hubPath ) 
		{
		}

		public FormEvent( alnevan.galnelio.property.PropertyCollection properties ) : base( properties )
		{}

		public override string GetEventLabel()
		{
			// Null parts format as empty text, so an event with a path but no info gives a label
			// ending in a dash.
			return string.Format( "{0}-{1}", this.HubPath()?.ToString(), Info()?.Name() );
		}

	    protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			alnevan.galnelio.property.PropertyCollection formInfo = this.Properties.Properties( Names.FormInfo );
			// When there is no nested FormInfo collection, the previously cached info is kept
			// rather than cleared.
			if (formInfo != null) 
			{
				this._formInfo = new FormInfo( formInfo );
			}
		}
	}
}
