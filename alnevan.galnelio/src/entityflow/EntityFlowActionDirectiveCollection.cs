/*
 * Collection of post-action directives that rebuilds each stored entry as its typed directive
 * through createDirective.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entityflow {
	public class EntityFlowActionDirectiveCollection : PropertiedCollection<EntityFlowActionDirective> {
		public EntityFlowActionDirectiveCollection( string name )
			: base( name, createDirective ) {
		}

		public EntityFlowActionDirectiveCollection( PropertyCollection properties )
			: base( properties, createDirective ) {
		}

		/// <summary>
		/// Chooses the class from the entry's property name, so a new directive kind needs a case
		/// here. Any other name throws; for example, an entry named "Foo" fails with "Unknown
		/// EntityFlowActionDirective Foo".
		/// </summary>
		private static EntityFlowActionDirective createDirective( PropertyCollection properties ) {
			switch ( properties.PropertyName ) {
				case "SetCostStatus":
					return new SetCostStatusActionDirective( properties );
				case "SetParentAttribute":
					return new SetParentAttributeActionDirective( properties );
				case "InvokeWorkflow":
					return new InvokeWorkflowActionDirective( properties );
				default:
					throw new PlatformException( string.Format( "Unknown EntityFlowActionDirective {0}", properties.PropertyName ) );
			}
		}
	}
}
