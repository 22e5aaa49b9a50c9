/*
 * Generic base for loaders of ScheduledItem subtypes. It reads and writes the fields every
 * scheduled item has: Key, ScheduleType, the optional InitialSchedule and RecurringSchedule (each
 * converted by ScheduleLoader), NextRun, CompletedRuns and NextRunScript. Subclasses override both
 * methods, call these first, then add their own fields. The new() constraint requires each
 * concrete item type to have a parameterless constructor.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.scheduling.loader
{
    public abstract class ScheduledItemLoader<T> : LoaderBase<T> where T : ScheduledItem, new()
    {
        protected ScheduledItemLoader(string singularXmlName, string pluralXmlName) :
            base(singularXmlName,pluralXmlName)
        {
        }

        protected override void createFromXml(XElement scheduledItemXml, T scheduledItem)
        {
            var keyXml = scheduledItemXml.Element("Key"); 

            if (keyXml != null)
            {
                scheduledItem.Key = new EntityKeyLoader().CreateFromXml(keyXml);
            }

            // OneTime is the fallback passed to the parser for the ScheduleType text.
            scheduledItem.ScheduleType = EnumHelper<ScheduleType>.Parse(scheduledItemXml.GetString("ScheduleType"), ScheduleType.OneTime);

            // One ScheduleLoader serves both nested schedules.
            var scheduleLoader = new ScheduleLoader();

            var initialScheduleXml = scheduledItemXml.Element("InitialSchedule");

            if (initialScheduleXml != null)
            {
                // The element name read here matches the name createXml passes to
                // ScheduleLoader.CreateXml, so the two schedules stay distinguishable when read
                // back.
                scheduledItem.InitialSchedule = scheduleLoader.CreateFromXml(initialScheduleXml);
            }

            var recurringScheduleXml = scheduledItemXml.Element("RecurringSchedule");

            if (recurringScheduleXml != null)
            {
                scheduledItem.RecurringSchedule = scheduleLoader.CreateFromXml(recurringScheduleXml);
            }
            scheduledItem.NextRun = scheduledItemXml.GetDateTime("NextRun");
            scheduledItem.CompletedRuns = scheduledItemXml.GetLong("CompletedRuns");
            scheduledItem.NextRunScript = scheduledItemXml.GetString("NextRunScript");
        }//eof createFromXML

        protected override void createXml(T scheduledItem, XElement scheduledItemXml)
        {
            if (scheduledItem.Key != null)
            {
                scheduledItemXml.Add(new EntityKeyLoader(base.Session).CreateXml(scheduledItem.Key));
            }

            scheduledItemXml.SetValue("ScheduleType", scheduledItem.ScheduleType.ToString());

            var scheduleLoader = new ScheduleLoader();

            if (scheduledItem.InitialSchedule != null)
            {
                scheduledItemXml.Add(scheduleLoader.CreateXml(scheduledItem.InitialSchedule, "InitialSchedule"));
            }

            if (scheduledItem.RecurringSchedule != null)
            {
                scheduledItemXml.Add(scheduleLoader.CreateXml(scheduledItem.RecurringSchedule, "RecurringSchedule"));
            }
            scheduledItemXml.SetValue("NextRun", scheduledItem.NextRun);
            scheduledItemXml.SetValue("CompletedRuns", scheduledItem.CompletedRuns);
            scheduledItemXml.SetValue("NextRunScript", scheduledItem.NextRunScript);
        }//eof createXML
    }//eof class
}//eof namespace
