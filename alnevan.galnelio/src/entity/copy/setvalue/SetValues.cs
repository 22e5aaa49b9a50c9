/*
 * Ordered collection of set values that turns each stored entry back into its typed wrapper
 * through the create factory.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.copy.setvalue {
	public class SetValues : PropertiedCollection<SetValue> {
		public SetValues( string collectionName ) :
			base( collectionName, create ) {
		}

		public SetValues( PropertyCollection properties )
			: base( properties, create ) {
		}

		/// <summary>
		/// Dispatches on the entry's property name, e.g. an entry named "Text" yields a Text; an
		/// unknown name returns null instead of throwing. Keep these strings in step with the names
		/// the subclasses pass to their base constructors.
		/// </summary>
		private static SetValue create( PropertyCollection properties ) {
			switch ( properties.PropertyName ) {
				case Names.Date:
					return new Date( properties );
				case Names.Text:
					return new Text( properties );
				case Names.Custom:
					return new Custom( properties );
				case Names.Empty:
					return new Empty( properties );
				case Names.Default:
					return new Default( properties );
				default:
					return null;
			}
		}

		private static class Names {
			public const string Date = "Date";
			public const string Text = "Text";
			public const string Custom = "Custom";
			public const string Empty = "Empty";
			public const string Default = "Default";
		}
	}
}
