/*
 * Exercises the client library against the PlatformServer held by an xUnit class fixture, and also
 * covers XML loaders and helper rules that need no server. Each server test builds a controller or
 * service with synchronous threading and makes one call whose callback stores the result in a
 * local. It then checks both that result and what the server logged in Server.Requests. The sent
 * helper rebuilds the logged form body into the single Execute that carried a command, so tests
 * can check the parameters as they went out. The server, its canned answers and its request log
 * are shared by every test in the class. For that reason, tests register answers before the call
 * that reads them, use their own user, command or file names, and pick the last matching request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using alnevan.galnelio.account;
using alnevan.galnelio.account.preferences;
using alnevan.galnelio.account.preferences.loader;
using alnevan.galnelio.address;
using alnevan.galnelio.backend;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.company;
using alnevan.galnelio.company.loader;
using alnevan.galnelio.configuration;
using alnevan.galnelio.configuration.loader;
using alnevan.galnelio.contact;
using alnevan.galnelio.contact.loader;
using alnevan.galnelio.context;
using alnevan.galnelio.controller;
using alnevan.galnelio.domain;
using alnevan.galnelio.domain.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.group;
using alnevan.galnelio.group.loader;
using alnevan.galnelio.net;
using alnevan.galnelio.option;
using alnevan.galnelio.partition;
using alnevan.galnelio.permission;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.loader;
using alnevan.galnelio.service.save;
using alnevan.galnelio.session;
using alnevan.galnelio.session.loader;
using alnevan.galnelio.setting;
using alnevan.galnelio.setting.loader;
using alnevan.galnelio.token;
using alnevan.galnelio.user;
using alnevan.galnelio.utility;
using alnevan.platformserver;
using Xunit;

namespace alnevan.galnelio.Tests
{
    /// <summary>
    /// IClassFixture gives every test in this class the same PlatformServerFixture instance, so
    /// canned answers, recorded requests and the signed-in session carry over from one test to the
    /// next.
    /// </summary>
    public class ServiceTests : IClassFixture<PlatformServerFixture>
    {
        /// <summary>
        /// Holds the running server and the signed-in SessionInstance that settings() falls back
        /// to.
        /// </summary>
        private readonly PlatformServerFixture _fixture;

        public ServiceTests(PlatformServerFixture fixture)
        {
            _fixture = fixture;
        }

        private PlatformServer Server { get { return _fixture.Server; } }

        /// <summary>
        /// Wraps a ServiceSettings with Synchronous threading in controller settings; the tests
        /// assert on the callback's local right after each call returns, which relies on that
        /// threading. Passing null uses the fixture session.
        /// </summary>
        private ControllerSettings settings(SessionInstance session = null)
        {
            return new ControllerSettings(new ServiceSettings(session ?? _fixture.Session, ThreadingType.Synchronous));
        }

        /// <summary>
        /// Builds a request aimed at the fixture server with fixed host, client version, password
        /// and language. Only the user name varies, so different tests do not sign in as the same
        /// user. serviceVersion selects the authentication route: the SignIn theory expects 2 and 1
        /// to reach different paths.
        /// </summary>
        private SignInRequest signInRequest(string user, int serviceVersion = 2)
        {
            return new SignInRequest(Server.BaseUri, "host", "1.0", user, "secret", "en") { Threading = ThreadingType.Synchronous, ServiceVersion = serviceVersion };
        }

        // Sign-in's second step runs with the process-wide default threading, so wait for the handler.
        private DataResult<SignInResult> signIn(SignInRequest request)
        {
            // Written by the handler; it stays null if the handler never runs before the wait
            // times out.
            DataResult<SignInResult> result = null;
            // The event blocks the test until the handler has stored its result.
            using (var done = new System.Threading.ManualResetEventSlim())
            {
                SessionController.SignIn(request, r => { result = r; done.Set(); });
                // Fails the test after 30000 ms instead of hanging forever when the handler is
                // never called.
                Assert.True(done.Wait(30000));
            }
            return result;
        }

        // The Executes of the last request that carried the command, as the server read them.
        private ExecuteRequest sent(string commandName)
        {
            // Takes the latest logged request that names the command. Last throws when no request
            // did, and that fails the test.
            var recorded = Server.Requests.Last(r => r.Commands.Contains(commandName));
            // Splits the form body into name=value pairs on '&' and '=' and URL-decodes both sides
            // into a dictionary, so the RequestXml field can be read as raw envelope text.
            var form = recorded.Body.Split('&').Select(p => p.Split('=')).ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p[1]));
            ServiceOptions options;
            // Unwrap undoes the envelope that ServiceHelper.WrapRequest builds and returns its
            // options. The request loader then rebuilds the Executes. Single requires exactly one
            // Execute with this command name in that request.
            return new ServiceRequestLoader().CreateFromXml(ServiceHelper.Unwrap(form["RequestXml"], out options)).Executes.Single(e => e.CommandName == commandName);
        }

        // ---- sign in, session and commands through the stand-in server

        [Theory]
        [InlineData(2, "/authentication/execute")]
        [InlineData(1, "/AuthenticationRestService.svc/exec")]
        public void SignIn_OpensSessionAndListsDomains(int serviceVersion, string authPath)
        {
            // Adding the version to the user name gives each theory row its own user on the shared
            // server.
            var result = signIn(signInRequest("alice" + serviceVersion, serviceVersion));

            Assert.True(result.CompletedWithoutErrors);
            Assert.False(string.IsNullOrEmpty(result.Result.Session.SessionToken));
            // A newly signed-in user lists exactly one domain, keyed personal.
            Assert.Equal("personal", result.Result.Domains.Single().Key);
            // With no domain given, SessionInstance takes the service address from the session,
            // and that must be the server's base address.
            Assert.Equal(Server.BaseUri, new SessionInstance(result.Result.Session, null, null).CurrentServiceUri);
            // Session.Create goes to the authentication path of the chosen version, while
            // Domain.GetDomains is checked on /gateway/execute in both rows.
            Assert.Contains(Server.Requests, r => r.Path == authPath && r.Commands.Contains("Session.Create"));
            Assert.Contains(Server.Requests, r => r.Path == "/gateway/execute" && r.Commands.Contains("Domain.GetDomains"));
            // the password travels hashed
            Assert.Equal(HashHelper.GetMd5Hash("secret"), sent("Session.Create").Parameters.GetParameterValue("Password"));
        }

        [Fact]
        public void CreateSession_RefusedByServer_ReportsErrorToHandler()
        {
            // With no user name and, next, no password, the server refuses to create a session.
            var request = signInRequest(null);
            request.Password = null;
            DataResult<Session> result = null;
            // Calls CreateSession directly without the signIn wait; the request's Synchronous
            // threading lets the result be asserted on the next line.
            SessionController.CreateSession(request, r => result = r);

            // A refusal gives exactly one error captioned Sign in failed and no Session.
            Assert.True(result.HasErrors);
            Assert.Equal("Sign in failed", result.Errors.Single().Caption);
            Assert.Null(result.Result);
        }

        [Fact]
        public void SignIn_WrongOrEmptyPasswordOrUnknownToken_ReportsErrorToHandler()
        {
            // The same user first signs in with the right password, so the wrong-password attempt
            // below is the only difference between success and failure.
            Assert.True(signIn(signInRequest("dora")).CompletedWithoutErrors);
            var wrong = signInRequest("dora");
            wrong.Password = "wrong";
            var empty = signInRequest("erin");
            empty.Password = "";
            // No user and no password, only an auth token the server never handed out.
            var token = signInRequest(null);
            token.Password = null;
            token.AuthToken = "not-handed-out";

            // Each of the three attempts must end with exactly one error captioned Sign in failed.
            Assert.All(new[] { signIn(wrong), signIn(empty), signIn(token) }, r => Assert.Equal("Sign in failed", r.Errors.Single().Caption));
        }

        [Fact]
        public void CreateAuthToken_ReturnsTokenText()
        {
            DataResult<string> result = null;
            // CreateAuthToken is static. It needs only the auth server address and a user name,
            // and no session takes part.
            SessionController.CreateAuthToken(new CreateAuthTokenRequest { AuthServer = Server.BaseUri, Username = "bob", Threading = ThreadingType.Synchronous }, r => result = r);

            Assert.True(result.CompletedWithoutErrors);
            // The returned token text is 32 characters long.
            Assert.Equal(32, result.Result.Length);
        }

        [Fact]
        public void GetUserProfileInformation_ReadsAuthInformation()
        {
            // Canned answer for Session.GetAuthInformation. The controller must map its
            // UserFullName, SsoEnabled and SsoConnectionName elements onto the result.
            Server.SetCommandResult("Session.GetAuthInformation", "<UserFullName>Carol Doe</UserFullName><SsoEnabled>true</SsoEnabled><SsoConnectionName>corp</SsoConnectionName>");
            DataResult<GetAuthInformationResult> result = null;
            SessionController.GetUserProfileInformation(new GetAuthInformationRequest { AuthServer = Server.BaseUri, UserName = "carol", Threading = ThreadingType.Synchronous }, r => result = r);

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("Carol Doe", result.Result.UserFullName);
            Assert.True(result.Result.SsoEnabled);
            Assert.Equal("corp", result.Result.SsoConnectionName);
        }

        [Fact]
        public void SessionController_InfoProfileAndEnd()
        {
            // A fresh sign-in gives this test its own session, so EndSession below ends that
            // session and not the fixture session other tests use.
            var signedIn = signIn(signInRequest("dave"));
            // Takes the first listed domain as the session's current domain.
            var session = new SessionInstance(signedIn.Result.Session, signedIn.Result.Domains[0], null);
            var controller = new SessionController(settings(session), null);
            // Canned session info; DomainContactEntityId comes back as the integer 7.
            Server.SetCommandResult("Session.GetInfo", "<Session><UserLabel>Dave</UserLabel><DomainContactEntityId>7</DomainContactEntityId></Session>");

            DataResult<SessionInfo> info = null;
            controller.GetSessionInfo(r => info = r);
            Result published = null;
            controller.PublishProfile(new EntityKey { Id = 5 }, r => published = r);
            // Order matters here: info and publish run while the session is live, then EndSession,
            // then UnpublishProfile, which must fail because the session has already ended.
            Result ended = null;
            controller.EndSession(r => ended = r);
            Result afterEnd = null;
            controller.UnpublishProfile(new EntityKey { Id = 5 }, r => afterEnd = r);

            Assert.Equal("Dave", info.Result.UserLabel);
            Assert.Equal(7, info.Result.DomainContactEntityId);
            Assert.True(published.CompletedWithoutErrors);
            // CommunityEntityKey is sent as pipe-separated text whose third field is the entity
            // id, 5 here.
            Assert.Equal("5", sent("Session.PublishProfile").Parameters.GetParameterValue("CommunityEntityKey").Split('|')[2]);
            Assert.True(ended.CompletedWithoutErrors);
            // Ending a session goes out on the gateway route.
            Assert.Contains(Server.Requests, r => r.Path == "/gateway/execute" && r.Commands.Contains("Session.End"));
            Assert.True(afterEnd.HasErrors);
        }

        [Theory]
        [InlineData(2, "/domain/execute", "/gateway/execute")]
        [InlineData(1, "/domain/DomainRestService.svc/exec", "/GatewayRestService.svc/exec")]
        public void ExecuteCommand_GoesToDomainOrGatewayRoute(int serviceVersion, string domainPath, string gatewayPath)
        {
            // Rebuilds a session from the fixture session's XML and sets ServiceVersion on the
            // rebuilt object; the version chooses the routes checked at the end.
            var session = new SessionLoader().CreateFromXml(new SessionLoader().CreateXml(_fixture.Session.Session));
            session.ServiceVersion = serviceVersion;
            // The context parameters given to the controller, app name and partition id, are sent
            // with each Execute, as the last two asserts check.
            var controller = new CommandController(settings(new SessionInstance(session, null, null)), null, new ContextParameterCollection { AppName = "Tasks", PartitionId = 4 });
            // Putting the version in the command names lets each theory row find its own requests
            // in the shared log.
            var domainCommand = "Test.Domain" + serviceVersion;
            var gatewayCommand = "Test.Gateway" + serviceVersion;
            Server.SetCommandResult(domainCommand, "<Answer>d</Answer>");
            // The gateway answer is bare text, not an element.
            Server.SetCommandResult(gatewayCommand, "g");

            ExecuteResult domainResult = null, gatewayResult = null;
            var command = new Command(domainCommand);
            command.AddParameter("Count", 3);
            controller.ExecuteCommand(command, r => domainResult = r);
            // A command with no ServiceType goes to the domain route; ServiceType.Gateway sends
            // this one to the gateway route instead.
            controller.ExecuteCommand(new Command(gatewayCommand) { ServiceType = ServiceType.Gateway }, r => gatewayResult = r);

            // ResultXml wraps the answer: an element answer is read as a child (Answer), a text
            // answer as the Value.
            Assert.Equal("d", domainResult.ResultXml.Element("Answer").Value);
            Assert.Equal("g", gatewayResult.ResultXml.Value);
            Assert.Equal(domainPath, Server.Requests.Last(r => r.Commands.Contains(domainCommand)).Path);
            Assert.Equal(gatewayPath, Server.Requests.Last(r => r.Commands.Contains(gatewayCommand)).Path);
            // The integer parameter 3 travels as the text 3.
            Assert.Equal("3", sent(domainCommand).Parameters.GetParameterValue("Count"));
            Assert.Equal("Tasks", sent(domainCommand).ContextParameters.AppName);
            Assert.Equal(4, sent(gatewayCommand).ContextParameters.PartitionId);
        }

        [Fact]
        public void ExecuteCommand_ErrorAnswer_ReachesErrorHandlerAndCaller()
        {
            Result seenByErrorHandler = null;
            // The second constructor argument is an error handler called with a failed result;
            // this one records it and returns true.
            var controllerSettings = new ControllerSettings(new ServiceSettings(_fixture.Session, ThreadingType.Synchronous), r => { seenByErrorHandler = r; return true; });
            ExecuteResult result = null;
            // No canned answer is set for License.Check; the server's own answer to it is an error
            // captioned Licence refused.
            new CommandController(controllerSettings, null).ExecuteCommand(new Command("License.Check"), r => result = r);

            Assert.True(result.HasErrors);
            Assert.Equal("Licence refused", result.Errors.Single().Caption);
            // Same instance: the error handler gets the very result object that later reaches the
            // caller.
            Assert.Same(result, seenByErrorHandler);
        }

        [Fact]
        public void ServiceResultLoader_ReadsEnvelopeAndMissingAnswerIsAnError()
        {
            // Hand-built response: one confirmation, plus Execute a with result 1 and Execute b
            // with one error of code 4. The 12 and true arguments come back as ExecutionTime and
            // Log.
            var body = ServiceHelper.WrapResponse(
                "<Confirmations><Confirmation Caption=\"Saved\" Detail=\"ok\"/></Confirmations>" +
                "<Executes><Execute Id=\"a\"><ResultXml>1</ResultXml></Execute><Execute Id=\"b\"><Errors><Error Caption=\"Bad\" Detail=\"x\" Code=\"4\"/></Errors></Execute></Executes>",
                false, 12, true);
            // The loader reads the envelope text from the Result of a DataResult<string>.
            var result = new ServiceResultLoader().CreateFromResult(new DataResult<string> { Result = body }, null);

            Assert.Equal(12, result.ExecutionTime);
            Assert.True(result.Log);
            Assert.Equal("Saved", result.Confirmations.Single().Caption);
            Assert.Equal("1", result.FindExecuteById("a").ResultXml.Value);
            Assert.Equal(4, result.FindExecuteById("b").Errors.Single().Code);
            // An id missing from the answer yields an entry with errors, not null, so callers can
            // test HasErrors directly.
            Assert.True(result.FindExecuteById("c").HasErrors);
            // Id a exists only as an Execute; looking it up as a save also yields an entry with
            // errors.
            Assert.True(result.FindSaveById("a").HasErrors);
        }

        [Fact]
        public void ServiceHelper_PacksLargeRequestsAndUnwrapsThem()
        {
            // Worked size: 5000 x's become 1250 four-character <a/> elements, 20000 characters.
            // Substring keeps the first 5000, which is exactly 1250 whole elements, so the XML
            // stays valid.
            var content = "<Executes>" + new string('x', 5000).Replace("x", "<a/>").Substring(0, 5000) + "</Executes>";
            // With packing requested, a request this size is wrapped with a Payload attribute on
            // its root element.
            var wrapped = ServiceHelper.WrapRequest(content, true, Guid.Empty.ToString());
            ServiceOptions options;
            // Unwrap must restore all 1250 elements and report options whose DisablePacking is
            // false.
            var unwrapped = ServiceHelper.Unwrap(wrapped, out options);

            Assert.True(XElement.Parse(wrapped).Attribute("Payload") != null);
            Assert.Equal(1250, unwrapped.Element("Executes").Elements("a").Count());
            Assert.False(options.DisablePacking);
            // RunUnCompressedAndUnPacked runs the wrap with packing switched off, so the same
            // content yields no Payload attribute.
            Assert.Null(XElement.Parse(ServiceHelper.RunUnCompressedAndUnPacked(() => ServiceHelper.WrapRequest(content, true, "0"))).Attribute("Payload"));
        }

        // ---- the service-side controllers

        [Fact]
        public void DomainController_ReadsSsoAndPasswordSettings()
        {
            // settings() with no argument uses the fixture session.
            var controller = new DomainController(settings(), null);
            Server.SetCommandResult("Domain.GetSsoSettings", "<SsoEnabled>true</SsoEnabled><SsoConnectionName>corp</SsoConnectionName>");
            Server.SetCommandResult("Domain.GetPasswordSettingDefaults", "<PasswordSetting MinLength=\"8\" NumCount=\"2\"/>");

            DataResult<SsoSettingsData> sso = null;
            controller.GetSsoSettings(r => sso = r);
            DataResult<PasswordSettingData> password = null;
            controller.GetPasswordSettingDefaults(r => password = r);

            Assert.True(sso.Result.SsoEnabled);
            Assert.Equal("corp", sso.Result.SsoConnectionName);
            Assert.Equal(8, password.Result.MinLength);
            // The answer's NumCount attribute maps to MinNumCount.
            Assert.Equal(2, password.Result.MinNumCount);
            // DomainController sends this command to the gateway route, not to the domain route.
            Assert.Equal("/gateway/execute", Server.Requests.Last(r => r.Commands.Contains("Domain.GetPasswordSettingDefaults")).Path);
        }

        [Fact]
        public void DomainController_ReadsDomainUserFromDataSource()
        {
            // The data source name goes out with the request; the server logs it in DataSources,
            // which the last assert checks.
            var dataSource = new alnevan.galnelio.data.DataSource("alnevan_UserManagement.alnevan_DomainUserData");
            var entitySet = new EntitySet();
            // Saves two domain users with ids 31 and 32, so the read below must pick the right one
            // and not just the only one.
            foreach (var (id, name) in new[] { (31L, "Gina"), (32L, "Hugo") })
            {
                var user = new Entity("alnevan_UserManagement.alnevan_DomainUser");
                user.AddAttribute("alnevan_DomainUser.Id", EntityAttributeDataType.Integer, id);
                user.AddAttribute("alnevan_DomainUser.FirstName", EntityAttributeDataType.Text, name);
                user.AddAttribute("alnevan_DomainUser.IsActive", EntityAttributeDataType.Boolean, true);
                entitySet.Entities.Add(user);
            }
            SaveResult saved = null;
            // Saving goes through the generic DataSourceController with criteria built on the same
            // data source.
            new alnevan.galnelio.data.DataSourceController(settings(), null).Save(dataSource, new alnevan.galnelio.data.DataSourceCriteria(dataSource), entitySet, r => saved = r);

            DataResult<DomainUser> result = null;
            // GetDomainUser(32) must return the second saved user, with Id, FirstName and IsActive
            // taken from the saved attributes.
            new DomainController(settings(), null).GetDomainUser(32, r => result = r);

            Assert.True(saved.CompletedWithoutErrors);
            Assert.Equal(32, result.Result.Id);
            Assert.Equal("Hugo", result.Result.FirstName);
            Assert.True(result.Result.IsActive);
            // The read is a data source request on the domain route.
            Assert.Contains(Server.Requests, r => r.DataSources.Contains(dataSource.Name) && r.Path == "/domain/execute");
        }

        [Fact]
        public void DomainProfileController_SavesLastProfile()
        {
            Result result = null;
            // The profile key is built from text and must go out as that same text.
            new DomainProfileController(settings(), null).SaveLastDomainProfileForDomain(new DomainProfileKey("p-1"), r => result = r);

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("p-1", sent("DomainProfile.SaveLastDomainProfileForDomain").Parameters.GetParameterValue("DomainProfileKey"));
        }

        [Fact]
        public void UserController_RemovesUser()
        {
            ExecuteResult result = null;
            // The user id goes out as the text parameter DomainUserId.
            new UserController(settings(), null).RemoveUser(42, r => result = r);

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("42", sent("DomainUser.RemoveUser").Parameters.GetParameterValue("DomainUserId"));
        }

        [Theory]
        [InlineData("true", true)]
        [InlineData("false", false)]
        public void PermissionController_ReadsPermissionAnswer(string answer, bool expected)
        {
            // The canned answer is bare true or false text, parsed into DataResult<bool>.
            Server.SetCommandResult("Permission.HasAppOperationPermission", answer);
            DataResult<bool> result = null;
            // The arguments are a number, an app name and an operation name; only OperationName is
            // checked on the wire.
            new PermissionController(settings(), null).HasAppOperationPermission(3, "Tasks", "Edit", r => result = r);

            Assert.Equal(expected, result.Result);
            Assert.Equal("Edit", sent("Permission.HasAppOperationPermission").Parameters.GetParameterValue("OperationName"));
        }

        [Fact]
        public void AccountController_ReadsAndSavesPreferences()
        {
            var controller = new AccountController(settings(), null);
            // Canned list with one preference whose ValueString is dark.
            Server.SetCommandResult("AccountData.GetAccountPreferenceData", "<AccountDatas><AccountData AccountId=\"1\" Key=\"k\" Name=\"Theme\" ValueString=\"dark\"/></AccountDatas>");

            DataResult<List<AccountData>> read = null;
            controller.GetAccountPreferences("Tasks", r => read = r);
            Result saved = null;
            // Saves exactly what was read, so the value must survive the trip back to the server.
            controller.SaveAccountPreferences("Tasks", read.Result, r => saved = r);

            Assert.Equal("dark", read.Result.Single().ValueString);
            Assert.True(saved.CompletedWithoutErrors);
            // The AccountDatas parameter is sent HTML-encoded, so it is decoded before parsing and
            // passed to CreateListFromXml.
            var accountDatas = XElement.Parse(WebUtility.HtmlDecode(sent("AccountData.ReplaceAccountPreferenceData").Parameters.GetParameterValue("AccountDatas")));
            Assert.Equal("dark", new AccountDataLoader().CreateListFromXml(accountDatas).Single().ValueString);
        }

        [Fact]
        public void ContactController_ReadsDomainContacts()
        {
            // Each contact has a Key element and a nested Company with its own Key; the asserts
            // read the contact's names and the company name.
            Server.SetCommandResult("Contact.GetCurrentDomainContacts",
                "<Contacts><Contact EmailAddress=\"e@x.org\" FirstName=\"Eve\" LastName=\"Lee\"><Key Id=\"9\"/><Company Name=\"Acme\"><Key Id=\"4\"/></Company></Contact></Contacts>");
            DataResult<IEnumerable<Contact>> result = null;
            new ContactController(settings(), null).GetCurrentDomainContacts(r => result = r);

            var contact = result.Result.Single();
            Assert.Equal("Eve", contact.FirstName);
            Assert.Equal("e@x.org", contact.EmailAddress);
            Assert.Equal("Acme", contact.Company.Name);
        }

        [Fact]
        public void PartitionController_ReadsRecentPartitions()
        {
            // Canned recent item; its Id attribute becomes the integer Id.
            Server.SetCommandResult("Partition.GetRecentItems", "<RecentPartitionItems><RecentPartitionItem Label=\"Site A\" Number=\"12\" DomainKey=\"personal\" Path=\"Root\" Id=\"5\"/></RecentPartitionItems>");
            DataResult<List<RecentPartitionItem>> result = null;
            new PartitionController(settings(), null).GetRecentPartitions(r => result = r);

            var item = result.Result.Single();
            Assert.Equal("Site A", item.Label);
            Assert.Equal(5, item.Id);
        }

        [Fact]
        public void PartitionTreeController_ReadsChildren()
        {
            Server.SetCommandResult("PartitionTree.GetChildren", "<PartitionTreeItems><PartitionTreeItem Id=\"8\" ParentPartitionId=\"2\" Name=\"Child\" IsActive=\"true\"/></PartitionTreeItems>");
            DataResult<List<PartitionTreeItem>> result = null;
            // Only the parent item's Id is used, and it goes out as the PartitionId parameter.
            new PartitionTreeController(settings(), null).GetChildren(new PartitionTreeItem { Id = 2 }, r => result = r);

            Assert.Equal("Child", result.Result.Single().Name);
            Assert.Equal("2", sent("PartitionTree.GetChildren").Parameters.GetParameterValue("PartitionId"));
        }

        [Fact]
        public void PartitionContactController_SavesContactEntity()
        {
            SaveResult result = null;
            // The controller saves the partition contact as an entity, and the SaveResult hands
            // that entity back.
            new PartitionContactController(settings(), null).SavePartitionContact(new PartitionContact { PartitionId = 3, DomainContactId = 11, Role = "Owner" }, r => result = r);

            Assert.True(result.CompletedWithoutErrors);
            var saved = result.EntitySet.Entities.Single();
            // Role is stored as a plain attribute on an entity of the
            // alnevan_Core.alnevan_PartitionContact definition.
            Assert.Equal("alnevan_Core.alnevan_PartitionContact", saved.EntityDef);
            Assert.Equal("Owner", saved.GetAttributeValue("Role"));
            // A positive key id shows the save assigned an identity.
            Assert.True(saved.Key.Id > 0);
        }

        // ---- JSON calls and the chunked upload

        [Fact]
        public void AccountServiceController_PostsAccountMethod()
        {
            // JSON answers are registered by their path under the base address, and the JSON
            // controllers post to that path.
            Server.SetJsonResult("Account/GetDomainByKey", "{\"Key\":\"acme\",\"Label\":\"Acme\",\"Cluster\":3}");
            // Built from an address alone, without a session or controller settings.
            var controller = new AccountServiceController(Server.BaseUri);

            var domain = controller.GetDomainByKey("acme");

            Assert.Equal("Acme", domain.Label);
            Assert.Equal(3, domain.Cluster);
            // The fixture session's live token counts as active and a made-up token does not,
            // while user name tester is reported as registered.
            Assert.Equal(new[] { true, false, true }, new[] { controller.IsSessionActive(_fixture.Session.CurrentSessionToken), controller.IsSessionActive("t"), controller.IsAccountUserNameRegistered("tester") });
            // Scalar arguments travel in the query string.
            Assert.Equal("domainKey=acme", Server.Requests.Last(r => r.Path == "/Account/GetDomainByKey").Query);

            // The new password goes in the body, never in the address.
            Server.SetJsonResult("Account/ResetPassword", "{\"Success\":true}");
            var key = Guid.NewGuid();
            Assert.True(controller.ResetPassword(new List<AccountChallengeQuestion> { new AccountChallengeQuestion { Id = 1, Answer = "blue" } }, "n3w-Secret", "n3w-Secret", key, 5).Success);
            var reset = Server.Requests.Last(r => r.Path == "/Account/ResetPassword");
            // Only key and accountId appear in the query, in that order.
            Assert.Equal("key=" + key + "&accountId=5", reset.Query);
            // The body is JSON that carries the password and each challenge answer.
            Assert.Contains("\"password\":\"n3w-Secret\"", reset.Body);
            Assert.Contains("\"Answer\":\"blue\"", reset.Body);
        }

        [Fact]
        public void BackendController_PostsBackendMethod()
        {
            Server.SetJsonResult("Backend/GetDomainUsers", "{\"Users\":[{\"Id\":5,\"Username\":\"frank\"}]}");

            // The domain id 77 becomes domainId=77 in the query.
            var users = new BackendController(Server.BaseUri).GetDomainUsers(77);

            Assert.Equal("frank", users.Users.Single().Username);
            Assert.Equal("domainId=77", Server.Requests.Last(r => r.Path == "/Backend/GetDomainUsers").Query);
            // The Activation call fails, and however the failure is wrapped, the innermost
            // exception is a PlatformException.
            var refused = Assert.ThrowsAny<Exception>(() => new ServiceCall(Server.BaseUri + "/Activation", "Check").Post<string>());
            Assert.IsType<PlatformException>(refused.GetBaseException());
        }

        /// <summary>
        /// Payload type for the async call. The reply uses camelCase names that must still fill
        /// these PascalCase properties.
        /// </summary>
        private class Probe
        {
            public string DisplayName { get; set; }
            public int Count { get; set; }
        }

        [Fact]
        public async System.Threading.Tasks.Task AsyncServiceCall_PostsJsonAndReadsReply()
        {
            Server.SetJsonResult("hub/Probe", "{\"displayName\":\"back\",\"count\":2}");

            // Query adds sessionToken=t to the address, Data sets the JSON body, and Post<Probe>
            // deserializes the reply.
            var reply = await new AsyncServiceCall(Server.BaseUri + "/hub", "Probe").Query("sessionToken", "t").Data(new Probe { DisplayName = "out", Count = 1 }).Post<Probe>();
            // The Store call fails, with a ServiceException at the base of whatever is thrown.
            var unpaid = await Assert.ThrowsAnyAsync<Exception>(() => new AsyncServiceCall(Server.BaseUri + "/Store", "Buy").Post<Probe>());

            Assert.Equal("back", reply.DisplayName);
            Assert.Equal(2, reply.Count);
            // The body sent out uses camelCase names and a $type entry that names the Probe type.
            var sentBody = Newtonsoft.Json.Linq.JObject.Parse(Server.Requests.Last(r => r.Path == "/hub/Probe").Body);
            Assert.Equal("out", (string)sentBody["displayName"]);
            Assert.Contains("Probe", (string)sentBody["$type"]);
            Assert.IsType<ServiceException>(unpaid.GetBaseException());
        }

        [Fact]
        public void ActionController_CallsActionServiceOverNetTcp()
        {
            // No net.tcp action service can be hosted here: the call must get as far as the wire.
            var controller = new ActionController("net.tcp://127.0.0.1:" + PlatformServer.FreePort() + "/ActionService");

            // FreePort supplies the port. The controller must open a net.tcp channel and fail with
            // a CommunicationException rather than with an argument or configuration error.
            Assert.ThrowsAny<System.ServiceModel.CommunicationException>(() => controller.GetPublicDataRequest(Guid.NewGuid()));
        }

        [Fact]
        public void DomainResourceService_UploadsFileInChunks()
        {
            // The factory builds the resource service from the same ServiceSettings the
            // controllers use.
            var service = DomainResourceServiceFactory.CreateResourceService(new ServiceSettings(_fixture.Session, ThreadingType.Synchronous));
            var start = new StartBatchRequest { FileCount = 1 };
            start.Files.Add("notes.txt");
            DataResult<StartBatchResult> started = null;
            // Starting a batch returns a batch id, one file id per listed file and a chunk size.
            service.StartBatchRequest(start, r => started = r);
            var restart = new RestartBatchRequest { BatchId = started.Result.BatchId, FileCount = 1 };
            restart.Files.Add("notes.txt");
            // Restarting reuses the batch id, which is checked below, and overwrites started, so
            // the chunks use the restarted result's file id.
            service.RestartBatchRequest(restart, r => started = r);

            // Each chunk is the Base64 of its ASCII text; the server joins them into content that
            // decodes to hello world.
            var chunks = new[] { "hello ", "world" }.Select(c => Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(c))).ToArray();
            for (int i = 0; i < chunks.Length; i++)
            {
                Result chunkResult = null;
                // Chunk is the zero-based index and Done is true only on the last one: for two
                // chunks, i = 1. Checksum 99 goes out with each chunk.
                service.UploadFileChunk(new FileChunkUploadRequest
                {
                    Session = _fixture.Session, BatchId = started.Result.BatchId, FileId = started.Result.FileIds[0],
                    FileName = "notes.txt", Chunk = i, Done = i == chunks.Length - 1, ChunkData = chunks[i], Checksum = 99
                }, r => chunkResult = r);
                Assert.True(chunkResult.CompletedWithoutErrors);
            }

            // Content and checksum are read before the batch is cancelled.
            var uploaded = Server.UploadedContent("notes.txt");
            var checksum = Server.UploadedChecksum("notes.txt");
            Result cancelled = null;
            service.CancelBatch(started.Result.BatchId, r => cancelled = r);

            Assert.Equal(restart.BatchId, started.Result.BatchId);
            // The server must report a positive chunk size.
            Assert.True(started.Result.ChunkSize > 0);
            Assert.Equal("hello world", System.Text.Encoding.ASCII.GetString(Convert.FromBase64String(uploaded)));
            Assert.Equal("99", checksum);
            Assert.True(cancelled.CompletedWithoutErrors);
            // The restart went out on the /domainresource/RestartBatchSession path.
            Assert.Contains(Server.Requests, r => r.Path == "/domainresource/RestartBatchSession");
        }

        [Theory]
        [InlineData(2)]
        [InlineData(1)]
        public void DomainResourceService_CancelsOneFileOfABatch(int serviceVersion)
        {
            // Rebuilds a session with the row's ServiceVersion so both resource service versions
            // are tried.
            var session = new SessionLoader().CreateFromXml(new SessionLoader().CreateXml(_fixture.Session.Session));
            session.ServiceVersion = serviceVersion;
            var instance = new SessionInstance(session, null, null);
            var service = DomainResourceServiceFactory.CreateResourceService(new ServiceSettings(instance, ThreadingType.Synchronous));
            var start = new StartBatchRequest { FileCount = 2 };
            start.Files.Add("kept.txt");
            start.Files.Add("dropped.txt");
            DataResult<StartBatchResult> started = null;
            service.StartBatchRequest(start, r => started = r);
            Result cancelled = null;
            // Cancels only the second file, FileIds[1]; the first file stays open.
            service.CancelFileUpload(started.Result.BatchId, started.Result.FileIds[1], r => cancelled = r);

            // Select is lazy: the uploads run only when Assert.Equal enumerates uploaded, which is
            // after the cancel result has been asserted.
            var uploaded = started.Result.FileIds.Select(fileId =>
            {
                Result chunk = null;
                // Each upload is one final chunk; it must succeed for the kept file and fail for
                // the cancelled one.
                service.UploadFileChunk(new FileChunkUploadRequest { Session = instance, BatchId = started.Result.BatchId, FileId = fileId, FileName = "f.txt", Chunk = 0, Done = true, ChunkData = "Bw==" }, r => chunk = r);
                return chunk.CompletedWithoutErrors;
            });

            Assert.True(cancelled.CompletedWithoutErrors);
            // Position matters: true for FileIds[0], false for the cancelled FileIds[1].
            Assert.Equal(new[] { true, false }, uploaded);
        }

        [Fact]
        public void DomainResourceService_SendsTheChunkFileNameWhole()
        {
            var service = DomainResourceServiceFactory.CreateResourceService(new ServiceSettings(_fixture.Session, ThreadingType.Synchronous));
            var start = new StartBatchRequest { FileCount = 1 };
            // The batch lists the name already HTML-escaped, while the chunk below sends the plain
            // name.
            start.Files.Add("Q1 &amp; Q2.txt");
            DataResult<StartBatchResult> started = null;
            service.StartBatchRequest(start, r => started = r);
            var fileId = started.Result.FileIds[0];
            service.UploadFileChunk(new FileChunkUploadRequest
            {
                Session = _fixture.Session, BatchId = started.Result.BatchId, FileId = fileId,
                FileName = "Q1 & Q2.txt", Chunk = 0, Done = true, ChunkData = Convert.ToBase64String(new byte[] { 7 })
            }, r => { });

            // Finds the chunk request by its file id in the query and takes the filename= pair.
            var sentName = Server.Requests.Last(r => r.Query.Contains(fileId)).Query.Split('&').Single(p => p.StartsWith("filename="));
            // Decoded, the value must equal the whole plain name including the ampersand, so the
            // '&' must have been percent-encoded instead of ending the query field.
            Assert.Equal("Q1 & Q2.txt", WebUtility.UrlDecode(sentName.Substring("filename=".Length)));
            // The server stores the upload under the plain name; Bw== is the Base64 of the single
            // byte 7 that was sent.
            Assert.Equal("Bw==", Server.UploadedContent("Q1 & Q2.txt"));
        }

        [Fact]
        public void HttpFailure_ReachesResultAndErroredEvent()
        {
            var session = new SessionLoader().CreateFromXml(new SessionLoader().CreateXml(_fixture.Session.Session));
            // An unknown token makes the server refuse the request.
            session.SessionToken = "unknown";
            var errors = new List<HttpRequestError>();
            // The handler may run off the test thread, so the list is locked.
            EventHandler<HttpRequestErrorEventArgs> onError = (sender, e) => { lock (errors) errors.Add(e.Error); };
            // Errored is static; the handler is removed in finally so it cannot collect failures
            // from other tests.
            ErrorProviderHandler.Errored += onError;
            DataResult<StartBatchResult> result = null;
            try
            {
                var service = DomainResourceServiceFactory.CreateResourceService(new ServiceSettings(new SessionInstance(session, null, null), ThreadingType.Synchronous));
                service.StartBatchRequest(new StartBatchRequest { FileCount = 0 }, r => result = r);
            }
            finally
            {
                ErrorProviderHandler.Errored -= onError;
            }

            // Changing the token leaves the resolved service address the same as the fixture
            // session's.
            Assert.Equal(_fixture.Session.CurrentServiceUri, new SessionInstance(session, null, null).CurrentServiceUri);
            Assert.Equal("Session is not valid", result.Errors.Single().Detail);
            // The refusal reaches both the result, as the detail Session is not valid, and the
            // Errored event, as status 401 with the token in RequestUri.
            Assert.Contains(errors, e => e.StatusCode == 401 && e.RequestUri.Contains("sessionToken=unknown"));
        }

        [Fact]
        public void PlatformService_RaisesRequestEvents()
        {
            var activityId = Guid.NewGuid();
            var begun = new List<ServiceRequest>();
            var completed = new List<Tuple<ServiceRequest, ServiceResult, long>>();
            Action<ServiceRequest> onBegin = r => { lock (begun) begun.Add(r); };
            Action<ServiceRequest, ServiceResult, long, long, long> onCompleted = (r, res, duration, ui, size) => { lock (completed) completed.Add(Tuple.Create(r, res, duration)); };
            // Installs the activity id provider. The id must land on the request object and in the
            // XML that goes out.
            PlatformService.SetGetActivityId(() => activityId);
            PlatformService.AddBeginPlatformServiceRequest(onBegin);
            PlatformService.AddCompletedPlatformServiceRequest(onCompleted);
            try
            {
                // A command and an auth-token request both run while the hooks are installed.
                new CommandController(settings(), null).ExecuteCommand(new Command("Test.Events"), r => { });
                SessionController.CreateAuthToken(new CreateAuthTokenRequest { AuthServer = Server.BaseUri, Username = "events", Threading = ThreadingType.Synchronous }, r => { });
            }
            finally
            {
                // The hooks are static, so they are removed and the provider cleared even when a
                // call throws.
                PlatformService.RemoveBeginPlatformServiceRequest(onBegin);
                PlatformService.RemoveCompletedPlatformServiceRequest(onCompleted);
                PlatformService.SetGetActivityId(null);
            }

            // Other requests may be logged too, so this test picks its own by label: Execute -
            // followed by the command name.
            var request = begun.OfType<ApiServiceRequest>().Single(r => r.Label == "Execute - Test.Events");
            var done = completed.Single(c => c.Item1 == request);
            Assert.Equal(activityId, request.ActivityId);
            // The logged body is URL-encoded, so %22 and %3D are turned back into quote and equals
            // before the ActivityId attribute is searched for.
            Assert.Contains("ActivityId=\"" + activityId + "\"", Server.Requests.Last(r => r.Commands.Contains("Test.Events")).Body.Replace("%22", "\"").Replace("%3D", "="));
            Assert.True(done.Item2.CompletedWithoutErrors);
            // The auth request is matched by its UserName parameter, events, to tell it apart from
            // other token requests.
            var authRequest = begun.OfType<ApiServiceRequest>().Single(r => r.Label == "Execute - AuthToken.Create" && r.Executes[0].Parameters.GetParameterValue("UserName") == "events");
            // Item3 is the reported duration, which must lie between 0 and 60000.
            Assert.All(completed.Where(c => c.Item1 == request || c.Item1 == authRequest), c => Assert.InRange(c.Item3, 0, 60000));
            // Each of the two requests completes exactly once.
            Assert.Equal(2, completed.Count(c => c.Item1 == request || c.Item1 == authRequest));
        }

        // ---- XML round trips and pure rules

        [Fact]
        public void ConfigurationLoaders_RoundTrip()
        {
            var app = new AppConfiguration { AppName = "Tasks", AllowRootItems = false, CustomCountDataSource = "Tasks.Count" };
            app.WorkflowConfiguration.DefaultWorkflow = "Review";
            // Each loader pair is checked by writing an object with CreateXml and reading it back
            // with CreateFromXml.
            var appBack = new AppConfigurationLoader().CreateFromXml(new AppConfigurationLoader().CreateXml(app));

            var partition = new PartitionConfiguration();
            partition.Weather.PostalCode = "8000";
            partition.Weather.IsEnabled = true;
            partition.Box.BoxFolderId = "f1";
            partition.Box.BoxSyncAccountId = 6;
            var partitionBack = new PartitionConfigurationLoader().CreateFromXml(new PartitionConfigurationLoader().CreateXml(partition));

            var trigger = new WorkflowTrigger { Name = "t", WorkflowName = "Review", TriggerType = TriggerType.Existing, TriggerAction = TriggerActionType.Copy };
            var triggerBack = new WorkflowTriggerLoader().CreateFromXml(new WorkflowTriggerLoader().CreateXml(trigger));

            Assert.False(appBack.AllowRootItems);
            Assert.Equal("Tasks.Count", appBack.CustomCountDataSource);
            // A CustomCountDataSource that holds XML markup must survive the round trip as the
            // same text.
            var countApp = new AppConfiguration { CustomCountDataSource = "<DataSource Name=\"Open\" />" };
            Assert.Equal(countApp.CustomCountDataSource, new AppConfigurationLoader().CreateFromXml(new AppConfigurationLoader().CreateXml(countApp)).CustomCountDataSource);
            // A CountDataSource element with a DataSource child must also read back to that same
            // text.
            Assert.Equal(countApp.CustomCountDataSource, new AppConfigurationLoader().CreateFromXml(XElement.Parse("<AppConfiguration><CountDataSource><DataSource Name='Open' /></CountDataSource></AppConfiguration>")).CustomCountDataSource);
            Assert.Equal("8000", partitionBack.Weather.PostalCode);
            Assert.True(partitionBack.Weather.IsEnabled);
            Assert.Equal("f1", partitionBack.Box.BoxFolderId);
            Assert.Equal(6, partitionBack.Box.BoxSyncAccountId);
            Assert.Equal(TriggerType.Existing, triggerBack.TriggerType);
            Assert.Equal(TriggerActionType.Copy, triggerBack.TriggerAction);
        }

        [Fact]
        public void DomainLoaders_RoundTrip()
        {
            var domain = new Domain { Key = "acme", Label = "Acme", ServiceUri = "http://s", Type = DomainType.Company, Cluster = 4, EnableHostServiceLog = true };
            var domainBack = new DomainLoader().CreateFromXml(new DomainLoader().CreateXml(domain));
            var profile = new DomainProfile { Key = new DomainProfileKey("p-2"), Label = "Main", IsDefault = true };
            var profileBack = new DomainProfileLoader().CreateFromXml(new DomainProfileLoader().CreateXml(profile));
            // Registration data goes through CreateRegistrationXml and is hydrated into an
            // existing empty object instead of being returned new.
            var user = new NewDomainUser { DomainKey = "acme", RegistrationType = DomainRegistrationType.Invite };
            user.RegisteredCompany.Name = "Acme";
            user.RegisteredCompany.PrimaryAddress.City = "Aarhus";
            var userBack = new NewDomainUser();
            new NewDomainUserLoader().HydrateRegistrationFromXml(userBack, new NewDomainUserLoader().CreateRegistrationXml(user));

            Assert.Equal(DomainType.Company, domainBack.Type);
            Assert.Equal(4, domainBack.Cluster);
            Assert.True(domainBack.EnableHostServiceLog);
            Assert.Equal("p-2", profileBack.Key.ToString());
            Assert.True(profileBack.IsDefault);
            Assert.Equal(DomainRegistrationType.Invite, userBack.RegistrationType);
            Assert.Equal("Aarhus", userBack.RegisteredCompany.PrimaryAddress.City);
        }

        [Fact]
        public void DomainLoader_KeepsTheCreatedDateAcrossCultures()
        {
            // CurrentCulture is ambient state, so the previous value is restored in finally.
            var previous = System.Globalization.CultureInfo.CurrentCulture;
            try
            {
                // Writes under one culture and reads under another with a different date format,
                // so the stored date text must not depend on the current culture.
                System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                var domainXml = new DomainLoader().CreateXml(new Domain { Key = "acme", CreatedDateTime = new DateTime(2024, 12, 31, 10, 0, 0) });
                System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-US");

                Assert.Equal(new DateTime(2024, 12, 31, 10, 0, 0), new DomainLoader().CreateFromXml(domainXml).CreatedDateTime);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = previous;
            }
        }

        [Fact]
        public void AccountLoaders_RoundTrip()
        {
            var data = new AccountData { AccountId = 1, Key = "k", Name = "n", ValueBoolean = true, ValueInt = 5, ValueString = "s" };
            var dataBack = new AccountDataLoader().CreateFromXml(new AccountDataLoader().CreateXml(data));
            var flyout = new ActionFlyoutControlSettings { ValidateOnSubmit = false, PersistenceName = "p" };
            var flyoutBack = new ActionFlyoutControlSettingsLoader().CreateFromXml(new ActionFlyoutControlSettingsLoader().CreateXml(flyout));

            Assert.True(dataBack.ValueBoolean);
            Assert.Equal(5, dataBack.ValueInt);
            // 5000000000 exceeds Int32.MaxValue, so ValueInt must round-trip a 64-bit value.
            Assert.Equal(5000000000L, new AccountDataLoader().CreateFromXml(new AccountDataLoader().CreateXml(new AccountData { ValueInt = 5000000000L })).ValueInt);
            Assert.Equal("s", dataBack.ValueString);
            Assert.False(flyoutBack.ValidateOnSubmit);
            // PersistenceScope is never set here and reads back as App.
            Assert.Equal(PersistenceScope.App, flyoutBack.PersistenceScope);
        }

        [Fact]
        public void ContactAndCompanyLoaders_RoundTrip()
        {
            var contact = new Contact { FirstName = "Eve", LastName = "Lee", EmailAddress = "e@x.org", IsPublished = true, Key = new EntityKey { Id = 9 } };
            var contactBack = new ContactLoader(null).CreateFromXml(new ContactLoader(null).CreateXml(contact));
            var company = new Company { Name = "Acme" };
            var companyBack = new CompanyLoader().CreateFromXml(new CompanyLoader().CreateXml(company));
            var office = new Office { Name = "HQ" };
            office.Address.City = "Aarhus";

            Assert.Equal("Eve", contactBack.FirstName);
            Assert.Equal("e@x.org", contactBack.EmailAddress);
            Assert.True(contactBack.IsPublished);
            Assert.Equal(9, contactBack.Key.Id);
            Assert.Equal("Acme", companyBack.Name);
            // Copying an Office through its copy constructor yields an office that IsEqualTo the
            // source.
            Assert.True(new Office(office).IsEqualTo(office));
        }

        [Fact]
        public void GroupAndPermissionLoaders_RoundTrip()
        {
            // Member id 12 and group key id 3 must come back unchanged.
            var member = new GroupMember(GroupMemberType.Unknown, 12, new EntityKey { Id = 3 });
            var memberBack = new GroupMemberLoader().CreateFromXml(new GroupMemberLoader().CreateXml(member));
            var permission = new Permission { Name = "Edit", Operator = PermissionOperator.And, OperatorPermission = new Permission { Name = "View" } };
            // Written under the element name EditPermission and read back from a parent Action
            // element by that same name, nested OperatorPermission included.
            var permissionXml = new PermissionLoader().CreateXml(permission, "EditPermission");
            var permissionBack = new PermissionLoader().CreateFromParentXml(new XElement("Action", permissionXml), "EditPermission");

            Assert.Equal(12, memberBack.Id);
            Assert.Equal(3, memberBack.GroupKey.Id);
            Assert.Equal("Edit", permissionBack.Name);
            Assert.Equal(PermissionOperator.And, permissionBack.Operator);
            Assert.Equal("View", permissionBack.OperatorPermission.Name);
        }

        [Fact]
        public void SettingAndOptionCollections_RoundTripAndMerge()
        {
            var settings = new SettingCollection();
            settings.Add(new IntegerSetting { Name = "Max", Value = 5000000000L });
            settings.Add(new TextSetting { Name = "Title", Value = "A" });
            var back = new SettingCollectionLoader().CreateFromXml(new SettingCollectionLoader().CreateXml(settings));
            var into = new SettingCollection();
            into.Add(new TextSetting { Name = "Title", Value = "old" });
            // Merge copies from back into into: the existing Title is overwritten with A and Max
            // is added, giving a count of 2.
            SettingHelper.Merge(back, into);

            var options = new OptionCollection("Options");
            // AddOrReplace matches by Name, so the second Wrap replaces the first and one option
            // remains. GetBoolean reads True as true and returns null for a name that is missing.
            options.AddOrReplace(new Option("Option").Name("Wrap").Value("false"));
            options.AddOrReplace(new Option("Option").Name("Wrap").Value("True"));

            Assert.Equal(5000000000L, back.Get<IntegerSetting>("Max").Value);
            Assert.Equal("A", into.Get<TextSetting>("Title").Value);
            Assert.Equal(2, into.Count);
            Assert.Single(options);
            Assert.True(options.GetBoolean("Wrap"));
            Assert.Null(options.GetBoolean("Missing"));
        }

        [Fact]
        public void SessionInstance_ResolvesDomainOrSessionDefaults()
        {
            var session = new Session { SessionToken = "t", DefaultDomainKey = "def", DefaultDomainUri = "http://def", PersonalDomain = new Domain { ServiceUri = "http://personal", Cluster = 2 } };
            // With no domain, values fall back to the session: DefaultDomainKey, DefaultDomainUri,
            // and the personal domain's ServiceUri and Cluster.
            var fallback = new SessionInstance(session, null, null);
            // A given domain wins for key, service address and cluster, while the token still
            // comes from the session.
            var chosen = new SessionInstance(session, new Domain { Key = "acme", Uri = "http://acme", ServiceUri = "http://acme-svc", Cluster = 5 }, null);

            Assert.Equal("def", fallback.CurrentDomainKey);
            Assert.Equal("http://def", fallback.CurrentDomainUri);
            Assert.Equal("http://personal", fallback.CurrentServiceUri);
            Assert.Equal(2, fallback.CurrentCluster);
            Assert.Equal("acme", chosen.CurrentDomainKey);
            Assert.Equal("http://acme-svc", chosen.CurrentServiceUri);
            Assert.Equal(5, chosen.CurrentCluster);
            Assert.Equal("t", chosen.CurrentSessionToken);
        }

        [Theory]
        [InlineData(true, true, "Root", "A: 7 - Site")]
        [InlineData(true, true, "A", "7 - Site")]
        [InlineData(false, true, "Root", "7 - Site")]
        [InlineData(true, false, "Root", "A: Site")]
        public void RecentPartitionItem_BuildsDisplayPath(bool showDomain, bool showNumber, string path, string expected)
        {
            // Rows: both flags with path Root give domain key, colon, number, dash, label. A path
            // other than Root drops the domain prefix, and so does ShowDomain false. ShowNumber
            // false drops the number and dash.
            var item = new RecentPartitionItem { DomainKey = "A", Label = "Site", Number = "7", Path = path, ShowDomain = showDomain, ShowNumber = showNumber };
            Assert.Equal(expected, item.DisplayPath);
        }

        [Fact]
        public void WeatherCollectionSchedule_DecidesWhenToUpdate()
        {
            // CaptureEnd tomorrow keeps the schedule capturing; the three-hour Periodicity decides
            // whether the last update makes a new one due.
            var schedule = new WeatherCollectionSchedule { CaptureEnd = DateTime.Today.AddDays(1), Periodicity = TimeSpan.FromHours(3) };
            var ended = new WeatherCollectionSchedule { CaptureEnd = DateTime.Today.AddDays(-1), Periodicity = TimeSpan.FromHours(3) };
            // A daily window that spans the whole day, set on an earlier day.
            var daily = new WeatherCollectionSchedule { CaptureEnd = DateTime.Today.AddDays(1), Periodicity = TimeSpan.FromHours(3), DailyStartTime = DateTime.UtcNow.Date.AddDays(-2), DailyEndTime = DateTime.UtcNow.Date.AddDays(-1).AddTicks(-1) };
            // A daily update at the last moment of the day, set on an earlier day, is not due before then.
            var lastMoment = DateTime.UtcNow.Date.AddTicks(-1);
            var atDayEnd = new WeatherCollectionSchedule { CaptureEnd = DateTime.Today.AddDays(1), Periodicity = TimeSpan.FromHours(24), DailyStartTime = lastMoment, DailyEndTime = lastMoment };

            Assert.True(schedule.IsCapturing());
            // An update three hours ago is due again, but one made just now is not.
            Assert.True(schedule.UpdateRequired(DateTime.UtcNow.AddHours(-3)));
            Assert.False(schedule.UpdateRequired(DateTime.UtcNow));
            // Once CaptureEnd has passed nothing is due, even when no update was ever made
            // (MinValue).
            Assert.False(ended.UpdateRequired(DateTime.MinValue));
            // Only the window's time of day counts, so a whole-day window set on earlier days
            // still covers now.
            Assert.True(daily.UpdateRequired(DateTime.UtcNow.AddHours(-3)));
            Assert.False(atDayEnd.UpdateRequired(DateTime.UtcNow.AddDays(-2)));
        }

        [Theory]
        [InlineData("abcdefg1", false)]
        [InlineData("abcdef12", true)]
        [InlineData("ABCDEF12", false)]
        [InlineData("abc12", false)]
        public void PasswordValidation_AppliesPolicy(string password, bool valid)
        {
            // Trace: abcdefg1 has one digit, below MinNumCount 2. abcdef12 meets length 8, two
            // digits and a lowercase letter. ABCDEF12 has no lowercase. abc12 is shorter than 8.
            var policy = new PasswordSettingData { MinLength = 8, MinNumCount = 2, MinLowerCaseCount = 1 };
            Assert.Equal(valid, PasswordValidation.IsPasswordValid(policy, password));
        }

        [Fact]
        public void TokenHelper_ReplacesTokens()
        {
            // [Name] becomes Ann. The escaped \[Name] stays literal with its backslash removed.
            // [Unknown], whose resolver returns null, stays as written.
            var plain = TokenHelper.Replace("Hi [Name], \\[Name] [Unknown]", t => t == "Name" ? "Ann" : null, checkForEscapedChars: true, removedEscapedCharsInResult: true);
            // The resolver gets a token with Name and named Parameters; offset=2 is read by name,
            // and a null answer leaves [Entity.Missing] untouched.
            var parameterized = TokenHelper.ParameterizedReplace("Due [Date(offset=2)] [Entity.Missing]", t => t.Name == "Date" ? "in " + t.Parameters["offset"] + " days" : null);

            Assert.Equal("Hi Ann, [Name] [Unknown]", plain);
            Assert.Equal("Due in 2 days [Entity.Missing]", parameterized);
            // Positional arguments 5,3 fill no named Parameters (count 0) but remain in
            // ParameterString.
            var positional = TokenHelper.ParameterizedReplace("[Date(5,3)]", t => t.Parameters.Count + ":" + t.ParameterString);
            Assert.Equal("0:5,3", positional);
            // Tokenify wraps a name in square brackets.
            Assert.Equal("[Name]", Tokens.Tokenify("Name"));
            // At least one AllTokens entry, whose Item1 is the token name, comes back unchanged
            // after Tokenify and stripping the brackets.
            Assert.Contains(Tokens.AllTokens, t => t.Item1 == Tokens.Tokenify(t.Item1).Trim('[', ']'));
        }
    }
}
