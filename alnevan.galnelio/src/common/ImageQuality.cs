/*
 * Medium is 0 and is the default, while Low is 3, so the numeric order does not rank quality.
 */
namespace alnevan.galnelio.common {
    public enum ImageQuality {
        Medium,
        High,
        Max,
        Low,
    };
}
