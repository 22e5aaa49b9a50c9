/*
 * Implements IRegistrationService by forwarding each call to an ActivationController, so a
 * Registration without an injected service reaches the remote activation service this way. Only
 * RunScenario does work of its own. It turns the in-memory Scenario into XML with ScenarioLoader
 * and converts that to text. It then wraps the text with the domain key in an ActivationScenario
 * body before posting it.
 */
using alnevan.galnelio.registration;
using alnevan.galnelio.scenario.loader;
using System.Collections.Generic;

namespace alnevan.galnelio.registration
{
	public class NetworkRegistrationService : IRegistrationService
	{
		private ActivationController _activationController;

		public NetworkRegistrationService(ActivationController activationController)
		{
			_activationController = activationController;
		}

		public void Register(Activation activation, bool synchronous)
		{
			_activationController.Register(activation, synchronous);
		}

		public void RunScenario(string domainKey, alnevan.galnelio.scenario.Scenario scenario, bool synchronous)
		{
			string scenarioDefinition = new ScenarioLoader().CreateXml(scenario).ToString();
			ActivationScenario activationScenario = new ActivationScenario()
			{
				DomainKey = domainKey,
				ScenarioDefinition = scenarioDefinition,
			};
			_activationController.RunScenario(activationScenario, synchronous);
		}

		public Activation SaveActivation(Activation activation)
		{
			return _activationController.SaveActivation(activation);
		}

		public List<ActivationStep> GetActivationSteps(long activationId, string cultureCode) 
		{
			return _activationController.GetActivationSteps(activationId, cultureCode);
		}
	}
}
