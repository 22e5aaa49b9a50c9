/*
 * Converts Scenario objects to and from XML under the element names Scenario and Scenarios. Both
 * directions let AppResourceLoaderBase handle the shared resource fields first, then handle Label
 * and an optional nested BlockScript element. Block script conversion is delegated to one static
 * BlockScriptLoader.
 */
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.utility;
using alnevan.galnelio.appresource;
using alnevan.galnelio.blockscript.loader;

namespace alnevan.galnelio.scenario.loader
{
    public class ScenarioLoader : AppResourceLoaderBase<Scenario>
    {
        public static class ScenarioXml
        {
            public const string Scenario = "Scenario";
            public const string Scenarios = "Scenarios";
            public const string BlockScript = "BlockScript";
            public const string Label = "Label";
        }

        //****** Private Members

        private static BlockScriptLoader _blockScriptLoader;

        //****** Constructors

        //Static Constructor
        static ScenarioLoader()
        {
            // Runs once per process, so every ScenarioLoader instance shares this single
            // BlockScriptLoader.
            _blockScriptLoader = new BlockScriptLoader();
        }

        public ScenarioLoader()
            : base("Scenario", "Scenarios")
        {
        }



        protected override void createFromXml(XElement scenarioXml, Scenario scenario)
        {
            // The base call comes first so the common resource fields are filled before the
            // scenario-specific ones.
            base.createFromXml(scenarioXml, scenario);
            scenario.Label = scenarioXml.GetString("Label");

            var blockScriptXml = scenarioXml.Element("BlockScript");

            // BlockScript is optional. When the element is absent, the scenario's BlockScript is
            // left unchanged.
            if (blockScriptXml != null)
            {
                scenario.BlockScript = _blockScriptLoader.CreateFromXml(blockScriptXml);
            }          
        }

        protected override void createXml(Scenario scenario, XElement scenarioXml)
        {
            base.createXml(scenario, scenarioXml);
            scenarioXml.SetValue("Label", scenario.Label);

            // A null BlockScript writes no element, which reading treats as absent.
            if (scenario.BlockScript != null)
            {
                scenarioXml.Add(_blockScriptLoader.CreateXml(scenario.BlockScript));
            }
        }
    }
}
