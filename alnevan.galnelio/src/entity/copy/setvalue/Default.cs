/*
 * A set value of kind "Default" with no settings of its own beyond the inherited Path getter.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.copy.setvalue {
	public class Default : SetValue {
		public Default()
			: base( Names.Default ) {
		}

		public Default( PropertyCollection properties )
			: base( properties ) {
		}

		private static class Names {
			public const string Default = "Default";
		}
	}
}
