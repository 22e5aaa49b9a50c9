/*
 * Declares two contracts built around Activation objects. IActivationService is a WCF service
 * contract with operations to start, cancel and look up activations, read their steps and
 * registration info, search companies, fetch image and logo bytes, and register, accept or save an
 * activation. IRegistrationService has no WCF attributes; it repeats the SaveActivation, Register
 * and GetActivationSteps signatures and adds RunScenario for a domain key and a Scenario.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using alnevan.galnelio.scenario;

namespace alnevan.galnelio.registration
{
    #region IRegistrationService

    /// <summary>
    /// The interface carries ServiceContract and each of its fifteen methods carries
    /// OperationContract, so all of them are exposed through WCF, and their parameter and return
    /// types must be serializable by it.
    /// </summary>
    [ServiceContract()]
    public interface IActivationService
    {
        [OperationContract()]
        String Activate(String emailAddress, String activationScenarioKey, String cartIdentifier, String cultureCode);

        [OperationContract()]
        void CancelActivation(long id);

        [OperationContract()]
        Activation GetByCode(String code);

        [OperationContract()]
        Activation GetById(long id);

        [OperationContract()]
        Activation GetByEmailAddress(String emailAddress);

        [OperationContract()]
        RegistrationInfo GetRegistrationInfo(String emailAddress);

        [OperationContract()]
        ActivationStep GetCurrentActivationStep(long activationId);

        [OperationContract()]
        List<ActivationStep> GetActivationSteps(long activationId, String cultureCode);

        [OperationContract()]
        List<alnevan.galnelio.account.RegistrationCompanyMatch> RegistrationSearchByEmail(string emailAddress);

        [OperationContract()]
        List<alnevan.galnelio.account.RegistrationCompanyMatch> RegistrationSearch(string searchText);

        [OperationContract()]
        byte[] GetActivationScenarioImgBytes(String scenarioKey);

        /// <summary>
        /// OperationContract leaves IsOneWay false, so a WCF caller of this void method still waits
        /// for the reply; the synchronous flag is passed through as an ordinary argument.
        /// </summary>
        [OperationContract()]
        void Register(Activation activation, bool synchronous);

        [OperationContract()]
        void AcceptAccountProfile(Activation activation);

        [OperationContract()]
        Activation SaveActivation(Activation activation);

        [OperationContract()]
        byte[] GetCompanyLogo(string domainKey, string communityKey);
    }

    /// <summary>
    /// No ServiceContract here, so these attributes do not make this interface a WCF endpoint; a
    /// class can implement both interfaces with one SaveActivation, Register and
    /// GetActivationSteps, because the signatures match.
    /// </summary>
    public interface IRegistrationService
    {
        Activation SaveActivation(Activation activation);

        /// <summary>
        /// Registers an account profile by executing the registration scenario of the specified activation.
        /// </summary>
        /// <param name="activation">Activation state of the user.</param>
        void Register(Activation activation, bool synchronous);

        ///<summary>
        /// Executes the specified <paramref name ="scenario"/>.
        /// </summary>
        void RunScenario(String domainKey, Scenario scenario, bool synchronous);

        /// <summary>
        /// Returns all activation steps supporting the specified activation.
        /// </summary>
        List<ActivationStep> GetActivationSteps(long activationId, string cultureCode);
    }
    #endregion IRegistrationService
}
