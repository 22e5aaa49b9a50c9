using System;

using alnevan.galnelio.property;

namespace alnevan.galnelio.mobile
{
	public class Detail : Propertied
	{
		public static class Names
		{
			public const string Detail = "Detail";

			public const string PortableView = "PortableView";
		}

		/// <summary>
		/// The url or a key to the url for the detail page displayed in mobile.
		/// </summary>
		public string PortableView()
		{
			return Properties.String(Names.PortableView);
		}

		/// <summary>
		/// Sets the url or a key to the url for the detail page displayed in mobile.
		/// </summary>
		public Detail PortableView(string portableView)
		{
			Properties.String(Names.PortableView, portableView);
			return this;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Detail"/> class.
		/// </summary>
		public Detail()
			: base(Names.Detail)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Detail"/> class.
		/// </summary>
		/// <param name="properties">The properties.</param>
		public Detail(PropertyCollection properties)
			: base(properties)
		{
		}
	}
}
