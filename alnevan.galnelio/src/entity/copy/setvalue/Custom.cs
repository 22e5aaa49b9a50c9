/*
 * A set value of kind "Custom" that adds one string setting, Name, read and written through the
 * property collection; the setter returns this for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.copy.setvalue {
	public class Custom : SetValue {
		public Custom()
			: base( Names.Custom ) {
		}

		public Custom( PropertyCollection properties )
			: base( properties ) {
		}

		public string Name() {
			return Properties.String( Names.Name );
		}

		public Custom Name( string name ) {
			Properties.String( Names.Name, name );
			return this;
		}

		private static class Names {
			public const string Custom = "Custom";
			public const string Name = "Name";
		}
	}
}
