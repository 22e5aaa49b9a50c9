/*
 * Maps an EntityFilter's four settings to and from XML, with each setting given the same default
 * when reading and when writing. IsActive falls back to true, ExcludeNonRecyclables and
 * IncludeFileFolders to false, and InactiveState to Default.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
    public class EntityFilterLoader : LoaderBase<EntityFilter>
    {
        public EntityFilterLoader(SessionInstance session)
            : base("EntityFilter", "EntityFilters", session)
        {
        }

        protected override void createFromXml(XElement entityFilterXml, EntityFilter entityFilter)
        {
            entityFilter.ExcludeNonRecyclables = entityFilterXml.GetBool("ExcludeNonRecyclables", false);
            entityFilter.IsActive = entityFilterXml.GetBool("IsActive", true);
            entityFilter.IncludeFileFolders = entityFilterXml.GetBool("IncludeFileFolders", false);
            entityFilter.InactiveState = entityFilterXml.GetEnum("InactiveState", InactiveState.Default);
        }

        protected override void createXml(EntityFilter entityFilter, XElement entityFilterXml)
        {
            entityFilterXml.SetValue("ExcludeNonRecyclables", entityFilter.ExcludeNonRecyclables, false);
            entityFilterXml.SetValue("IsActive", entityFilter.IsActive, true);
            entityFilterXml.SetValue("IncludeFileFolders", entityFilter.IncludeFileFolders, false);
            // InactiveState is written as its name and its default is compared as a name too, so
            // both value arguments to SetValue are strings.
            entityFilterXml.SetValue("InactiveState", entityFilter.InactiveState.ToString(), InactiveState.Default.ToString());
        }
    }
}
