/*
 * Reads and writes an EntityView as XML on top of the common resource handling in
 * AppResourceLoaderBase. createFromXml copies the plain view values, then builds the Where
 * conditions, the Invalidations list and the Reports list, accepting either a Reports element or
 * an older single Report value. createXml writes the same values back, but reports always go out
 * as a Reports element, so a legacy single Report turns into the list form on the next write.
 * Conditions are handed to ConditionalLoader in both directions.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.entity.loader
{
    public class EntityViewLoader : AppResourceLoaderBase<EntityView>
    {

        public EntityViewLoader()
            : base("EntityView", "EntityViews")
        {

        }

        protected override void createFromXml(XElement entityViewXml, EntityView entityView)
        {
            base.createFromXml(entityViewXml, entityView);

            entityView.EntityDef = entityViewXml.GetString("EntityDef");
            entityView.EntityPath = entityViewXml.GetString("EntityPath");
            entityView.IsDefault = entityViewXml.GetBool("IsDefault");
            entityView.PrintableReport = entityViewXml.GetString("PrintableReport");
            entityView.Ref = entityViewXml.GetString("Ref");
            // The legacy Report value is kept in a local and used only when no Reports element is
            // found below.
            var report = entityViewXml.GetString("Report");
            entityView.Type = entityViewXml.GetString("Type");
            entityView.View = entityViewXml.GetString("View");
            entityView.WeightedRank = entityViewXml.GetLong("WeightedRank");

            XElement whereXml = entityViewXml.Element("Where");

            // Where keeps its initial value when the element is absent. createXml writes it
            // whenever the property is non-null, even if the list is empty.
            if (whereXml != null)
            {
                // Conditionals
                var ConditionalLoader = new ConditionalLoader();
                entityView.Where = ConditionalLoader.CreateListFromXml(whereXml);
            }

            // Invalidations
            XElement invalidationsXml = entityViewXml.Element("Invalidations");

            if (invalidationsXml != null)
            {
                // Each Invalidation child adds one entry holding its Path, in document order. The
                // Add call needs Invalidations to already be a list.
                foreach (var invalidationXml in invalidationsXml.Elements("Invalidation"))
                {
                    var invalidation = new Invalidation
                    {
                        Path = invalidationXml.GetString("Path"),
                    };
                    entityView.Invalidations.Add(invalidation);
                }
            }

            // Reports
            XElement reportsXml = entityViewXml.Element("Reports");

            // A Reports element takes precedence over the legacy Report value, so when both are
            // present the single Report value is ignored.
            if (reportsXml != null)
            {
                foreach (var reportXml in reportsXml.Elements("Report"))
                {
                    var entityViewReport = new EntityViewReport
                    {
                        Report = reportXml.GetString("Report")
                    };
                    XElement reportWhereXml = reportXml.Element("Where");
                    // Each report can carry its own Where list, read with a new ConditionalLoader
                    // in the same way as the view-level list.
                    if (reportWhereXml != null)
                    {
                        // Conditionals
                        var ConditionalLoader = new ConditionalLoader();
                        entityViewReport.Where = ConditionalLoader.CreateListFromXml(reportWhereXml);
                    }
                    entityView.Reports.Add(entityViewReport);
                }
            }
            // Legacy Report tag single convert to report
            else if (!string.IsNullOrEmpty(report))
            {
                // With no Reports element, a non-empty legacy Report value becomes a one-entry
                // report list with no Where conditions. For example, Report="Summary" yields one
                // EntityViewReport whose Report is "Summary".
                var entityViewReport = new EntityViewReport
                {
                    Report = report
                };
                entityView.Reports.Add(entityViewReport);
            }
        }

        /// <summary>
        /// Writes the view after the base resource fields. The legacy Report value is never
        /// written, because its content is carried by Reports instead.
        /// </summary>
        protected override void createXml(EntityView entityView, XElement entityViewXml)
        {
            // Generate Base XML
            base.createXml(entityView, entityViewXml);

            // EntityView specific items
            entityViewXml.SetValue("EntityDef", entityView.EntityDef);
            entityViewXml.SetValue("EntityPath", entityView.EntityPath);
            entityViewXml.SetValue("IsDefault", entityView.IsDefault, false);
            entityViewXml.SetValue("PrintableReport", entityView.PrintableReport);
            entityViewXml.SetValue("Ref", entityView.Ref);
            entityViewXml.SetValue("Type", entityView.Type);
            entityViewXml.SetValue("View", entityView.View);
            entityViewXml.SetValue("WeightedRank", entityView.WeightedRank, 0L);

            // Conditionals
            if (entityView.Where != null)
            {

                var ConditionalLoader = new ConditionalLoader();

                entityViewXml.Add(ConditionalLoader.CreateXmlFromList(entityView.Where, "Where"));
            }


            // Invalidations
            if (entityView.Invalidations != null && entityView.Invalidations.Count > 0)
            {

                // Invalidations are written only when there is at least one, so an empty list
                // writes nothing.
                var invalidationsXml = new XElement("Invalidations");

                foreach (var invalidation in entityView.Invalidations)
                {
                    var invalidationXml = new XElement("Invalidation");

                    invalidationXml.SetValue("Path", invalidation.Path);

                    invalidationsXml.Add(invalidationXml);
                }

                entityViewXml.Add(invalidationsXml);
            }
            // Reports
            if (entityView.Reports != null)
            {
                // Unlike Invalidations, a non-null Reports list writes a Reports element even when
                // it holds no reports. Reading that back gives an empty list and also stops the
                // legacy Report fallback.
                var reportsXml = new XElement("Reports");

                foreach (var entityViewReport in entityView.Reports)
                {
                    var reportXml = new XElement("Report");

                    reportXml.SetValue("Report", entityViewReport.Report);
                    if (entityViewReport.Where != null)
                    {
                        // Conditionals

                        var ConditionalLoader = new ConditionalLoader();

                        reportXml.Add(ConditionalLoader.CreateXmlFromList(entityViewReport.Where, "Where"));
                    }

                    reportsXml.Add(reportXml);
                }

                entityViewXml.Add(reportsXml);
            }

        }
    }
}
