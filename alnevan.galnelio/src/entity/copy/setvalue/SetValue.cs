/*
 * Abstract base for every set value kind, reading a Path string; subclasses that write it reach
 * the key through SetValue.Names.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.copy.setvalue {
	public abstract class SetValue : Propertied {
		protected static class Names {
			public const string Path = "Path";
		}
		
		public SetValue( string name ) : base( name ) {}

		public SetValue( PropertyCollection properties )
			: base( properties ) {
		}

		public string Path() {
			return Properties.String( Names.Path );
		}
	}
}
