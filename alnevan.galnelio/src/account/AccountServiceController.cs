/*
 * Wraps the account backend as typed request methods. Every public method builds a fresh
 * BackendServiceCall through createCall with the stored server URL, BackendServiceType.Account and
 * a backend method name. It adds its arguments as named query values, posts, and returns the reply
 * converted to the requested type. The only state is the server URL set at construction, so one
 * instance can serve many calls in any order. GetAccountInviteDetails is the one method that
 * receives raw XML text and turns it into an object itself.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.backend;
using alnevan.galnelio.currency;
using alnevan.galnelio.domain;
using alnevan.galnelio.eula;
using alnevan.galnelio.location;
using alnevan.galnelio.timezone;
using alnevan.galnelio.workflow;

namespace alnevan.galnelio.account
{
    public class AccountServiceController
    {
        /// <summary>
        /// Base address handed to every BackendServiceCall; it is not changed after the
        /// constructor.
        /// </summary>
        private readonly string _serverUrl;

        public AccountServiceController(string serverUrl)
        {
            _serverUrl = serverUrl;
        }

        public ActivateAccountResult ActivateAccount(Guid activationLinkGuid)
        {
            return createCall("ActivateAccount")
                .Query("activationLinkGuid", activationLinkGuid)
                .Post<ActivateAccountResult>();
        }

        /// <summary>
        /// Looks up the email address tied to an activation action Guid; the reply is taken as a
        /// plain string.
        /// </summary>
        public string GetAccountActivationEmailAddress(Guid actionGuid)
        {
            return createCall("GetAccountActivationEmailAddress") 
                .Query("actionGuid", actionGuid)
                .Post<string>();
        }

        /// <summary>
        /// Takes no arguments, so the request carries only the method name.
        /// </summary>
        public PasswordSettingData GetDefaultPasswordPolicy()
        {
            return createCall("GetDefaultPasswordPolicy") 
                .Post<PasswordSettingData>();
        }

        public NewDomainUser GetAccountInviteDetails(Guid actionGuid)
        {
            // The reply is an XML string, parsed here and mapped by NewDomainUserLoader;
            // XElement.Parse throws if the text is not well-formed XML.
            string xmlString = createCall("GetAccountInviteDetails")
                .Query("actionGuid", actionGuid)
                .Post<string>();

            NewDomainUserLoader l = new NewDomainUserLoader();
            return l.CreateFromXml(XElement.Parse(xmlString));
        }

        /// <summary>
        /// The backend reply is read as a List of strings; callers see it only as a sequence.
        /// </summary>
        public IEnumerable<string> GetChallengeQuestionTemplates(string cultureCode)
        {
            return createCall("GetChallengeQuestionTemplates")
                .Query("cultureCode", cultureCode)
                .Post<List<String>>();
        }

        public IEnumerable<timezone.TimeZone> GetTimeZonesList(string cultureCode)
        {
            return createCall("GettimeZonesList") 
                .Query("cultureCode", cultureCode)
                .Post<List<timezone.TimeZone>>();
        }

        public IEnumerable<CurrencyDefinition> GetCurrencyDefinitionList(string cultureCode)
        {
            return createCall("GetcurrencyDefinitionList")  
                .Query("cultureCode", cultureCode)
                .Post<List<CurrencyDefinition>>();
        }

        public IEnumerable<Country> GetCountriesList(string cultureCode)
        {
            return createCall("GetcountriesList") 
                .Query("cultureCode", cultureCode)
                .Post<List<Country>>();
        }

        public IEnumerable<StateProvince> GetStatesProvincesList(string cultureCode)
        {
            return createCall("GetstatesprovincesList") 
                .Query("cultureCode", cultureCode)
                .Post<List<StateProvince>>();
        }

        /// <summary>
        /// Only the account id is sent; the backend decides which questions come back.
        /// </summary>
        public List<AccountChallengeQuestion> GetChallengeQuestionsAnswered(long accountId)
        {
            return createCall("GetChallengeQuestionsAnswered")
                .Query("accountId", accountId)
                .Post<List<AccountChallengeQuestion>>();
        }

        /// <summary>
        /// Sends how many questions to ask along with the account id and reset key; the returned
        /// list is whatever the backend selects.
        /// </summary>
        public List<AccountChallengeQuestion> GetChallengeQuestionsForReset(int questionCount, long accountId, Guid key)
        {
            return createCall("GetChallengeQuestionsForReset")
                .Query("questionCount", questionCount)
                .Query("accountId", accountId) 
                .Query("key", key)
                .Post<List<AccountChallengeQuestion>>();
        } 

        /// <summary>
        /// Uses the untyped Post, so nothing is returned to the caller.
        /// </summary>
        public void InitiatePasswordReset(string userName)
        {
            createCall("InitiatePasswordReset")
                .Query("userName", userName)
                .Post();
        }

        public AccountActivationStatus GetAccountActivationStatus(string userName)
        {
            return createCall("GetAccountActivationStatus") 
                .Query("userName", userName)
                .Post<AccountActivationStatus>();
        }

        public Domain GetDomainByKey(string domainKey)
        {
            return createCall("GetDomainByKey")
                .Query("domainKey", domainKey)
                .Post<Domain>();
        }

        public SsoSettingsData GetSsoSettingsForDomain(string domainKey)
        {
            return createCall("GetSsoSettingsForDomain")
                .Query("domainKey", domainKey)
                .Post<SsoSettingsData>(); 
        }

        /// <summary>
        /// The method name and the userName query value are the whole request; the backend's bool
        /// is returned as is.
        /// </summary>
        public bool IsAccountUserNameRegistered(string userName)
        {
            return createCall("IsAccountUserNameRegistered")
                .Query("userName", userName)
                .Post<bool>();
        }

        /// <summary>
        /// The answers and passwords travel in the request body, so the passwords stay out of the
        /// address, while the key and account go as query values; any match between password and
        /// confirmPassword is left to the server.
        /// </summary>
        public ResetPasswordResult ResetPassword(List<AccountChallengeQuestion> answerList, string password, string confirmPassword, Guid key, long accountId)
        {
            return createCall("ResetPassword")
                .Query("key", key)
                .Query("accountId", accountId)
                .Data(new { answerList, password, confirmPassword })
                .Post<ResetPasswordResult>();
        }

        /// <summary>
        /// ValidatePasswordResetKey and GetResetPasswordSettings send only the reset Guid, the same
        /// kind of key that ResetPassword and GetChallengeQuestionsForReset also send.
        /// </summary>
        public ValidatePasswordResetKeyResult ValidatePasswordResetKey(Guid key)
        {
            return createCall("ValidatePasswordResetKey")
                .Query("key", key)
                .Post<ValidatePasswordResetKeyResult>();
        }

        public PasswordSettingsDataResult GetResetPasswordSettings(Guid key)
        {
            return createCall("GetResetPasswordSettings")
                .Query("key", key)
                .Post<PasswordSettingsDataResult>();
        }

        /// <summary>
        /// Returns PasswordSettingData, whose minimums PasswordValidation.IsPasswordValid can check
        /// a password against on the client.
        /// </summary>
        public PasswordSettingData GetPasswordSettingsForDomain(string domainKey)
        {
            return createCall("GetPasswordSettingsForDomain")
                .Query("domainKey", domainKey)
                .Post<PasswordSettingData>();
        }

        public RegistrationCompanyMatch GetMatchingCompanyForDomain(string domainKey)
        {
            return createCall("GetMatchingCompanyForDomain") 
                .Query("domainKey", domainKey)
                .Post<RegistrationCompanyMatch>();
        }

        /// <summary>
        /// searchText is sent unchanged; the backend does the matching and returns a list.
        /// </summary>
        public List<RegistrationCompanyMatch> GetMatchingCompaniesForRegistration(string searchText)
        {
            return createCall("GetMatchingCompaniesForRegistration") 
                .Query("searchText", searchText)
                .Post<List<RegistrationCompanyMatch>>();
        }

        /// <summary>
        /// The availability decision is made entirely by the backend; this method adds nothing
        /// beyond the query value.
        /// </summary>
        public bool GetIsDomainKeyAvailable(string domainKey)
        {
            return createCall("GetIsDomainKeyAvailable")  
                .Query("domainKey", domainKey)
                .Post<bool>();
        }

        public PlatformEula GetCurrentPlatformEula(string cultureCode)
        {
            return createCall("GetCurrentPlatformEula")
                .Query("cultureCode", cultureCode)
                .Post<PlatformEula>();
        }

        /// <summary>
        /// The backend operation is named InsertPlatformAccountEulaAcceptance. The email address,
        /// EULA name and version number go as three query values, and a bool comes back.
        /// </summary>
        public bool UpdateAccountAcceptedPlatformEula(string emailAddress, string eulaName, int eulaVersion)
        {
            return createCall("InsertPlatformAccountEulaAcceptance")  
                .Query("emailAddress", emailAddress)
                .Query("eulaName", eulaName)
                .Query("eulaVersion", eulaVersion)  
                .Post<bool>();
        }

        public bool IsSessionActive(string sessionToken)
        {
             return createCall("IsSessionActive")
                .Query("sessionToken", sessionToken)  
                .Post<bool>();
        }

        public WorkflowResult GetWorkflowResult(long workflowRequestQueueId)
        {
            return createCall("GetWorkflowResult")
                .Query("workflowRequestQueueId", workflowRequestQueueId)
                .Post<WorkflowResult>(); 
        }

        public RegisterResult GetRegisterResult(long queueId)
        {
            return createCall("GetRegisterResult")
                .Query("queueId", queueId)
                .Post<RegisterResult>();
        }

        /// <summary>
        /// Builds a new BackendServiceCall for each request, so query values and body data added
        /// for one request never carry into the next.
        /// </summary>
        BackendServiceCall createCall(string method)
        {
            return new BackendServiceCall(_serverUrl, BackendServiceType.Account, method);
        }
    }
}
