/*
 * Item action that stores a single Path setting in its property collection. Its collection is
 * named ViewFile when created new.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class ViewFileItemAction : ItemAction
	{
		#region Names

		private static class Names
		{
			public const string ViewFile = "ViewFile";

			public const string Path	 = "Path";
		}

		#endregion

		#region Accessors
		public string Path()
		{
			return Properties.String(Names.Path);

		}
		/// <summary>
		/// Writes the Path entry and returns the same instance for chaining.
		/// </summary>
		public ViewFileItemAction Path(string path)
		{
			Properties.String(Names.Path, path);
			return this;
		}
		#endregion

		#region Construction

		public ViewFileItemAction() : base(Names.ViewFile) { }
		public ViewFileItemAction(PropertyCollection properties) : base(properties) { }
		#endregion
	}
}
