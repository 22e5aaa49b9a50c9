/*
 * A set value of kind "Empty"; it adds no settings to the inherited Path getter.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.copy.setvalue {
	public class Empty : SetValue {
		public Empty()
			: base( Names.Empty ) {
		}

		public Empty( PropertyCollection properties )
			: base( properties ) {
		}

		private static class Names {
			public const string Empty = "Empty";
		}
	}
}
