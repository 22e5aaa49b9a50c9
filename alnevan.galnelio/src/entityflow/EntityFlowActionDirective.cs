/*
 * Base for entity flow post-action directives, built either from a name or from existing
 * properties, and storing an EntityFlowActionUse value under the "Use" key; the setter returns
 * this for chaining.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entityflow {
	public class EntityFlowActionDirective : Propertied {
		private static class Names {
			public const string Use = "Use";
		}

		public EntityFlowActionDirective( string name ) : base( name ) { }

		public EntityFlowActionDirective( PropertyCollection properties )
			: base( properties ) { }

		public EntityFlowActionUse Use() {
			return Properties.Enum<EntityFlowActionUse>( Names.Use );
		}

		public EntityFlowActionDirective Use( EntityFlowActionUse use ) {
			Properties.Enum<EntityFlowActionUse>( Names.Use, use );
			return this;
		}
	}
}
