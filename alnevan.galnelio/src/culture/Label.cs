/*
 * A key and value pair for one translated text, with a copy constructor that copies both fields.
 */
namespace alnevan.galnelio.culture
{
	public class Label
	{
		private string _key;
		private string _value;

		public Label()
		{ }

		public Label(Label label)
		{
            this.Key = label.Key;
			this.Value = label.Value;
		}

        public string Key
		{
			get
			{
				return _key;
			}
			set
			{
				_key = value;
			}
		}

		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}
	}
}
