/*
 * A "Date" set value with a settable Path and a three-state UseCurrent flag that reads null when
 * unset.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.copy.setvalue {
	public class Date : SetValue {
		public Date()
			: base( Names.Date ) {
		}

		public Date( PropertyCollection properties )
			: base( properties ) {
		}

		/// <summary>
		/// SetValue.Names is named outright because the private Names below hides it; the base
		/// Path() getter reads this same key back.
		/// </summary>
		public new Date Path( string path ) {
			Properties.String( SetValue.Names.Path, path );
			return this;
		}

		public bool? UseCurrent() {
			return Properties.BoolOrDefault( Names.UseCurrent, null );
		}

		public Date UseCurrent( bool? useCurrent ) {
			Properties.Bool( Names.UseCurrent, useCurrent );
			return this;
		}

		private static class Names {
			public const string Date = "Date";
			public const string UseCurrent = "UseCurrent";
		}
	}
}
