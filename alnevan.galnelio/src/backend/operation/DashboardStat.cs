/*
 * Holds one named dashboard value, stored as text.
 */
namespace alnevan.galnelio.backend.operation
{
    public class DashboardStat
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public DashboardStat()
        {

        }

        public DashboardStat(string name, object value)
        {
            this.Name = name;
            // Null and strings pass through unchanged, and anything else goes through ToString, so
            // 42L becomes "42".
            this.Value = (value == null || value is string) ? (string)value : value.ToString();
        }
    }
}
