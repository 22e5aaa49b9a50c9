/*
 * Reads and writes multi-select settings: an optional menu, and a list of entity definition names
 * held in an EntityDefs element with one EntityDef child per name.
 */
using System;
using System.Text;
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.ui.loader
{
    public class MultiSelectSettingsLoader : LoaderBase<MultiSelectSettings>
    {
       
        public MultiSelectSettingsLoader() 
            :base("MultiSelectSettings", "MultiSelectSettings")
        {
        }

        protected override void createFromXml(XElement appResourceXml, MultiSelectSettings appResource)
        {
            // Menu
            var menuLoader = new MenuLoader();
            // Accepts either a menu reference or a full Menu element, as resolved by
            // MenuLoader.CreateFromParentXml, and yields null when neither is present.
            appResource.Menu = menuLoader.CreateFromParentXml(appResourceXml, "Menu");

            var entityDefsParentXml = appResourceXml.Element("EntityDefs");
            if (entityDefsParentXml != null)
            {
                var entityDefXmls = entityDefsParentXml.Elements("EntityDef");
                foreach (var entityDefXml in entityDefXmls)
                {
                    var entityDefName = entityDefXml.GetString("Name");
                    // Entries with a missing or empty Name are skipped, so a bare EntityDef
                    // element adds nothing. Duplicate names are kept as they appear.
                    if (!String.IsNullOrEmpty(entityDefName))
                    {
                        appResource.EntityDefs.Add(entityDefName);
                    }
                }
            }
        }

        protected override void createXml(MultiSelectSettings appResource, XElement appResourceXml)
        {
             //Menu
            if (appResource.Menu != null)
            {
                var menuLoader = new MenuLoader();
                // The menu is written as a full element produced by MenuLoader.CreateXml.
                appResourceXml.Add(menuLoader.CreateXml(appResource.Menu));
            }

            // The EntityDefs wrapper is written only when there is at least one name. For example,
            // ["A","B"] gives two EntityDef children, each with its Name, in list order.
            if (appResource.EntityDefs != null && appResource.EntityDefs.Count > 0)
            {
                var entityDefsXml = new XElement("EntityDefs");
                foreach (var entityDef in appResource.EntityDefs)
                {
                    var entityDefXml = new XElement("EntityDef");
                    entityDefXml.SetValue("Name", entityDef);
                    entityDefsXml.Add(entityDefXml);
                }
                appResourceXml.Add(entityDefsXml);
            }


        }
        

    }
}
