/*
 * Internal class with only a parameterless constructor and no state or behaviour.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
namespace alnevan.galnelio.scenario
{
    internal class ScenarioController
    {
        public ScenarioController()
        {
            
        }
    }
}
