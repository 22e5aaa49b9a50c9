using System.Drawing;
using System.IO;

namespace alnevan.launch.Properties
{
	/// <summary>
	/// The launcher's embedded resources.
	/// </summary>
	internal static class Resources
	{
		private const string IconResourceName = "alnevan.launch.Properties.alnevan_icon_32.ico";

		/// <summary>
		/// The 32 by 32 application icon, read from the embedded alnevan_icon_32.ico.
		/// </summary>
		internal static Icon alnevan_icon_32
		{
			get
			{
				using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream(IconResourceName))
				{
					return new Icon(stream);
				}
			}
		}
	}
}
