/*
 * A "Text" set value holding a Path and a literal string Value, each with a setter that returns
 * this.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.copy.setvalue {
	public class Text : SetValue {
		public Text()
			: base( Names.Text ) {
		}

		public Text( PropertyCollection properties )
			: base( properties ) {
		}

		/// <summary>
		/// Writes the base Path key through SetValue.Names, which the private Names below hides.
		/// </summary>
		public new Text Path( string path ) {
			Properties.String( SetValue.Names.Path, path );
			return this;
		}

		public string Value() {
			return Properties.String( Names.Value );
		}

		public Text Value( string value ) {
			Properties.String( Names.Value, value );
			return this;
		}

		private static class Names {
			public const string Text = "Text";
			public const string Value = "Value";
		}
	}
}
