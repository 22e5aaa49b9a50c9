/*
 * Reads and writes ExecuteScriptScheduledItem XML under ExecuteScript and ExecuteScripts: a
 * ScriptName value plus an optional Parameters element handled by ParameterCollectionLoader. It
 * derives from LoaderBase rather than ScheduledItemLoader, so keys, schedule type and schedules
 * are neither read nor written here.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.parameter.loader;

namespace alnevan.galnelio.scheduling.executescript.loader
{
    public class ExecuteScriptScheduledItemLoader : LoaderBase<ExecuteScriptScheduledItem>
    {
        public ExecuteScriptScheduledItemLoader()
            : base("ExecuteScript", "ExecuteScripts")
        {
        }

        protected override void createFromXml(XElement executeScriptScheduledItemXml, ExecuteScriptScheduledItem executeScriptScheduledItem)
        {
            executeScriptScheduledItem.ScriptName = executeScriptScheduledItemXml.GetString("ScriptName");

            var parametersXml = executeScriptScheduledItemXml.Element("Parameters");

            // Without a Parameters element, the item keeps whatever collection it already holds.
            if (parametersXml != null)
            {
                var loader = new ParameterCollectionLoader();

                executeScriptScheduledItem.Parameters = loader.CreateFromXml(parametersXml);
            }
        }

        protected override void createXml(ExecuteScriptScheduledItem executeScriptScheduledItem, XElement executeScriptScheduledItemXml)
        {
            executeScriptScheduledItemXml.SetValue("ScriptName", executeScriptScheduledItem.ScriptName);

            // A null or empty collection writes no Parameters element, so on reading both cases
            // look the same and leave the item's existing collection in place.
            if (executeScriptScheduledItem.Parameters != null && executeScriptScheduledItem.Parameters.Any())
            {
                var loader = new ParameterCollectionLoader();

                executeScriptScheduledItemXml.Add(loader.CreateXml(executeScriptScheduledItem.Parameters));
            }
        }
    }//eof class
}
