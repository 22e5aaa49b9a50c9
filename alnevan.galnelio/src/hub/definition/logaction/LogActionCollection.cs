/*
 * Collection of log actions; LogActionFactory.Create turns each stored sub-collection into a
 * concrete action according to its property name.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.logaction
{
	public class LogActionCollection : PropertiedCollection<LogAction>
	{
		#region Construction

		public LogActionCollection(string collectionName)
			: base(collectionName, LogActionFactory.Create)
		{
		}

		public LogActionCollection(PropertyCollection properties)
			: base(properties, LogActionFactory.Create)
		{
		}
		#endregion
	}
}
