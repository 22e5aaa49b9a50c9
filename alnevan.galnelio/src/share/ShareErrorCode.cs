/*
 * Sharing error codes: 15000 is the general code, and 15001 and 15002 cover specific cases.
 */
namespace alnevan.galnelio.share
{
	public static class ShareErrorCode
	{
		public const int ShareErrorGeneral                    = 15000;
		public const int ShareErrorMissingAppOnParticipant    = 15001;
		public const int ShareErrorHierarchyAlreadyShared     = 15002;
	}
}
