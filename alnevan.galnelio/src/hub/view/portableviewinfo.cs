/*
 * Describes a portable view as six string properties of a "PortableViewInfo" node: name, label,
 * report, ReportFQN, entity definition and entity path. Each getter reads straight from the
 * PropertyCollection, and each setter writes there and returns the same instance so calls can be
 * chained. There are no nested objects, so there is no cached state and no onPropertiesSet
 * override.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    public class PortableViewInfo : Propertied
    {
        #region Names

        private static class Names
        {
            public const string PortableViewInfo = "PortableViewInfo";
            public const string Name = "Name";
            public const string Report = "Report";
            public const string Label = "Label";
            public const string ReportFQN = "ReportFQN";
            public const string EntityDef = "EntityDef";
            public const string EntityPath = "EntityPath";
        }

        #endregion

        public string Report()
        {
            return Properties.String(Names.Report);
        }

        public PortableViewInfo Report(string report)
        {
            Properties.String(Names.Report, report);
            return this;
        }

        public string ReportFQN()
        {
            return Properties.String(Names.ReportFQN);
        }

        public PortableViewInfo ReportFQN(string reportFQN)
        {
            Properties.String(Names.ReportFQN, reportFQN);
            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public PortableViewInfo Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public PortableViewInfo Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public PortableViewInfo EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        public string EntityPath()
        {
            return Properties.String(Names.EntityPath);
        }

        /// <summary>
        /// The parameter is named path, but the value is stored under the EntityPath key.
        /// </summary>
        public PortableViewInfo EntityPath(string path)
        {
            Properties.String(Names.EntityPath, path);
            return this;
        }

        /// <summary>
        /// Creates a new node named PortableViewInfo with no values; the other constructor wraps an
        /// existing PropertyCollection instead.
        /// </summary>
        public PortableViewInfo()
            : base(Names.PortableViewInfo)
        {
        }

        public PortableViewInfo(PropertyCollection properties)
            : base(properties)
        {
        }
    }
}
