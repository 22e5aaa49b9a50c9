/*
 * Describes one copy source: the entity definition to read from, whether outward references are
 * copied, and its own list of set values. As in Copy, the set value list is created on the first
 * SetValue call, or rebuilt in onPropertiesSet from an existing "SetValues" entry.
 */
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity.copy.setvalue;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.copy.source {
	public class Source : Propertied {
		private SetValues _setValues;

		public Source()
			: base( Names.Source ) {}

		public Source( PropertyCollection properties )
			: base( properties ) { }

		public bool CopyOutwardReferences() {
			// The stored value is compared with true and false is the default, so an unset key
			// reads as false.
			return Properties.BoolOrDefault( Names.CopyOutwardReferences, false ) == true;
		}

		public Source CopyOutwardReferences( bool copyOutwardReferences ) {
			Properties.Bool( Names.CopyOutwardReferences, copyOutwardReferences );
			return this;
		}

		public string EntityDef() {
			return Properties.String( Names.EntityDef );
		}

		public Source EntityDef( string entityDef ) {
			Properties.String( Names.EntityDef, entityDef );
			return this;
		}

		public IEnumerable<SetValue> SetValues() {
			// Falls back to a shared empty sequence, so callers can enumerate before any set value
			// exists.
			return _setValues ?? OrderedHelper<SetValue>.Empty;
		}

		public Source SetValue( SetValue setValue ) {
			if ( _setValues == null ) {
				_setValues = new SetValues( Properties.New( Names.SetValues ) );
			}

			_setValues.Add( setValue );
			return this;
		}

		protected override void onPropertiesSet() {
			base.onPropertiesSet();

			PropertyCollection setValuesProperties = Properties.Properties( Names.SetValues );
			if ( setValuesProperties != null ) {
				_setValues = new SetValues( setValuesProperties );
			}
		}

		private static class Names {
			public const string Source = "Source";
			public const string EntityDef = "EntityDef";
			public const string CopyOutwardReferences = "CopyOutwardReferences";
			public const string SetValues = "SetValues";
		}
	}
}
