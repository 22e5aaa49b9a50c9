/*
 * Collection of Source entries; unlike SetValues, it passes no factory to its base.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.copy.source {
	public class Sources : PropertiedCollection<Source> {
		public Sources( string collectionName )
			: base( collectionName ) {
		}

		public Sources( PropertyCollection properties )
			: base( properties ) {
		}
	}
}
