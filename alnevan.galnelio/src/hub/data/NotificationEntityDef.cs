using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.data
{
	/// <summary>
	/// An entity definition whose changes a hub reports as notifications; kept in its own
	/// property set under HubInfo's NotificationEntityDefs.
	/// </summary>
	public class NotificationEntityDef : Propertied
	{
		public NotificationEntityDef(PropertyCollection properties)
			: base(properties)
		{
		}
	}
}
