/*
 * Reads and writes Guard resources as XML on top of the shared resource loader, which handles the
 * common fields before these overrides add the guard-specific ones. Conditions under the Where
 * element are handled by ConditionalLoader, and the Error element carries a Caption and a Detail.
 */
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.guard.loader
{
    public class GuardLoader : AppResourceLoaderBase<Guard>
    {
        public GuardLoader()
            : this(null)
        { }

        public GuardLoader(SessionInstance session)
            : base(GuardXml.Guard, GuardXml.Guards, session)
        { }

        /// <summary>
        /// The base call runs first so the common resource fields are in place before guard values
        /// are read.
        /// </summary>
        protected override void createFromXml(XElement guardXml, Guard guard)
        {
            base.createFromXml(guardXml, guard);
            // GuardOperation.Update is passed as the fallback for an Operation value that cannot
            // be read as a GuardOperation.
            guard.Operation = EnumHelper<GuardOperation>.Parse(guardXml.GetString(GuardXml.Operation), GuardOperation.Update);
            guard.EntityDef = guardXml.GetString(GuardXml.EntityDef);
            // With no Where element the list is left unassigned, so a newly created guard keeps a
            // null Where.
            if (guardXml.Element(GuardXml.Where) != null)
            {
                var conditionalLoader = new ConditionalLoader();
                guard.Where = 
                    conditionalLoader.CreateListFromXml(guardXml.Element(GuardXml.Where));
            }
            if (guardXml.Element(GuardXml.Error) != null)
            {
                guard.Error = new message.ErrorMessage();
                var xmlError = guardXml.Element(GuardXml.Error);
                guard.Error.Caption = xmlError.GetString(GuardXml.Caption);
                guard.Error.Detail = xmlError.GetString(GuardXml.Detail);
            }
        }

        protected override void createXml(Guard guard, XElement guardXml)
        {
            base.createXml(guard,guardXml);
            guardXml.SetValue(GuardXml.EntityDef, guard.EntityDef);
            guardXml.SetValue(GuardXml.Operation, EnumHelper<GuardOperation>.ToString(guard.Operation));
            // An empty condition list writes no Where element, so reloading that XML gives a null
            // Where rather than an empty list.
            if (guard.Where != null && guard.Where.Count > 0)
            {
                var conditionalLoader = new ConditionalLoader();
                guardXml.Add(conditionalLoader.CreateXmlFromList(guard.Where, GuardXml.Where));
            }
            if (guard.Error != null)
            {
                var xmlError = new XElement(GuardXml.Error);
                xmlError.SetValue(GuardXml.Caption, guard.Error.Caption);
                xmlError.SetValue(GuardXml.Detail, guard.Error.Detail);
                guardXml.Add(xmlError);
            }
        }
    }
}
