/*
 * Configuration error codes in the 16000 block: 16000 is the general code, and 16001 to 16005
 * cover currency and number settings.
 */
namespace alnevan.galnelio.configuration
{
    public static class ConfigurationErrorCode
    {
        public const int ConfigurationErrorGeneral = 16000;
        public const int CurrencyTypeInvalid = 16001;
        public const int CurrencyPrecisionInvalid = 16002;
        public const int CurrencyScaleInvalid = 16003;
        public const int NumberPrecisionInvalid = 16004;
        public const int NumberScaleInvalid = 16005;
    }
}
