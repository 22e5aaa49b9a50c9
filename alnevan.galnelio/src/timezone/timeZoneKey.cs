/*
 * UTC key, in namespace timeZone, which is distinct from timezone by case.
 */
namespace alnevan.galnelio.timeZone {

    public static class TimeZoneKey {

        public const string UTC = "UTC";
    }
}
