using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    /// <summary>
    /// Printable or embeddable view of a report or entity to go with a message.
    /// </summary>
    public class PortableView : Propertied
    {
        private static class Names
        {
            public const string PortableView = "PortableView";
            public const string Name = "Name";
            public const string Report = "Report";
            public const string ReportFQN = "ReportFQN";
            public const string Label = "Label";
            public const string EntityDef = "EntityDef";
            public const string EntityPath = "EntityPath";
            public const string Usage = "Usage";
        }
        //
        // Name
        //
        /// <summary>
        /// Friendly name of report.  The friendly name can only contain alphanumeric characters plus underscore,
        /// blank space, slash, tilde, or dash.
        /// </summary>
        public string Name()
        {
            return Properties.String(Names.Name);
        }
        public PortableView Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        //
        // Report
        //
        /// <summary>
        /// Instead, Report should be specified which indicates a Report Template to be rendered
        /// and submitted with the outbound email.  Format is /xxx/yyy where xxx is designer
        /// and yyy is report template name.
        /// </summary>
        public string Report()
        {
            return Properties.String(Names.Report);
        }
        public PortableView Report(string report)
        {
            Properties.String(Names.Report, report);
            return this;
        }

        //
        // ReportFQN
        //
        /// <summary>
        /// Fully qualified report template ID
        /// to view, including designer prefix.
        /// </summary>
        public string ReportFQN()
        {
            // Stored under a key of its own, separate from Report; neither setter changes the
            // other.
            return Properties.String(Names.ReportFQN);
        }
        public PortableView ReportFQN(string reportFQN)
        {
            Properties.String(Names.ReportFQN, reportFQN);
            return this;
        }
        
        //
        // Label
        //
        /// <summary>
        /// gives the view a label that will be picked up by a compositor
        /// and embeded inside of the parent email. Label will be an Html anchor tag
        /// whose content is Label speciefied. A compositor will fill in a link so that
        /// when user clicks on the content, it will process
        /// this entity on the Agent, open the view specified in Report (which can be 
        /// an entity view or a report template view) and the view will be rendered 
        /// inside of the <object> container on the parent.
        /// </summary>
        public string Label()
        {
            return Properties.String(Names.Label);
        }
        public PortableView Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        //
        //  EntityDef
        //
        /// <summary>
        /// used to attach property block that will be used when processing
        /// this entity on the Agent to obtain entity view. This property will
        /// override EntityLookupDef object name
        /// </summary>
        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }
        public PortableView EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        //
        // EntityPath
        //
        /// <summary>
        /// used specify a path used when processing
        /// this entity on the Agent to obtain entity view. This property will
        /// override EntityLookupPath.
        /// </summary>
        public string EntityPath()
        {
            return Properties.String(Names.EntityPath);
        }
        public PortableView EntityPath(string path)
        {
            Properties.String(Names.EntityPath, path);
            return this;
        }

        //
        // Usage
        //
        /// <summary>
        /// defines the usage for this portable view.  Acceptible values are (Email|PDF|All)
        /// whether the portable view is used to create an attachment or notification email, or 
        /// as a pdf attachment
        /// </summary>
        public string Usage()
        {
            // Stored as free text; this class does not check it against Email, PDF or All.
            return Properties.String(Names.Usage);
        }
        public PortableView Usage(string modes)
        {
            Properties.String(Names.Usage, modes);
            return this;
        }

        //
        // Constructors
        //
        public PortableView() : base(Names.PortableView) { }
        public PortableView(PropertyCollection properties) : base(properties) { }
    }
}
