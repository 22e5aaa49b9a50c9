/*
 * Signs users in and manages their sessions by sending named commands to an authentication server
 * or a gateway and turning the replies into typed results. The static methods CreateSession,
 * CreateAuthToken and GetUserProfileInformation each build one ExecuteRequest, wrap it in an
 * ApiServiceRequest and send it through a service from AuthenticationServiceFactory. In the
 * callback each first checks the whole request, then the one execute result found by id, then
 * parses its XML. SignIn chains CreateSession into a domain lookup. The instance methods run
 * commands through a CommandController built from the controller's own Settings and State, and
 * pass the outcome to the inherited processResult or processDataResult.
 */
using System;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.command;
using alnevan.galnelio.domain;
using System.Xml.Linq;
using alnevan.galnelio.session.loader;
using System.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.session
{
    /// <summary>
    /// The static methods need no controller instance because they run before a session exists; the
    /// instance methods depend on the Settings and State given to the constructor.
    /// </summary>
    public class SessionController : ControllerBase
    {
        #region constructors

        /// <summary>
        /// The constructor only forwards its arguments to ControllerBase; each instance method
        /// later reads them back as Settings and State to build its CommandController.
        /// </summary>
        public SessionController(ControllerSettings settings, ControllerState controllerState) 
            : base(settings, controllerState)
        {
        }

        #endregion constructors

        #region public methods

        /// <summary>
        /// Sends "Session.Create" with the app host, tokens, credentials, culture and queue
        /// options, and hands back a Session loaded from the reply's "Session" element. The handler
        /// always receives a DataResult, whose errors come from whichever stage failed.
        /// </summary>
        public static void CreateSession(CreateSessionRequest createSessionRequest, DataResultHandler<Session> dataResultHandler)
        {
            // Build auth server request
            var executeRequest = new ExecuteRequest { CommandName = "Session.Create" };
            executeRequest.Parameters.SetParameterValue("AppHostKey", createSessionRequest.AppHostKey);
            executeRequest.Parameters.SetParameterValue("AppHostVersion", createSessionRequest.AppHostVersion);
            executeRequest.Parameters.SetParameterValue("AuthToken", createSessionRequest.AuthToken);
            executeRequest.Parameters.SetParameterValue("Auth0Token", createSessionRequest.Auth0Token);
            executeRequest.Parameters.SetParameterValue("UserName", createSessionRequest.Username);

            var password = createSessionRequest.Password;
            var isPasswordHashed = createSessionRequest.IsPasswordHashed;
            // Only a plain, non-null password is hashed here, and the flag is then set to true so
            // the password and its flag stay consistent. A null password is sent as null with the
            // caller's flag unchanged, and a password that is already hashed passes through. For
            // example, Password "x" with IsPasswordHashed false is sent as the MD5 hash of "x"
            // with IsPasswordHashed "True".
            if (!createSessionRequest.IsPasswordHashed && password != null)
            {
                password = HashHelper.GetMd5Hash(password);
                isPasswordHashed = true;
            }
            executeRequest.Parameters.SetParameterValue("Password", password);
            // bool.ToString yields "True" or "False", so the server receives the flag as text.
            executeRequest.Parameters.SetParameterValue("IsPasswordHashed", isPasswordHashed.ToString());

            executeRequest.Parameters.SetParameterValue("CultureCode", createSessionRequest.CultureCode);
            executeRequest.Parameters.SetParameterValue("EnableOperationTracking", createSessionRequest.EnableOperationTracking.ToString());
            executeRequest.Parameters.SetParameterValue("ForcedQueuePriority", createSessionRequest.ForcedQueuePriority.ToString());

            // When AcceptEula is false, none of the four EULA parameters is added at all; no
            // "False" value is sent.
            if (createSessionRequest.AcceptEula)
            {
                executeRequest.Parameters.SetParameterValue("AcceptEula", createSessionRequest.AcceptEula.ToString());
                executeRequest.Parameters.SetParameterValue("EulaEmail", createSessionRequest.EulaEmail);
                executeRequest.Parameters.SetParameterValue("EulaName", createSessionRequest.EulaName);
                executeRequest.Parameters.SetParameterValue("EulaVersion", createSessionRequest.EulaVersion.ToString());
            }

            // A null or empty TimeZoneKey leaves the parameter out entirely rather than sending an
            // empty value.
            if (!String.IsNullOrEmpty(createSessionRequest.TimeZoneKey))
            {
                executeRequest.Parameters.SetParameterValue("TimeZoneKey", createSessionRequest.TimeZoneKey);
            }

            // The request-level settings take a null first argument and the service version, while
            // the service-level settings carry the threading mode and timeout used by the auth
            // service.
            var apiServiceRequest = new ApiServiceRequest(new ServiceSettings(null, createSessionRequest.ServiceVersion));
            apiServiceRequest.AddExecute(executeRequest);

            var serviceSettings = new ServiceSettings(createSessionRequest.ServiceVersion, createSessionRequest.Threading, null, createSessionRequest.Timeout);
            var authService = AuthenticationServiceFactory.Create(createSessionRequest.AuthServer, serviceSettings);

            // dataResult starts from the overall result. Only if that succeeded is it replaced by
            // the result of this particular execute, found by executeRequest.Id, so that
            // command-level errors reach the caller. Result is set only when both levels report no
            // errors.
            authService.ExecuteRequest(apiServiceRequest, result =>
            {
                var dataResult = new DataResult<Session>(result);
                if (result.CompletedWithoutErrors)
                {
                    var executeResult = result.FindExecuteById(executeRequest.Id);
                    dataResult = new DataResult<Session>(executeResult);
                    if (executeResult.CompletedWithoutErrors)
                    {
                        var sessionXml = executeResult.ResultXml.Element("Session");
                        var loader = new SessionLoader();
                        var session = loader.CreateFromXml(sessionXml);
                        dataResult.Result = session;
                    }
                }

                // When ServiceBase.DefaultHandler is set, the handler call is wrapped in a
                // delegate and given to that hook, which decides how the call is run. Otherwise
                // the handler runs directly inside the service callback.
                if (ServiceBase.DefaultHandler != null)
                {
                    ServiceBase.DefaultHandler(() => dataResultHandler(dataResult));
                }
                else
                {
                    dataResultHandler(dataResult);
                }
            });
        }

        /// <summary>
        /// Works like CreateSession but sends "AuthToken.Create" with a DomainKey, and returns the
        /// token as a string. The password is passed exactly as given with the caller's
        /// IsPasswordHashed flag; no local hashing happens here.
        /// </summary>
        public static void CreateAuthToken(CreateAuthTokenRequest createRequest, DataResultHandler<String> dataResultHandler)
        {
            // Build auth server request
            var executeRequest = new ExecuteRequest { CommandName = "AuthToken.Create" };
            executeRequest.Parameters.SetParameterValue("DomainKey", createRequest.DomainKey);
            executeRequest.Parameters.SetParameterValue("AppHostKey", createRequest.AppHostKey);
            executeRequest.Parameters.SetParameterValue("AppHostVersion", createRequest.AppHostVersion);
            executeRequest.Parameters.SetParameterValue("UserName", createRequest.Username);
            executeRequest.Parameters.SetParameterValue("Password", createRequest.Password);
            executeRequest.Parameters.SetParameterValue("IsPasswordHashed", createRequest.IsPasswordHashed.ToString());
            executeRequest.Parameters.SetParameterValue("CultureCode", createRequest.CultureCode);
            executeRequest.Parameters.SetParameterValue("EnableOperationTracking", createRequest.EnableOperationTracking.ToString());
            executeRequest.Parameters.SetParameterValue("ForcedQueuePriority", createRequest.ForcedQueuePriority.ToString());

            if (createRequest.AcceptEula)
            {
                executeRequest.Parameters.SetParameterValue("AcceptEula", createRequest.AcceptEula.ToString());
                executeRequest.Parameters.SetParameterValue("EulaEmail", createRequest.EulaEmail);
                executeRequest.Parameters.SetParameterValue("EulaName", createRequest.EulaName);
                executeRequest.Parameters.SetParameterValue("EulaVersion", createRequest.EulaVersion.ToString());
            }

            if (!String.IsNullOrEmpty(createRequest.TimeZoneKey))
            {
                executeRequest.Parameters.SetParameterValue("TimeZoneKey", createRequest.TimeZoneKey);
            }

            // Unlike the other static methods, no service version is passed; only a single null
            // argument is given.
            var apiServiceRequest = new ApiServiceRequest(new ServiceSettings(null));
            apiServiceRequest.AddExecute(executeRequest);

            // The cast to SessionInstance selects the constructor overload whose first parameter
            // is a session instance, so that overload is chosen with no session.
            var serviceSettings = new ServiceSettings((SessionInstance)null, createRequest.Threading, null, createRequest.Timeout);
            var authService = AuthenticationServiceFactory.Create(createRequest.AuthServer, serviceSettings);

            authService.ExecuteRequest(apiServiceRequest, result =>
            {
                var dataResult = new DataResult<String>(result);
                if (result.CompletedWithoutErrors)
                {
                    var executeResult = result.FindExecuteById(executeRequest.Id);
                    dataResult = new DataResult<String>(executeResult);
                    if (executeResult.CompletedWithoutErrors)
                    {
                        // XElement.Value concatenates all text inside ResultXml, so the token is
                        // that whole text content rather than one named child element.
                        var authTokenXml = executeResult.ResultXml.Value;
                        dataResult.Result = authTokenXml;
                    }
                }
                
                if (ServiceBase.DefaultHandler != null)
                {
                    ServiceBase.DefaultHandler(() => dataResultHandler(dataResult));
                }
                else
                {
                    dataResultHandler(dataResult);
                }
            });
        }

        /// <summary>
        /// The SignInRequest is passed straight to CreateSession. On success, a throwaway
        /// DomainController is built around a SessionInstance for the new session, with null for
        /// its other arguments and a null state, and it fetches the domains. The handler is called
        /// here without ServiceBase.DefaultHandler; the CreateSession callback has already been
        /// delivered through that hook.
        /// </summary>
        public static void SignIn(SignInRequest signInRequest, DataResultHandler<SignInResult> dataResultHandler)
        {
            CreateSession(signInRequest, r =>
            {
                if (r.CompletedWithoutErrors)
                {
                    var domainController = new DomainController(new ControllerSettings(new SessionInstance(r.Result, null, null)), null);
                    domainController.GetDomains(result =>
                    {
                        var dataResult = new DataResult<SignInResult>(result);
                        if (result.CompletedWithoutErrors)
                        {
                            var signInResult = new SignInResult
                            {
                                Session = r.Result,
                                Domains = result.Result
                            };
                            dataResult.Result = signInResult;
                        }

                        dataResultHandler(dataResult);
                    });
                }
                else
                {
                    // If session creation fails, its errors are carried over into a
                    // DataResult<SignInResult> with no Result, and domains are never requested.
                    var dataResult = new DataResult<SignInResult>(r);
                    dataResultHandler(dataResult);
                }
            });
        }

        /// <summary>
        /// Sends "Session.GetAuthInformation" with only the app host, user name and culture; no
        /// password or token is included. It returns profile and SSO details for that user.
        /// </summary>
        public static void GetUserProfileInformation(GetAuthInformationRequest picRequest, 
            DataResultHandler<GetAuthInformationResult> dataResultHandler)
        {

            var executeRequest = new ExecuteRequest { CommandName = "Session.GetAuthInformation" };
            executeRequest.Parameters.SetParameterValue("AppHostKey", picRequest.AppHostKey);
            executeRequest.Parameters.SetParameterValue("AppHostVersion", picRequest.AppHostVersion);
            executeRequest.Parameters.SetParameterValue("UserName", picRequest.UserName);
            executeRequest.Parameters.SetParameterValue("CultureCode", picRequest.CultureCode);

            // Build Api Request
            var apiServiceRequest = new ApiServiceRequest(new ServiceSettings(null, picRequest.ServiceVersion));
            apiServiceRequest.AddExecute(executeRequest);

            // Build Service
            var serviceSettings = new ServiceSettings(picRequest.ServiceVersion, picRequest.Threading, null, picRequest.Timeout);
            var authService = AuthenticationServiceFactory.Create(picRequest.AuthServer, serviceSettings);

            authService.ExecuteRequest(apiServiceRequest, result =>
            {
                var dataResult = new DataResult<GetAuthInformationResult>(result);
                if (result.CompletedWithoutErrors)
                {
                    var executeResult = result.FindExecuteById(executeRequest.Id);
                    dataResult = new DataResult<GetAuthInformationResult>(executeResult);
                    if (executeResult.CompletedWithoutErrors)
                    {
                        // The reply element "ProfilePictureUrl" is mapped to ProfileImageUrl; the
                        // other three fields keep the same names as their reply elements.
                        var dataResultValue = new GetAuthInformationResult()
                        {
                            ProfileImageUrl = executeResult.ResultXml.GetElementString("ProfilePictureUrl"),
                            UserFullName = executeResult.ResultXml.GetElementString("UserFullName"),
                            SsoEnabled = executeResult.ResultXml.GetElementBool("SsoEnabled"),
                            SsoConnectionName = executeResult.ResultXml.GetElementString("SsoConnectionName")
                        };
                        dataResult.Result = dataResultValue;
                    }
                }

                if (ServiceBase.DefaultHandler != null)
                {
                    ServiceBase.DefaultHandler(() => dataResultHandler(dataResult));
                }
                else
                {
                    dataResultHandler(dataResult);
                }
            });
        }

        /// <summary>
        /// Sends "Session.End" with ServiceType.Gateway, using this controller's Settings and
        /// State. The result is passed unchanged to processResult together with the caller's
        /// handler.
        /// </summary>
        public void EndSession(ResultHandler resultHandler)
        {
            var command = new Command("Session.End") { ServiceType = ServiceType.Gateway };

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, result =>
            {
                processResult(result, resultHandler);
            });
        }

        /// <summary>
        /// Sends "Session.GetInfo" to the gateway and loads a SessionInfo from the reply.
        /// </summary>
        public void GetSessionInfo(DataResultHandler<SessionInfo> dataResultHandler)
        {
            var command = new Command("Session.GetInfo") { ServiceType = ServiceType.Gateway };

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, result =>
            {
                var dataResult = new DataResult<SessionInfo>(result);
                // The check uses dataResult, which was built from result, so its outcome matches
                // the command's own success.
                if (dataResult.CompletedWithoutErrors)
                {
                    // Extract result object from XML
                    var sessionXml = result.ResultXml.Descendants("Session").FirstOrDefault();
                    if (sessionXml != null)
                    {
                        dataResult.Result = new SessionInfoLoader().CreateFromXml(sessionXml);
                    }
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// The command is named through the PlatformFeature.Session and SessionCommand values
        /// rather than a string, and no ServiceType is set. The community key is sent in the text
        /// form returned by its ToString.
        /// </summary>
        public void PublishProfile(EntityKey communityEntityKey, ResultHandler resultHandler)
        {
            var command = new Command(PlatformFeature.Session, SessionCommand.PublishProfile);
            command.AddParameter("CommunityEntityKey", communityEntityKey.ToString());

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, executeResult =>
            {
                processResult(executeResult, resultHandler);
            });
        }

        /// <summary>
        /// Mirrors PublishProfile with SessionCommand.UnpublishProfile, sending the same
        /// CommunityEntityKey parameter and forwarding the result to processResult.
        /// </summary>
        public void UnpublishProfile(EntityKey communityEntityKey, ResultHandler resultHandler)
        {
            var command = new Command(PlatformFeature.Session, SessionCommand.UnpublishProfile);
            command.AddParameter("CommunityEntityKey", communityEntityKey.ToString());

            var commandController = new CommandController(Settings, State);
            commandController.ExecuteCommand(command, executeResult =>
            {
                processResult(executeResult, resultHandler);
            });
        }
        #endregion public methods
    }
}
