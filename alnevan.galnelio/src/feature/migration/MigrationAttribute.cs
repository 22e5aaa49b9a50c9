/*
 * Maps one source attribute to a target with a label value; Overwrite starts true unless it is set
 * otherwise.
 */
namespace alnevan.galnelio.feature.migration
{
    public class MigrationAttribute
    {
        public MigrationAttribute()
        {
            Overwrite = true;
        }
        public bool Overwrite { get; set; }
        public string SourceAttribute { get; set; }
        public string TargetAttribute { get; set; }
        public string LabelValue { get; set; }
    }
}
