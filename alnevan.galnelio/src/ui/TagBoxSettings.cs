using alnevan.galnelio.common;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Settings of a tag box: which attributes give a tag its label and value, the filter
    /// parameter, and how tags that resolve to no entity are handled.
    /// </summary>
    public class TagBoxSettings : ControlSettings
    {
        public TagBoxSettings()
            : base()
        {
        }

        public TagBoxSettings(TagBoxSettings tagBoxSettings)
            : base()
        {
            this.AllowUnresolved = tagBoxSettings.AllowUnresolved;
            this.DisplayWarningOnNoEmailExists = tagBoxSettings.DisplayWarningOnNoEmailExists;
            this.FilterParameter = tagBoxSettings.FilterParameter;
            this.LabelAttributeName = tagBoxSettings.LabelAttributeName;
            this.ValueAttribute = tagBoxSettings.ValueAttribute;
            this.UnresolvedEntity = tagBoxSettings.UnresolvedEntity;
        }

        public bool AllowUnresolved { get; set; }

        public BooleanType DisplayWarningOnNoEmailExists { get; set; }

        public string FilterParameter { get; set; }

        public string LabelAttributeName { get; set; }

        public string ValueAttribute { get; set; }

        public Entity UnresolvedEntity { get; set; }
    }
}
