
/*
 * Holds a control's size: an Auto flag that starts false, and a height and width kept as plain
 * strings that nothing here parses or checks.
 */
namespace alnevan.galnelio.ui
{
	public class ControlSize
	{
		private bool _auto = false;
		private string _height;
		private string _width;


		public bool Auto
		{
			get
			{
				return _auto;
			}
			set
			{
				_auto = value;
			}
		}

		public string Height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
			}
		}

		public string Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}
	}
}
