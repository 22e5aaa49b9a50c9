/*
 * A directive that adds a Path string to the inherited Use setting. It declares its own Names
 * because the base one is private, and the Path setter returns the pathed type for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entityflow {
	public class EntityFlowActionPathedDirective : EntityFlowActionDirective {
		public EntityFlowActionPathedDirective( string name ) : base( name ) { }

		public EntityFlowActionPathedDirective( PropertyCollection properties ) : base( properties ) { }

		public string Path() {
			return Properties.String( Names.Path );
		}

		public EntityFlowActionPathedDirective Path( string path ) {
			Properties.String( Names.Path, path );
			return this;
		}

		private static class Names {
			public const string Path = "Path";
		}
	}
}
