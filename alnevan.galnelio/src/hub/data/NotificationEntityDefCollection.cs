using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.data
{
	/// <summary>
	/// Items are rebuilt as NotificationEntityDef from each child property set.
	/// </summary>
	public class NotificationEntityDefCollection : PropertiedCollection<NotificationEntityDef>
	{
		public NotificationEntityDefCollection(PropertyCollection properties) : base(properties, createNotificationEntityDef)
		{
		}

		private static NotificationEntityDef createNotificationEntityDef(PropertyCollection properties)
		{
			return new NotificationEntityDef(properties);
		}
	}
}
