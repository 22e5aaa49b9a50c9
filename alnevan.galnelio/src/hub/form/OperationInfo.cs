/*
 * Describes a single form operation, plus an ordered collection type for operations. Name, label
 * and an optional validation flag live in the property collection. The enabled and visible
 * conditions live in cached ConditionCollection wrappers that the setters keep to at most one
 * condition. The collection's factory wraps every nested property set as an OperationInfo without
 * checking its name.
 */
using System;
using System.Linq;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.form
{
	public class OperationInfoCollection : PropertiedCollection<OperationInfo>
	{
	    public OperationInfoCollection( string name ) : base( name, createOperationInfo ) 
		{}

        public OperationInfoCollection( PropertyCollection properties ) : base( properties, createOperationInfo )
		{}

		private static OperationInfo createOperationInfo( PropertyCollection properties ) 
		{
			return new OperationInfo( properties );
		}
	}

	public class OperationInfo : Propertied
	{
		private static class Names 
		{
			public const string OperationInfo = "OperationInfo";
			public const string Name = "Name";
			public const string Label = "Label";
			public const string DisableValidation = "DisableValidation";
			public const string EnabledWhen = "EnabledWhen";
			public const string VisibleWhen = "VisibleWhen";
		}

		private alnevan.galnelio.hub.condition.ConditionCollection _enabledWhen;
		
		private alnevan.galnelio.hub.condition.ConditionCollection _visibleWhen;

		public string Name() 
		{
			return this.Properties.String( Names.Name );
		}

		public OperationInfo Name( string name ) 
		{
			this.Properties.String( Names.Name, name );
			return this;
		}

		public string Label() 
		{
			return this.Properties.String( Names.Label );
		}

		public OperationInfo Label( string label ) 
		{
			this.Properties.String( Names.Label, label );
			return this;
		}

		public bool? DisableValidation() 
		{
			// Passes null as the fallback, so an unset flag reads as null rather than false.
			return this.Properties.BoolOrDefault( Names.DisableValidation, default( bool? ) );
		}

		public OperationInfo DisableValidation( bool? disableValidation ) 
		{
			this.Properties.Bool( Names.DisableValidation, disableValidation );
			return this;
		}

		/// <summary>
		/// Returns the single condition held in the cached collection. It returns null when no
		/// condition was set or loaded, or when the last setter call passed null.
		/// </summary>
		public alnevan.galnelio.hub.condition.Condition EnabledWhen() 
		{
			alnevan.galnelio.hub.condition.ConditionCollection enabled = this._enabledWhen;
			if (enabled == null)
			{
				return null;
			}
			else
			{
				return enabled.FirstOrDefault();
			}
		}
		public OperationInfo EnabledWhen( alnevan.galnelio.hub.condition.Condition enabledWhen ) 
		{
			// Existing conditions are cleared first, so a non-null argument replaces any earlier
			// one. Passing null empties the collection but keeps its wrapper.
			this._enabledWhen?.Clear();

			if (enabledWhen != null)
			{
				if (_enabledWhen == null)
				{
					// The nested EnabledWhen collection is created only when a real condition
					// first arrives.
					_enabledWhen = new alnevan.galnelio.hub.condition.ConditionCollection( Properties.New( Names.EnabledWhen ) );
				}
				_enabledWhen.Add( enabledWhen );
			}

			return this;
		}

		public alnevan.galnelio.hub.condition.Condition VisibleWhen() 
		{
			alnevan.galnelio.hub.condition.ConditionCollection visible = this._visibleWhen;
			if (visible == null)
			{
				return null;
			}
			else
			{
				return visible.FirstOrDefault();
			}
		}
        
		public OperationInfo VisibleWhen( alnevan.galnelio.hub.condition.Condition visibleWhen ) 
		{
			// Same clear-then-add rule as EnabledWhen, applied to the visibility condition.
			this._visibleWhen?.Clear();

			if (visibleWhen != null)
			{
				if (_visibleWhen == null)
				{
					_visibleWhen = new alnevan.galnelio.hub.condition.ConditionCollection( Properties.New( Names.VisibleWhen ) );
				}
				_visibleWhen.Add( visibleWhen );
			}

			return this;
		}

		public OperationInfo()
			: base( Names.OperationInfo )
		{
		}

		public OperationInfo( PropertyCollection properties ) 
			: base( properties )
		{
		}

		#region Methods

		/// <summary>
		/// Called when the properties have been set, either by the CLR property setter via
		/// the constructor, or via an update through the <see cref="Propertied.Properties"/>.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			// Both caches are reset before rebuilding, so wrappers from an earlier property set do
			// not survive when the new set lacks EnabledWhen or VisibleWhen.
			this._enabledWhen = null;
			this._visibleWhen = null;
			alnevan.galnelio.property.PropertyCollection enabled = this.Properties.Properties( Names.EnabledWhen );
			if (enabled != null) 
			{
				this._enabledWhen = new alnevan.galnelio.hub.condition.ConditionCollection( enabled );
			}
			alnevan.galnelio.property.PropertyCollection visible = this.Properties.Properties( Names.VisibleWhen );
			if (visible != null) 
			{
				this._visibleWhen = new alnevan.galnelio.hub.condition.ConditionCollection( visible );
			}
		}

		#endregion Methods
	}
}
