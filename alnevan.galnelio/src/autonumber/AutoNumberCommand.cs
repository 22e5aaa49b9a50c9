/*
 * Commands for auto-number handling. GetAppAutoNumberConfiguration is 0, so it is the default
 * value.
 */
namespace alnevan.galnelio.autonumber {
    public enum AutoNumberCommand {
        GetAppAutoNumberConfiguration,
        SaveAutoNumber,
        SetCurrentValue,
        RemoveAutoNumber,
        GetAutoNumberForDataSourceField,
        GetAutoNumberForAttribute,
        PredictCurrentValue,
    }
}
