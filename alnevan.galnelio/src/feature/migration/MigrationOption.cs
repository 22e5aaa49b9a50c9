/*
 * Groups the attribute migrations for one entity definition, whose name is fixed at construction
 * while the list of migration attributes grows through AddMigrationAttribute.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.feature.migration
{
    public class MigrationOption
    {
        private string _entityDef;
        public MigrationOption(string entitydef)
        {
            _entityDef = entitydef;
            MigrationAttributes = new List<MigrationAttribute>();
        }

        public string EntityDefName { get { return _entityDef; } }
        public List<MigrationAttribute> MigrationAttributes { get; set; }

        public void AddMigrationAttribute(string source, string target, string labelValue, bool overwrite)
        {
            // The initializer runs after the constructor, so the given overwrite replaces the
            // default of true; duplicate entries are not checked.
            MigrationAttributes.Add(new MigrationAttribute
                                    {
                                        SourceAttribute = source,
                                        TargetAttribute = target,
                                        LabelValue = labelValue,
                                        Overwrite = overwrite,
                                    });
        }
    }
}
