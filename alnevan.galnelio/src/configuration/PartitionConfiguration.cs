/*
 * Bundles a partition's weather and box settings; the constructor creates a default
 * WeatherConfiguration and a default BoxConfiguration, so both properties start non-null, though
 * either can later be set to null.
 */
namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Configuration metadata for services bundled together at the partition level.
    /// </summary>
    public class PartitionConfiguration
    {
        private WeatherConfiguration _weather;
        public WeatherConfiguration Weather
        {
            get { return _weather; }
            set { _weather = value; }
        }

        private BoxConfiguration _box;
        public BoxConfiguration Box
        {
            get { return _box; }
            set { _box = value; }
        }

        public PartitionConfiguration()
        {
            Weather = new WeatherConfiguration();
            Box = new BoxConfiguration();
        }
    }
}
