/*
 * Wraps the remote activation service. Each public method builds one BackendServiceCall through
 * createCall, using the remote operation name, and adds its arguments as query values or as a data
 * body. It then posts the call and reads the reply as the method's return type. The controller
 * keeps only the server URL, so calls share no other state and can be made in any order. Lookups
 * return activations, steps, search matches or raw image bytes, while Register, RunScenario,
 * CancelActivation and AcceptProfileRequest post without reading a result.
 */
using System.Collections.Generic;
using alnevan.galnelio.account;
using alnevan.galnelio.backend;

namespace alnevan.galnelio.registration
{
	public class ActivationController
	{
		private string _serverUrl;

		public ActivationController(string serverUrl) 
		{
            _serverUrl = serverUrl;
		}

		public string Activate(string emailAddress, string activationScenarioKey, string cartIdentifier, string cultureCode)
		{
			return createCall("Activate")
				.Query("emailAddress", emailAddress)
				.Query("activationScenarioKey", activationScenarioKey)
				.Query("cartIdentifier", cartIdentifier)
				.Query("cultureCode", cultureCode)
				.Post<string>();
		}

		public void CancelActivation(long id)
		{
			createCall("CancelActivation")
				.Query("id", id)
				.Post();
		}

		public Activation GetById(long id)
		{
			return createCall("GetById")
				.Query("id", id)
				.Post<Activation>();
		}

		public Activation GetByCode(string code)
		{
			return createCall("GetByCode")
				.Query("code", code)
				.Post<Activation>();
		}

		public Activation GetByEmailAddress(string emailAddress)
		{
			return createCall("GetByEmailAddress")
				.Query("emailAddress", emailAddress)
				.Post<Activation>();
		}

		public RegistrationInfo GetRegistrationInfo(string emailAddress)
		{
			return createCall("GetRegistrationInfo")
			.Query("emailAddress", emailAddress)
			.Post<RegistrationInfo>();
		}

		public ActivationStep GetCurrentActivationStep(long activationId)
		{
			return createCall("GetCurrentActivationStep")
				.Query("activationId", activationId)
				.Post<ActivationStep>();
		}

		/// <summary>
		/// Registration asks for these with culture "en" and appends each step's StatusMessage to
		/// its status text.
		/// </summary>
		public List<ActivationStep> GetActivationSteps(long activationId, string cultureCode) 
		{
			return createCall("GetActivationSteps")
				.Query("activationId", activationId)
				.Query("cultureCode", cultureCode)
				.Post<List<ActivationStep>>();
		}

		public List<RegistrationCompanyMatch> RegistrationSearch(string searchText)
		{
			return createCall("RegistrationSearch")
				.Query("searchText", searchText)
				.Post<List<RegistrationCompanyMatch>>();
		}

		public List<RegistrationCompanyMatch> RegistrationSearchByEmail(string emailAddress)
		{
			return createCall("RegistrationSearchByEmail")
				.Query("emailAddress", emailAddress)
				.Post<List<RegistrationCompanyMatch>>();
		}

		public byte[] GetActivationScenarioImgBytes(string scenarioKey)
		{
			return createCall("GetActivationScenarioImgBytes")
				.Query("scenarioKey", scenarioKey)
				.Post<byte[]>();
		}

		public byte[] GetCompanyLogo(string domainKey, string communityKey)
		{
			return createCall("GetCompanyLogo")
				.Query("domainKey", domainKey)
				.Query("communityKey", communityKey)
				.Post<byte[]>();
		}

		/// <summary>
		/// The synchronous flag travels as a query value and the activation as the body;
		/// Registration passes true here for every user.
		/// </summary>
		public void Register(Activation activation, bool synchronous)
		{
			createCall("Register")
				.Query("synchronous", synchronous)
				.Data<Activation>(activation)
				.Post();
		}

		public void RunScenario(ActivationScenario activationScenario, bool synchronous)
		{
			createCall("RunScenario")
				.Query("synchronous", synchronous)
				.Data<ActivationScenario>(activationScenario)
				.Post();
		}

        public void AcceptProfileRequest(Activation activation)
        {
            // The remote operation is AcceptAccountProfile, not this method's name, so this string
            // must match the server whatever the method is called.
            createCall("AcceptAccountProfile")
                .Data<Activation>(activation)
                .Post();
        }

		/// <summary>
		/// Returns the activation as the server stored it; Registration uses the returned Id, not
		/// anything it sent, for later step lookups.
		/// </summary>
		public Activation SaveActivation(Activation activation)
		{
			return createCall("SaveActivation")
				.Data<Activation>(activation)
				.Post<Activation>();
		}

		/// <summary>
		/// A new call object is built for every request, so query values and data from one method
		/// never carry over into another.
		/// </summary>
		private BackendServiceCall createCall(string method) 
		{
			return new BackendServiceCall(_serverUrl, BackendServiceType.Activation, method);	
		}
	}
}
