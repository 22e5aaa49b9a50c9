using alnevan.galnelio.client;
using alnevan.galnelio.entity;
using alnevan.galnelio.security;
using alnevan.galnelio.session;
using alnevan.galnelio.simulation;
using alnevan.galnelio.utility;
namespace alnevan.galnelio.scenario
{
    /// <summary>
    /// Holds no state or behaviour yet; only its constructor is defined.
    /// </summary>
    internal class ScenarioController
    {
        public ScenarioController()
        {
            
        }
    }
}
