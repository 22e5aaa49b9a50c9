/*
 * Models a copy definition as a Propertied object whose data lives in its property collection,
 * with two optional child lists: set values and sources. Each list wrapper is created lazily on
 * the first SetValue or Source call over a new named child entry, and onPropertiesSet rebuilds the
 * wrappers from entries already in the collection, so both paths work on the same underlying
 * properties. The adders return this for chaining.
 */
using System.Collections.Generic;
using alnevan.galnelio.entity.copy.setvalue;
using alnevan.galnelio.entity.copy.source;
using alnevan.galnelio.property;
using SetValues = alnevan.galnelio.entity.copy.setvalue.SetValues;
using Source = alnevan.galnelio.entity.copy.source.Source;

namespace alnevan.galnelio.entity.copy {
	public class Copy : Propertied {
		private SetValues _setValues;
		private Sources _sources;
		
		public Copy() : base( Names.Copy ) { }

		public Copy( PropertyCollection properties )
			: base( properties ) { }

		public IEnumerable<SetValue> SetValues() {
			return _setValues;
		}

		/// <summary>
		/// The first call creates the wrapper over a new "SetValues" child; later calls append to
		/// that same list.
		/// </summary>
		public Copy SetValue( SetValue setValue ) {
			if ( _setValues == null ) {
				_setValues = new SetValues( Properties.New( Names.SetValues ) );
			}

			_setValues.Add( setValue );
			return this;
		}

		public IEnumerable<Source> Sources() {
			return _sources;
		}

		public Copy Source( Source source ) {
			if ( _sources == null ) {
				_sources = new Sources( Properties.New( Names.Sources ) );
			}

			_sources.Add( source );
			return this;
		}

		protected override void onPropertiesSet() {
			base.onPropertiesSet();

			// A missing SetValues or Sources entry leaves the matching field unchanged.
			PropertyCollection setValuesProperties = Properties.Properties( Names.SetValues );
			if ( setValuesProperties != null ) {
				_setValues = new SetValues( setValuesProperties );
			}

			PropertyCollection sources = Properties.Properties( Names.Sources );
			if ( sources != null ) {
				_sources = new Sources( sources );
			}
		}

		private static class Names {
			public const string Copy = "Copy";
			public const string SetValues = "SetValues";
			public const string Sources = "Sources";
		}
	}
}
