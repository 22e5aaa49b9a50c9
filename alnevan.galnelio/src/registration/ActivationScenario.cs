/*
 * Request body for RunScenario: the target domain key plus the scenario as XML text.
 */
namespace alnevan.galnelio.registration
{
    public class ActivationScenario
    {
        public string DomainKey { get; set; }
        public string ScenarioDefinition { get; set; }
    }
}
