/*
 * Typed collection of view definitions; the factory handed to the base wraps each stored property
 * sub-collection in a new ViewDef.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class ViewDefCollection : PropertiedCollection<ViewDef>
	{
		#region Construction

		public ViewDefCollection(string name) : base(name, createViewDef) { }
		public ViewDefCollection(PropertyCollection properties) : base(properties, createViewDef) { }

		private static ViewDef createViewDef(PropertyCollection properties)
		{
			return new ViewDef(properties);
		}

		#endregion
	}
}
