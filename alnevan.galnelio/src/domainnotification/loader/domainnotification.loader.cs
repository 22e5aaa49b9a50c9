/*
 * Names the elements of notification requests, items and results, each in singular and plural
 * form, along with their fields.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.domainnotification;
using alnevan.galnelio.entity;
using alnevan.galnelio.option;

namespace alnevan.galnelio.domainnotification.loader
{
	public static class NotificationXml
	{
		public const string DomainKey = "DomainKey";
		public const string EntityDefName = "EntityDefName";
		/// <summary>
		/// The value is "Identifer", which differs from the constant's name. Code relying on this
		/// constant matches exactly that string, so it must stay as written.
		/// </summary>
		public const string Identifier = "Identifer";
		public const string NotificationItem = "NotificationItem";
		public const string NotificationItems = "NotificationItems";
		public const string NotificationRequest = "NotificationRequest";
		public const string NotificationRequests = "NotificationRequests";
		public const string NotificationResult = "NotificationResult";
		public const string NotificationResults = "NotificationResults";
		public const string PartitionId = "PartitionId";
		public const string SessionToken = "SessionToken";
		public const string Status = "Status";
		public const string Timestamp = "Timestamp";
		/// <summary>
		/// The unit is in the name, so a value of 60 means one minute.
		/// </summary>
		public const string TimeToMonitorInSeconds = "TimeToMonitorInSeconds";
	}
}
