/*
 * A fixed string default for a Text attribute; Value returns Text, which may be null, and the copy
 * constructor also carries CultureCode and Remove.
 */
namespace alnevan.galnelio.entity.data.defaultvalue {
	public class DefaultText : DefaultValueBase {
		public string Text { get; set; }

		public DefaultText(string text) {
			DataType = EntityAttributeDataType.Text;
			Text = text;
		}

		public DefaultText(DefaultText defaultText) : this(defaultText.Text) {
			CultureCode = defaultText.CultureCode;
			Remove = defaultText.Remove;
		}

		public override object Value() {
			return Text;
		}
	}
}
