/*
 * Tests for the app model, its XML loaders and the controllers that call the platform. AppTests
 * runs in memory. It checks write, read and write round trips, deep copies, the feature collection
 * and AppInfo's choice of configuration. The three other classes each share one
 * PlatformServerFixture across their tests. They give its PlatformServer canned answers with
 * SetCommandResult or SetJsonResult, then call a controller through PlatformServerFixture.Wait,
 * which turns the callback into a return value. Last, they read back what was sent from
 * Server.Requests, most often through Sent, which finds the latest request for a command. Because
 * the server is shared, a lookup that takes the last or only matching request can see requests
 * made by other tests in the same class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.app.deployment;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.applist;
using alnevan.galnelio.capability;
using alnevan.galnelio.license;
using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.configuration;
using alnevan.galnelio.controller;
using alnevan.galnelio.parameter;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.loader;
using alnevan.galnelio.utility;
using alnevan.platformserver;
using alnevan.galnelio.app.launch;
using alnevan.galnelio.appservice;
using alnevan.galnelio.apprepository;
using alnevan.galnelio.eula;
using alnevan.galnelio.eula.loader;
using alnevan.galnelio.license.loader;
using alnevan.galnelio.publishing;
using alnevan.galnelio.publishing.loader;
using alnevan.galnelio.registration;
using alnevan.galnelio.registration.config;
using alnevan.galnelio.store;
using alnevan.galnelio.feature;
using alnevan.galnelio.publisher;
using alnevan.galnelio.publisher.loader;
using alnevan.galnelio.share;
using alnevan.galnelio.share.loader;
using Xunit;

namespace alnevan.galnelio.Tests
{
    /// <summary>
    /// Needs no server. Each test builds model objects, writes them with a loader, reads them back
    /// and compares.
    /// </summary>
    public class AppTests
    {
        /// <summary>
        /// Builds an app with at least one entry in each nested collection, so a round trip covers
        /// every part. IsEnabledOnInstall false and RenewalPeriod 0 are asserted after reading,
        /// which checks that false and zero values survive and are not lost as defaults.
        /// </summary>
        private static App sampleApp()
        {
            var app = new App
            {
                Name = "Crm",
                Label = "CRM",
                Description = "Customers",
                Version = 3,
                VersionLabel = "3.0",
                IsConfigurable = true,
                IsEnabledOnInstall = false,
                PermissionApp = "Crm",
                CultureCode = "en-US",
                DefinitionSource = "store",
            };
            app.AppPublishing.UnitPrice = 12.5m;
            app.AppPublishing.RenewalPeriod = 0;
            app.AppPublishing.IsAvailable = true;
            app.AppPublishing.Tag = "featured";
            app.AppPublishing.Licensing = new AppLicensing();
            app.AppPublishing.Licensing.Apps.Add("CrmCore");
            app.AppPublishing.PricingTiers.Add(new ProductPricingTier { MinimumQuantity = 10, UnitPrice = 9m, RenewalPrice = 8m });
            app.AppPublishing.Info = new ProductInfo { Label = "CRM", Description = "Customer app" };
            app.AppPublishing.Info.Points.Add(new ProductPoint { Title = "Fast", Description = "Very" });
            app.AppPublishing.Info.Languages.Add(new ProductLanguage { CultureCode = "de-DE", Name = "Deutsch" });
            app.AppPublishing.Info.Workflows.Add(new ProductWorkflow { Name = "Approve", Label = "Approval", Description = "Two steps" });
            app.AppPublishing.Info.Videos.Add(new ProductVideo { Title = "Intro", Url = "http://v/1", Type = "mp4" });
            app.AppPublishing.Info.Requirements = new ProductRequirements { PlatformLicense = true };
            app.AppPublishing.Info.Requirements.SoftwareRequirements.Add(new ProductSoftwareRequirement { Name = "Office" });
            app.AppPublishing.Info.Delivery = new Delivery();
            app.AppPublishing.Info.Delivery.InstallDeliveries.Add(new InstallDelivery { Type = InstallType.App, Name = "CrmCore" });
            app.LicenseRequirements.NoneOfLicenses.Add(new LicenseInfo { Name = "Trial", Label = "Trial licence" });
            app.Roles.Add(new AppRole { Name = "Admin", Label = "Administrator", Type = AppRoleType.Application });
            app.Operations.Add(new AppOperation { Name = "Export", Label = "Export", Command = AppOperationCommand.Unknown });
            app.AppHostTypes.Add(new AppHostType { Name = "Web" });
            var list = new AppList { Name = "Open", Label = "Open deals", IsDefault = true, DisplayOrder = 2 };
            // The key id 42 matters to the deep-copy test: a copy made with keys keeps 42, and one
            // made without keys has 0.
            list.Key.Id = 42;
            list.SourceAppList = new AppList { Name = "All" };
            app.AppLists.Add(list);
            // The setting is stored under a constant, but both tests read it with the literal key
            // "ParentAttributeName", so they depend on the constant having that value.
            var capability = new Capability { Name = SystemCapability.Core.ChildEntityDef.CapabilityName, Enabled = true };
            capability.Settings[SystemCapability.Core.ChildEntityDef.Setting.ParentAttributeName] = "Parent";
            app.Capabilities.Add(capability);
            app.Deployments = new AppDeploymentCollection("Deployments");
            app.Deployments.Add(new AttributeMigrationDeployment().EntityDef("Deal").Attribute("Amount"));
            app.Launch.Container(new LaunchContainer().Name("Main").Label("Main apps"));
            app.Launch.Target(new LaunchTarget().App("Crm").Label("Open CRM").AppHost("Web").Container("Main"));
            app.AppGroups.Add(new AppGroup { Name = "Sales", Label = "Sales apps" });
            app.Eulas.Add(new alnevan.galnelio.eula.Eula { Name = "Terms", Version = 2 });
            // The extension is a second App with its own empty Deployments collection; the round
            // trip then checks its Extends value.
            app.AppExtension = new App { Name = "CrmExtra", Extends = "Crm", Deployments = new AppDeploymentCollection("Deployments") };
            return app;
        }

        [Fact]
        public void AppDefinitionXmlRoundTripKeepsItsParts()
        {
            var loader = new AppLoader();
            // a deployment read from XML reports its kind as Name, so start from a loaded app
            var xml = loader.CreateXml(loader.CreateFromXml(loader.CreateXml(sampleApp())));
            var app = loader.CreateFromXml(xml);

            // Equal XML strings show that reading and writing again are stable. The field asserts
            // that follow show that values were really read back, rather than dropped the same way
            // by both writes.
            Assert.Equal(xml.ToString(), loader.CreateXml(app).ToString());
            // Exactly one AppGroups element, so the group collection is written once and not
            // repeated.
            Assert.Single(xml.Elements("AppGroups"));
            Assert.Equal("Crm", app.Name);
            Assert.False(app.IsEnabledOnInstall);
            Assert.Equal(0, app.AppPublishing.RenewalPeriod);
            Assert.Equal(9m, app.AppPublishing.PricingTiers.Single().UnitPrice);
            Assert.Equal(new[] { "CrmCore" }, app.AppPublishing.Licensing.Apps);
            Assert.Equal("Fast", app.AppPublishing.Info.Points.Single().Title);
            Assert.Equal("Deutsch", app.AppPublishing.Info.Languages.Single().Name);
            Assert.Equal("Two steps", app.AppPublishing.Info.Workflows.Single().Description);
            Assert.Equal("mp4", app.AppPublishing.Info.Videos.Single().Type);
            Assert.Equal("CrmCore", app.AppPublishing.Info.Delivery.InstallDeliveries.Single().Name);
            Assert.Equal("Trial", app.LicenseRequirements.NoneOfLicenses.Single().Name);
            Assert.True(app.AppPublishing.Info.Requirements.PlatformLicense);
            Assert.Equal("Office", app.AppPublishing.Info.Requirements.SoftwareRequirements.Single().Name);
            Assert.Equal("Administrator", app.Roles.Single().Label);
            Assert.Equal("Export", app.Operations.Single().Name);
            Assert.Equal("Web", app.AppHostTypes.Single().Name);
            var list = app.AppLists.Single();
            Assert.Equal(42, list.Key.Id);
            Assert.True(list.IsDefault);
            Assert.Equal("All", list.SourceAppList.Name);
            Assert.Equal("Parent", app.Capabilities.Single().Settings["ParentAttributeName"]);
            Assert.Equal("Crm", app.AppExtension.Extends);
            // OfType picks by runtime type, so the deployment read from XML must come back as an
            // AttributeMigrationDeployment that still holds its attribute name.
            Assert.Equal("Amount", app.Deployments.OfType<AttributeMigrationDeployment>().Single().Attribute());
            Assert.Equal("Main apps", app.Launch.Containers().Single().Label());
            // AppHost("Web") on the launch target is read back as a one-item list of app hosts.
            Assert.Equal(new[] { "Web" }, app.Launch.Target().AppHosts());
            Assert.Equal("Sales apps", app.AppGroups.Single().Label);
        }
        [Fact]
        public void AppDeepCopyIsIndependentAndCopiesKeysOnlyWhenAsked()
        {
            var loader = new AppLoader();
            // The source is itself loaded from XML, so the copies are compared with a loaded app
            // and not with the builder's objects.
            var source = loader.CreateFromXml(loader.CreateXml(sampleApp()));
            // AppHostType and a role dependency are added after loading, so the copy is also
            // checked on values the sample does not set.
            source.AppHostType = "Mobile";
            source.Roles.Single().RoleDependencies.Add(new AppRoleDependency { Name = "CoreUser", AppLabel = "Core", RoleLabel = "User" });

            // The second constructor argument selects key copying. With true, the app-list key id
            // stays 42; with false, it comes out as 0, while other values such as the publishing
            // tag are still copied.
            var withKeys = new App(source, true);
            var withoutKeys = new App(source, false);

            // Identical XML for the source and the copy made with keys means the copy adds, drops
            // and changes nothing that the loader writes.
            Assert.Equal(loader.CreateXml(source).ToString(), loader.CreateXml(withKeys).ToString());
            Assert.Equal("Mobile", withKeys.AppHostType);
            Assert.Equal("CoreUser", withKeys.Roles.Single().RoleDependencies.Single().Name);
            Assert.Equal("featured", withoutKeys.AppPublishing.Tag);
            Assert.Equal(42, withKeys.AppLists.Single().Key.Id);
            Assert.Equal(0, withoutKeys.AppLists.Single().Key.Id);
            // Each change is made on the copy and then checked on the source. Role, settings
            // dictionary, publishing point and eula must therefore be separate objects, not shared
            // references.
            withKeys.Roles.Single().Label = "Changed";
            withKeys.Capabilities.Single().Settings["ParentAttributeName"] = "Other";
            withKeys.AppPublishing.Info.Points.Single().Title = "Slow";
            withKeys.Eulas.Single().Version = 3;
            Assert.Equal("Administrator", source.Roles.Single().Label);
            Assert.Equal("Parent", source.Capabilities.Single().Settings["ParentAttributeName"]);
            Assert.Equal("Fast", source.AppPublishing.Info.Points.Single().Title);
            Assert.Equal(2, source.Eulas.Single().Version);
        }
        [Fact]
        public void CapabilityAddedToOneResourceIsNotWrittenForAnother()
        {
            // A capability added to one operation must not show up on another. The operation
            // without capabilities gets no Capabilities element at all, not an empty one.
            var loader = new AppOperationLoader();
            var export = new AppOperation { Name = "Export" };
            export.Capabilities.Add(new Capability { Name = "Core.Export", Enabled = true });
            var import = new AppOperation { Name = "Import" };

            Assert.NotNull(loader.CreateXml(export).Element("Capabilities"));
            Assert.Null(loader.CreateXml(import).Element("Capabilities"));
        }
        [Fact]
        public void LicenceInfoXmlRoundTripKeepsBatchesAndUsers()
        {
            var expires = new DateTime(2027, 3, 1, 8, 30, 0);
            var info = new ProductLicenseInfo { ProductName = "Crm", ProductLabel = "CRM", TotalLicenses = 10, AssignedLicenses = 4, AvailableLicenses = 6 };
            info.LicenseBatches = new List<LicenseBatchInfo> { new LicenseBatchInfo { LicenseBatchId = 3, Expiration = expires, Purchased = 10, Issued = 4, Available = 6, PurchaserFirstName = "Ann" } };
            info.UserLicenseInfos = new List<UserLicenseInfo> { new UserLicenseInfo { DomainUserId = 5, UserKey = "u-5", ProductName = "Crm", Expiration = expires, Status = UserLicenseStatus.Unassigned } };
            var loader = new ProductLicenseInfoLoader(null);

            var xml = loader.CreateXml(info);
            var back = loader.CreateFromXml(xml);

            Assert.Equal(xml.ToString(), loader.CreateXml(back).ToString());
            Assert.Equal(6, back.AvailableLicenses);
            // Assert.Equal on DateTime compares ticks and ignores Kind, so only the date and time
            // values have to survive the round trip.
            Assert.Equal(expires, back.LicenseBatches.Single().Expiration);
            Assert.Equal("u-5", back.UserLicenseInfos.Single().UserKey);
        }

        [Fact]
        public void ShareParticipantAppListXmlRoundTripKeepsListAndShare()
        {
            var item = new ShareParticipantAppList();
            item.AppList.Name = "Shared deals";
            item.AppList.Type = alnevan.galnelio.appList.AppListType.Hosted;
            item.AppList.HostDomainKey = "host";
            // The share's key is a full EntityKey with only Id set; its Id of 9 is read back on
            // the last line.
            item.Share = new Share { HostAppName = "Crm", ShareGroupId = 12, PermissionGroupId = 4, Key = new alnevan.galnelio.entity.EntityKey { Id = 9 } };
            var loader = new ShareParticipantAppListLoader();

            var xml = loader.CreateXml(item);
            var back = loader.CreateFromXml(xml);

            Assert.Equal(xml.ToString(), loader.CreateXml(back).ToString());
            Assert.Equal(alnevan.galnelio.appList.AppListType.Hosted, back.AppList.Type);
            Assert.Equal("host", back.AppList.HostDomainKey);
            Assert.Equal(12, back.Share.ShareGroupId);
            Assert.Equal(9, back.Share.Key.Id);
        }

        [Fact]
        public void ShareHostXmlRoundTripKeepsItsContact()
        {
            // The host has Type Contact and carries a nested contact. The test checks that the
            // contact's fields are read back through the ShareHost loader.
            var host = new ShareHost { Type = ShareHostType.Contact, Contact = new alnevan.galnelio.contact.Contact { EmailAddress = "ann@acme.test", LastName = "Lee" } };
            var loader = new ShareHostLoader();

            var back = loader.CreateFromXml(loader.CreateXml(host));

            Assert.Equal(ShareHostType.Contact, back.Type);
            Assert.Equal("ann@acme.test", back.Contact.EmailAddress);
            Assert.Equal("Lee", back.Contact.LastName);
        }

        [Fact]
        public void ShareFromEntityTakesKeysAndGroupFromTheShareRecord()
        {
            // The entity's own key supplies the domain key, partition 3 and id 50. The PartitionId
            // attribute value of 30 is a separate field, and the test checks which of them each
            // share key uses.
            var entity = new alnevan.galnelio.entity.Entity("Share", new alnevan.galnelio.entity.EntityKey { DomainKey = "acme", PartitionId = 3, Id = 50 });
            entity.SetValueText("HostAppName", "Crm");
            entity.SetValueInteger("PartitionId", 30);
            entity.SetValueInteger("PermissionGroupId", 8);
            entity.SetValueInteger("ShareGroupId", 12);
            entity.SetValueText("ParticipantPartitionDomainKey", "partner");
            entity.SetValueInteger("ParticipantPartitionId", 5);

            var share = new ShareLoader().CreateFromEntity(entity);

            Assert.Equal("Crm", share.HostAppName);
            Assert.Equal(50, share.Key.Id);
            // The host resource key takes its domain key from the entity key but its id from the
            // PartitionId attribute, 30, not from the key's partition, 3.
            Assert.Equal("acme", share.HostResourceKey.DomainKey);
            Assert.Equal(30, share.HostResourceKey.Id);
            Assert.Equal(12, share.ShareGroupId);
            var group = share.GroupKeys.Single();
            // Comparing object arrays compares boxed values. A boxed int 8 does not equal a boxed
            // long 8, so this also requires that group Id and PartitionId are longs. The group id
            // comes from PermissionGroupId (8); its domain and partition come from the entity key
            // ("acme", 3).
            Assert.Equal(new object[] { 8L, "acme", 3L }, new object[] { group.Id, group.DomainKey, group.PartitionId });
            Assert.Equal("partner", share.ParticipantResourceKey.DomainKey);
            Assert.Equal(5, share.ParticipantResourceKey.Id);
        }

        [Fact]
        public void RegistrationConfigurationAndActivationXmlRoundTrip()
        {
            // Reuses the registration configuration from AppTestsBackend and adds a scenario, so
            // the round trip covers scenarios as well.
            var configuration = AppTestsBackend.configuration();
            configuration.Domains[0].Scenarios.Add(new alnevan.galnelio.scenario.Scenario { Name = "Seed", Label = "Seed data" });
            var configurationLoader = new ConfigurationLoader();
            var configurationXml = configurationLoader.CreateXml(configuration);
            var readConfiguration = configurationLoader.CreateFromXml(configurationXml);
            Assert.Equal(configurationXml.ToString(), configurationLoader.CreateXml(readConfiguration).ToString());
            Assert.Equal("Seed data", readConfiguration.Domains[0].Scenarios.Single().Label);
            // The 5 is the product licence count set in AppTestsBackend.configuration().
            Assert.Equal(5, readConfiguration.Domains[0].Products.Single().Licenses);

            var activation = new Activation { Id = 4, FirstName = "Ann", EmailAddress = "ann@acme.test", Company = new ActivationCompany { Name = "Acme", Type = CompanyType.Existing } };
            activation.Licenses.Add(new ActivationLicense { ProductName = "Crm", Count = 5 });
            activation.Steps.Add(new ActivationStep { StepName = "CreateDomain", Status = "Done", StartTime = new DateTime(2026, 1, 2, 3, 4, 5) });
            var activationLoader = new alnevan.galnelio.registration.loader.ActivationLoader();
            var activationXml = activationLoader.CreateXml(activation);
            var readActivation = activationLoader.CreateFromXml(activationXml);
            Assert.Equal(activationXml.ToString(), activationLoader.CreateXml(readActivation).ToString());
            Assert.Equal(CompanyType.Existing, readActivation.Company.Type);
            Assert.Equal(5, readActivation.Licenses.Single().Count);
            Assert.Equal("CreateDomain", readActivation.Steps.Single().StepName);
        }

        [Fact]
        public void FeatureCollectionHoldsOneFeatureOfEachKind()
        {
            var features = new FeatureCollection("App.Features");
            // Only one feature of each kind is allowed: setting a second Hub throws
            // PlatformException instead of replacing the first.
            features.Set(new Hub().Def("Deals").HideLegacy(true));
            Assert.Throws<PlatformException>(() => features.Set(new Hub()));

            // Reads the features back from the XML their properties wrote, then checks both Hub
            // values.
            var read = new FeatureCollection(new alnevan.galnelio.property.PropertyCollection(features.Properties.CreateXml(), ""));
            Assert.Equal("Deals", read.Get<Hub>().Def());
            Assert.True(read.Get<Hub>().HideLegacy());

            // Replace swaps the Hub for a new one. The collection then holds a single feature
            // whose raw "Def" property is "Tasks".
            read.Replace(new Hub().Def("Tasks"));
            Assert.Equal("Tasks", read.Single().Properties.String("Def"));
            read.Remove<Hub>();
            Assert.Null(read.Get<Hub>());
            // ToList forces enumeration inside the lambda, so the NotImplementedException for an
            // unknown element is caught whether it is thrown while building the collection or
            // while reading its items.
            Assert.Throws<NotImplementedException>(() => new FeatureCollection(new alnevan.galnelio.property.PropertyCollection(XElement.Parse("<App.Features><Unknown /></App.Features>"), "")).ToList());
        }

        [Fact]
        public void AppInfoPicksTheConfigurationOfAList()
        {
            var info = new AppInfo();
            // Three candidate configurations: the root has an empty ListName, one matches by list
            // name, and one matches by partition id.
            var root = new AppConfiguration { ListName = string.Empty };
            var byName = new AppConfiguration { ListName = "Open" };
            var byPartition = new AppConfiguration { ListName = "Other" };
            byPartition.Key.PartitionId = 42;
            info.Configurations.AddRange(new[] { root, byName, byPartition });
            var keyed = new AppList { Name = "Keyed" };
            // The list's key id 42 equals byPartition's Key.PartitionId. That is how "Keyed" finds
            // byPartition, even though byPartition's ListName is "Other".
            keyed.Key.Id = 42;
            info.Lists.Add(keyed);

            Assert.Same(byPartition, info.GetConfigurationForList("Keyed"));
            Assert.Same(byName, info.GetConfigurationForList("Open"));
            // A list name with no match falls back to the root configuration, which is also what
            // RootConfiguration returns.
            Assert.Same(root, info.GetConfigurationForList("Missing"));
            Assert.Same(root, info.RootConfiguration);
            Assert.False(info.IsLimitedViewRole);
            // Adding a role named VIEWONLYROLE switches IsLimitedViewRole from false to true.
            info.Roles.Add(new AppRole { Name = AppRole.VIEWONLYROLE });
            Assert.True(info.IsLimitedViewRole);
        }

        [Fact]
        public void AppAssemblyXmlRoundTripKeepsNestedAssembliesAndBytes()
        {
            // The bytes include 0 and 255, so the encoding is checked at both ends of the byte
            // range.
            var assembly = new AppAssembly { Name = "Crm.Ui", FileName = "Crm.Ui.dll", FileData = new byte[] { 0, 1, 254, 255 } };
            assembly.ResourceAssemblies.Add(new AppAssembly { Name = "Crm.Ui.resources", Culture = "de", FileData = new byte[] { 7 } });
            var loader = new AppAssemblyLoader();

            var back = loader.CreateFromXml(loader.CreateXml(assembly));

            Assert.Equal(new byte[] { 0, 1, 254, 255 }, back.FileData);
            Assert.Equal("de", back.ResourceAssemblies.Single().Culture);
            Assert.Equal(new byte[] { 7 }, back.ResourceAssemblies.Single().FileData);
        }

        [Fact]
        public void PublisherXmlRoundTripKeepsContactAndAddress()
        {
            var publisher = new Publisher { Name = "acme", Label = "Acme", Key = "k-1", ContactEmail = "sales@acme.test", AddressStreet1 = "1 Main St" };
            var loader = new PublisherLoader();

            // Writes, reads and writes again; the XML must match, and the contact email and street
            // must be read back.
            var xml = loader.CreateXml(publisher);
            var back = loader.CreateFromXml(xml);

            Assert.Equal(xml.ToString(), loader.CreateXml(back).ToString());
            Assert.Equal("sales@acme.test", back.ContactEmail);
            Assert.Equal("1 Main St", back.AddressStreet1);
        }
    }

    /// <summary>
    /// xUnit creates one PlatformServerFixture for this class and passes it to each test, so all
    /// tests here share the server, its canned results and its request log.
    /// </summary>
    public class AppTestsAppController : IClassFixture<PlatformServerFixture>
    {
        private readonly PlatformServerFixture _fixture;

        public AppTestsAppController(PlatformServerFixture fixture)
        {
            _fixture = fixture;
        }

        private PlatformServer Server { get { return _fixture.Server; } }

        /// <summary>
        /// A new controller for each call, built from the fixture's settings with null as the
        /// second argument.
        /// </summary>
        private AppController controller()
        {
            return new AppController(_fixture.Settings, null);
        }

        // The parameters of the last Execute of the command, as the server read them.
        internal static ParameterCollection Sent(PlatformServer server, string commandName)
        {
            var recorded = server.Requests.Last(r => r.Commands.Contains(commandName));
            // ToDictionary throws on a repeated form key, so the body must hold each field only
            // once.
            var form = recorded.Body.Split('&').Select(p => p.Split('=')).ToDictionary(p => System.Net.WebUtility.UrlDecode(p[0]), p => System.Net.WebUtility.UrlDecode(p[1]));
            ServiceOptions options;
            return new ServiceRequestLoader().CreateFromXml(ServiceHelper.Unwrap(form["RequestXml"], out options)).Executes.Single(e => e.CommandName == commandName).Parameters;
        }

        [Fact]
        public void GetDomainAppsInfo_ReadsAppsAndGroups()
        {
            var answer = new GetDomainAppsInfoResult();
            answer.Apps.Add(new AppInfo { Name = "Crm", Label = "CRM", AppVersion = 4, EulaRequired = true, DomainUserMeetsLicenseRequirements = false });
            answer.AppGroups.Add(new AppGroupInfo { Name = "Sales", Label = "Sales group" });
            // The canned answer is written with GetDomainAppsInfoResultLoader. The controller must
            // read that XML back into apps and groups, including flags set to true and false.
            Server.SetCommandResult("App.GetDomainAppsInfo", new GetDomainAppsInfoResultLoader(null).CreateXml(answer).ToString());

            // Wait passes a done callback; the controller's callback hands its result to done, and
            // the test asserts on the value Wait returns.
            var result = PlatformServerFixture.Wait<DataResult<GetDomainAppsInfoResult>>(done => controller().GetDomainAppsInfo(r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            var app = result.Result.Apps.Single();
            Assert.Equal("CRM", app.Label);
            Assert.Equal(4, app.AppVersion);
            Assert.True(app.EulaRequired);
            Assert.False(app.DomainUserMeetsLicenseRequirements);
            Assert.Equal("Sales group", result.Result.AppGroups.Single().Label);
        }

        [Fact]
        public void GetAppInfo_SendsRequestFlagsAndReadsTheApp()
        {
            var info = new AppInfo { Name = "Crm", Label = "CRM" };
            info.LicenseRequirements = new LicenseRequirement();
            info.LicenseRequirements.NoneOfLicenses.Add(new LicenseInfo { Name = "Basic" });
            info.Lists.Add(new AppList { Name = "Open" });
            info.Statistic = new AppStatistic();
            info.Statistic.Attributes.Add(new AppStatisticAttribute { Value = "12", ValueLabel = "Deals" });
            info.AppEntities.Add(new KeyedEntitySet { Key = "recent", Entities = new alnevan.galnelio.entity.EntitySet { Name = "Recent" } });
            Server.SetCommandResult("App.GetAppInfo", new AppInfoLoader(null).CreateXml(info).ToString());

            // The request sets name, partition and IncludeUi; the end of the test checks how each
            // one was sent.
            var result = PlatformServerFixture.Wait<DataResult<AppInfo>>(done => controller().GetAppInfo(new AppInfoRequest { Name = "Crm", PartitionId = 7, IncludeUi = true }, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("CRM", result.Result.Label);
            Assert.Equal("Basic", result.Result.LicenseRequirements.NoneOfLicenses.Single().Name);
            Assert.Equal("Open", result.Result.Lists.Single().Name);
            Assert.Equal("Deals", result.Result.Statistic.Attributes.Single().ValueLabel);
            Assert.Equal("recent", result.Result.AppEntities.Single().Key);
            Assert.Equal("Recent", result.Result.AppEntities.Single().Entities.Name);
            var sent = Sent(Server, "App.GetAppInfo");
            Assert.Equal("Crm", sent.GetParameterValue("AppName"));
            Assert.Equal("7", sent.GetParameterValue("PartitionId"));
            // The comparer ignores case, so IncludeUi may be sent as "True" or "true".
            Assert.Equal("True", sent.GetParameterValue("IncludeUi"), StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void RecentAppGroups_SaveSendsEncodedGroupsAndGetReadsThem()
        {
            var groups = new List<AppGroupInfo> { new AppGroupInfo { Name = "Sales", Label = "Sales", IsConfigurable = true } };
            var saved = PlatformServerFixture.Wait<Result>(done => controller().SaveRecentAppGroups(groups, r => done(r)));
            Assert.True(saved.CompletedWithoutErrors);
            // The groups parameter is XML-encoded text: it is decoded and parsed before use.
            var sentXml = XElement.Parse(StringHelper.XmlDecode(Sent(Server, "App.SaveRecentAppGroups").GetParameterValue("AppGroupInfos")));

            // The XML that was sent is served back as the answer to GetRecentAppGroups, so saving
            // and reading are checked against the same format, including IsConfigurable.
            Server.SetCommandResult("App.GetRecentAppGroups", sentXml.ToString());
            var result = PlatformServerFixture.Wait<DataResult<List<AppGroupInfo>>>(done => controller().GetRecentAppGroups(r => done(r)));

            Assert.True(result.Result.Single().IsConfigurable);
            Assert.Equal("Sales", result.Result.Single().Name);
        }

        [Fact]
        public void InstallApps_SendsAppDefinitionsAsEncodedXml()
        {
            var request = new InstallAppsRequest { PartitionId = 3, SkipVersionChecks = true };
            request.Apps.Add(new App { Name = "Crm", Version = 5 });

            var result = PlatformServerFixture.Wait<Result>(done => controller().InstallApps(request, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            var sent = Sent(Server, "App.InstallApps");
            // The apps go out as XML-encoded AppsXml. After decoding, the list loader must find
            // the one app with version 5.
            var apps = new AppLoader().CreateListFromXml(XElement.Parse(StringHelper.XmlDecode(sent.GetParameterValue("AppsXml")))).ToList();
            Assert.Equal(5, apps.Single().Version);
            Assert.Equal("3", sent.GetParameterValue("PartitionId"));
        }

        [Fact]
        public void SetPartitionAppVisibility_SendsEachAppWithItsState()
        {
            var configurations = new[] { new AppConfiguration { AppName = "Crm", IsEnabled = true }, new AppConfiguration { AppName = "Tasks", IsEnabled = false } };
            var result = PlatformServerFixture.Wait<Result>(done => controller().SetPartitionAppVisibility(configurations, 9, true, r => done(r)));
            Assert.True(result.CompletedWithoutErrors);
            var apps = XElement.Parse(Sent(Server, "App.SetPartitionAppVisibility").GetParameterValue("AppData")).Elements("App").ToList();
            // Each App element carries Name and IsEnabled attributes in the order given, with
            // lowercase "true" and "false".
            Assert.Equal(new[] { "Crm:true", "Tasks:false" }, apps.Select(a => a.Attribute("Name").Value + ":" + a.Attribute("IsEnabled").Value));

            var lists = new[] { new PartitionAppVisibility { AppName = "Crm", IsEnabled = false, PartitionId = 12 } };
            // The list form sends each item's own PartitionId as an attribute, here 12.
            result = PlatformServerFixture.Wait<Result>(done => controller().SetPartitionAppListVisibility(lists, false, r => done(r)));
            Assert.True(result.CompletedWithoutErrors);
            var app = XElement.Parse(Sent(Server, "App.SetPartitionAppListVisibility").GetParameterValue("AppData")).Element("App");
            Assert.Equal("12", app.Attribute("PartitionId").Value);
        }

        [Fact]
        public void PartitionAppLists_ReadEnabledAndConfigurableApps()
        {
            // The enabled apps are given as literal XML, so the controller's parsing is checked
            // against a fixed form rather than a loader's output.
            Server.SetCommandResult("App.GetEnabledApps", "<EnabledApps><EnabledApp Name='Crm' Label='CRM' /></EnabledApps>");
            Server.SetCommandResult("App.GetConfigurableApps", new alnevan.galnelio.app.loader.ConfigurableAppLoader().CreateListXml(new[] { new ConfigurableApp { AppName = "Crm", Label = "CRM", IsEnabled = true } }, "ConfigurableApps").ToString());

            var enabled = PlatformServerFixture.Wait<DataResult<List<EnabledApp>>>(done => controller().GetAvailablePartitionApps(4, r => done(r)));
            var configurable = PlatformServerFixture.Wait<DataResult<List<ConfigurableApp>>>(done => controller().GetConfigurableAppConfigurations(4, r => done(r)));

            Assert.Equal("CRM", enabled.Result.Single().Label);
            Assert.True(configurable.Result.Single().IsEnabled);
            // Both calls use partition 4; only the GetEnabledApps request is checked for it.
            Assert.Equal("4", Sent(Server, "App.GetEnabledApps").GetParameterValue("PartitionId"));
        }

        [Fact]
        public void AppParts_EntityDefsAndCompiledScriptsOfOneApp()
        {
            // The entity defs and compiled scripts are each written with their list loader and
            // served as the answers to the two App commands.
            var defs = new alnevan.galnelio.entity.loader.EntityDefLoader().CreateListXml(new[] { new alnevan.galnelio.entity.EntityDef { Name = "Deal", Label = "Deal" } });
            Server.SetCommandResult("App.GetApplicationEntityDefs", defs.ToString());
            Server.SetCommandResult("App.GetCompiledScripts", new alnevan.galnelio.script.loader.CompiledScriptLoader().CreateListXml(new[] { new alnevan.galnelio.script.CompiledScript { Name = "OnSave", Body = "x = 1;" } }).ToString());

            var entityDefs = PlatformServerFixture.Wait<DataResult<List<alnevan.galnelio.entity.EntityDef>>>(done => controller().GetApplicationEntityDefs("Crm", r => done(r)));
            var scripts = PlatformServerFixture.Wait<DataResult<List<alnevan.galnelio.script.CompiledScript>>>(done => controller().GetCompiledScripts("Crm", r => done(r)));

            Assert.Equal("Deal", entityDefs.Result.Single().Label);
            Assert.Equal("x = 1;", scripts.Result.Single().Body);
            Assert.Equal("Crm", Sent(Server, "App.GetCompiledScripts").GetParameterValue("AppName"));
        }

        [Fact]
        public void RunScenarioAndUpgradeApp_SendTheirSubjects()
        {
            var scenario = new alnevan.galnelio.scenario.Scenario { Name = "Seed", Label = "Seed data" };
            var ran = PlatformServerFixture.Wait<Result>(done => controller().RunScenario(6, scenario, r => done(r)));
            var upgraded = PlatformServerFixture.Wait<Result>(done => controller().UpgradeApp("Crm", r => done(r)));

            Assert.True(ran.CompletedWithoutErrors);
            Assert.True(upgraded.CompletedWithoutErrors);
            // The scenario is sent XML-encoded: decoding it and loading it with ScenarioLoader
            // must give back its label.
            var sent = new alnevan.galnelio.scenario.loader.ScenarioLoader().CreateFromXml(XElement.Parse(StringHelper.XmlDecode(Sent(Server, "App.RunScenario").GetParameterValue("Scenario"))));
            Assert.Equal("Seed data", sent.Label);
            Assert.Equal("Crm", Sent(Server, "App.UpgradeApp").GetParameterValue("AppName"));
        }

        [Fact]
        public void Open_ReturnsTheAppToken()
        {
            // The answer is an OpenApp element; the controller must take its Token attribute.
            Server.SetCommandResult("App.Open", "<OpenApp Token='tok-1' />");
            var result = PlatformServerFixture.Wait<DataResult<OpenAppResult>>(done => controller().Open("Crm", 2, r => done(r)));
            Assert.Equal("tok-1", result.Result.Token);
        }
    }

    /// <summary>
    /// Tests other controllers against the same kind of shared fixture, and uses
    /// AppTestsAppController.Sent to read the parameters that were sent.
    /// </summary>
    public class AppTestsServiceControllers : IClassFixture<PlatformServerFixture>
    {
        private readonly PlatformServerFixture _fixture;

        public AppTestsServiceControllers(PlatformServerFixture fixture)
        {
            _fixture = fixture;
        }

        private PlatformServer Server { get { return _fixture.Server; } }

        [Fact]
        public void GetLaunchInfo_ReadsContainersAndSendsHostType()
        {
            var answer = new LaunchContainerInfoCollection("LaunchContainerInfos");
            answer.Add(new LaunchContainerInfo().Name("Main").Label("Main apps"));
            // The answer is the collection's property XML, the same form the controller has to
            // read back.
            Server.SetCommandResult("AppLaunch.GetLaunchInfo", answer.Properties.CreateXml().ToString());

            var result = PlatformServerFixture.Wait<DataResult<LaunchContainerInfoCollection>>(done => new AppLaunchController(_fixture.Settings, null).GetLaunchInfo(5, "Mobile", r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            Assert.Equal("Main apps", result.Result.Single().Label());
            var sent = AppTestsAppController.Sent(Server, "AppLaunch.GetLaunchInfo");
            Assert.Equal("5", sent.GetParameterValue("PartitionId"));
            Assert.Equal("Mobile", sent.GetParameterValue("AppHostType"));
        }

        [Fact]
        public void AppServiceItems_GetAllAndSetUserSendTheItem()
        {
            var item = new AppServiceItem { AuthenticationUser = "svc", AppService = new AppService { Name = "Mail" } };
            Server.SetCommandResult("AppService.GetAllItems", new alnevan.galnelio.appservice.loader.AppServiceItemLoader().CreateListXml(new[] { item }).ToString());
            var controller = new AppServiceController(_fixture.Settings, null);

            var items = PlatformServerFixture.Wait<DataResult<List<AppServiceItem>>>(done => controller.GetAllItems(r => done(r)));
            // SetUser is given the item that GetAllItems just read, so the test covers reading an
            // item and sending it again.
            var set = PlatformServerFixture.Wait<Result>(done => controller.SetUser(items.Result.Single(), 77, r => done(r)));

            Assert.Equal("Mail", items.Result.Single().AppService.Name);
            Assert.True(set.CompletedWithoutErrors);
            var sent = AppTestsAppController.Sent(Server, "AppService.SetUser");
            Assert.Equal("77", sent.GetParameterValue("DomainUserId"));
            // The item goes out XML-encoded; after decoding, its AuthenticationUser attribute must
            // still be "svc".
            Assert.Equal("svc", XElement.Parse(StringHelper.XmlDecode(sent.GetParameterValue("AppServiceItem"))).Attribute("AuthenticationUser").Value);
        }

        [Fact]
        public void LicenseCommands_AreRefusedByTheServer()
        {
            var controller = new LicenseController(_fixture.Settings, null);
            // A canned answer is set for AssignLicense, yet all three calls below are expected to
            // report errors.
            Server.SetCommandResult("License.AssignLicense", "<AssignmentToken>granted</AssignmentToken>");

            var assigned = PlatformServerFixture.Wait<DataResult<string>>(done => controller.AssignLicense(5, "user-5", 9, true, null, r => done(r)));
            var info = PlatformServerFixture.Wait<DataResult<ProductLicenseInfo>>(done => controller.GetDomainProductLicenseInfo(new ProductLicenseInfoRequest { ProductName = "Crm" }, r => done(r)));
            var revoked = PlatformServerFixture.Wait<Result>(done => controller.RevokeLicense("user-5", 3, r => done(r)));

            // Each call must report HasErrors, and each call that returns data must give a null
            // Result.
            Assert.True(assigned.HasErrors);
            Assert.Null(assigned.Result);
            Assert.True(info.HasErrors);
            Assert.Null(info.Result);
            Assert.True(revoked.HasErrors);
        }

        [Fact]
        public void EulaAccepted_PostsTheEulaWithItsBodies()
        {
            var eula = new Eula { Name = "Platform", Version = 3 };
            // The body holds markup and an ampersand, so the test checks that escaping survives:
            // after one XmlDecode and a parse, the body must come back unchanged.
            eula.Bodies.Add(new EulaBody { CultureCode = "en-US", Body = "<p>Terms & conditions</p>" });

            var result = PlatformServerFixture.Wait<Result>(done => new EulaController(_fixture.Settings, null).EulaAccepted(eula, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            var sent = XElement.Parse(StringHelper.XmlDecode(AppTestsAppController.Sent(Server, "AppEula.AcceptEula").GetParameterValue(EulaXml.Eula)));
            var accepted = new EulaLoader().CreateFromXml(sent);
            Assert.Equal(3, accepted.Version);
            Assert.Equal("<p>Terms & conditions</p>", accepted.Bodies.Single().Body);
            Assert.Equal("en-US", accepted.Bodies.Single().CultureCode);
        }

        [Fact]
        public void Publish_SendsThePublishingRequest()
        {
            var request = new PublishingRequest { PartitionId = 8, PublishPartitionName = "Release", PublishAllItems = false };
            request.ItemsToPublish.Add(new PublishItemConfiguration { Label = "Forms" });

            var result = PlatformServerFixture.Wait<Result>(done => new PublishingController(_fixture.Settings, null).Publish(request, r => done(r)));

            Assert.True(result.CompletedWithoutErrors);
            // The request is sent XML-encoded as PublishRequest; reading it back must give the
            // partition, the name and the one item.
            var sent = new PublishingRequestLoader().CreateFromXml(XElement.Parse(StringHelper.XmlDecode(AppTestsAppController.Sent(Server, "Publishing.Publish").GetParameterValue("PublishRequest"))));
            Assert.Equal(8, sent.PartitionId);
            Assert.Equal("Release", sent.PublishPartitionName);
            Assert.Equal("Forms", sent.ItemsToPublish.Single().Label);
        }

        [Fact]
        public void StoreGetProducts_ReadsTheSerializedProducts()
        {
            var products = new List<alnevan.galnelio.store.product.ProductInfo>
            {
                new alnevan.galnelio.store.product.ProductInfo { Product = new alnevan.galnelio.store.product.Product { Name = "Crm", DisplayOrder = 2 } }
            };
            // The products are serialized with DataContractSerializer and no XML declaration. The
            // result is XML-encoded as the text of a Products element, so the controller must
            // decode that text and then deserialize it.
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(List<alnevan.galnelio.store.product.ProductInfo>));
            var text = new System.IO.StringWriter();
            using (var writer = System.Xml.XmlWriter.Create(text, new System.Xml.XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                serializer.WriteObject(writer, products);
            }
            Server.SetCommandResult("Store.GetProducts", new XElement("Products", StringHelper.XmlEncode(text.ToString())).ToString());
            var controller = new StoreController(_fixture.Settings, null);

            var result = PlatformServerFixture.Wait<DataResult<List<alnevan.galnelio.store.product.ProductInfo>>>(done => controller.GetProducts(r => done(r)));
            // RequestInstall is given the product that was just read; the request must name it and
            // ask for 4 licences.
            var install = PlatformServerFixture.Wait<Result>(done => controller.RequestInstall(result.Result.Single(), 4, r => done(r)));

            Assert.Equal(2, result.Result.Single().Product.DisplayOrder);
            Assert.True(install.CompletedWithoutErrors);
            var sent = AppTestsAppController.Sent(Server, "Store.InstallApp");
            Assert.Equal("Crm", sent.GetParameterValue("ProductName"));
            Assert.Equal("4", sent.GetParameterValue("LicensesToProvision"));
        }
    }

    /// <summary>
    /// These controllers talk JSON or plain HTTP. They are built from Server.BaseUri rather than
    /// from the fixture's settings.
    /// </summary>
    public class AppTestsBackend : IClassFixture<PlatformServerFixture>
    {
        private readonly PlatformServerFixture _fixture;

        public AppTestsBackend(PlatformServerFixture fixture)
        {
            _fixture = fixture;
        }

        private PlatformServer Server { get { return _fixture.Server; } }

        [Fact]
        public void AppRepository_ListsAndGetsDefinitionsWithBasicAuth()
        {
            // JSON results are keyed by a path without a leading slash, while recorded requests
            // keep the slash, as the Path checks below show.
            Server.SetJsonResult("AppRepository/Definitions", "{\"Definitions\":[{\"Name\":\"Crm\",\"Extends\":\"Base\"}]}");
            Server.SetJsonResult("AppRepository/Definition", "{\"Name\":\"Crm\",\"Content\":\"<App Name='Crm' />\"}");
            var controller = new AppRepositoryController(Server.BaseUri);

            var definitions = controller.Definitions("dev", "pw");
            // .Result blocks until the async call finishes, so the request is in the log before it
            // is looked up.
            var definition = controller.DefinitionAsync("dev", "pw", "Crm").Result;

            Assert.Equal("Base", definitions.Definitions.Single().Extends);
            Assert.Equal("<App Name='Crm' />", definition.Content);
            var request = Server.Requests.Last(r => r.Path == "/AppRepository/Definition");
            Assert.Equal("name=Crm", request.Query);
            Assert.Equal("GET", request.Method);
        }

        [Fact]
        public void StoreService_CheckoutIsUnpaidUnlessTheServerAnswers()
        {
            var controller = new StoreServiceController(Server.BaseUri);
            // No JSON result is set for checkout yet, so the call must throw. ThrowsAny accepts
            // any exception; the next line looks inside an AggregateException, such as one from a
            // blocked task, and checks for a PlatformException.
            var unpaid = Assert.ThrowsAny<Exception>(() => controller.Checkout("cart-1", "personal", "acme"));
            Assert.IsType<PlatformException>(unpaid is AggregateException ? unpaid.InnerException : unpaid);

            Server.SetJsonResult("Store/GetCart", "{\"Identifier\":\"cart-1\"}");
            var cart = controller.GetCart("cart-1", "en-US");
            Assert.Equal("cart-1", cart.Identifier);
            // The exact query string also fixes the parameter order: identifier first, then
            // cultureCode.
            Assert.Contains(Server.Requests, r => r.Path == "/Store/GetCart" && r.Query == "identifier=cart-1&cultureCode=en-US");
        }

        [Fact]
        public void StoreService_GetCompanyInfoReadsTheCompanyAndItsContacts()
        {
            // Only the second contact has a DomainUserId. The renewal date has no zone and must
            // equal a DateTime built from the same parts.
            Server.SetJsonResult("Store/GetCompanyInfo", "{\"Id\":7,\"Name\":\"Acme\",\"IsActive\":true,\"RenewalDate\":\"2027-03-01T00:00:00\"," +
                "\"Contacts\":[{\"Id\":1,\"CompanyId\":7,\"Name\":\"Ann\"},{\"Id\":2,\"CompanyId\":7,\"DomainUserId\":5,\"Name\":\"Bob\"}]}");

            var company = new StoreServiceController(Server.BaseUri).GetCompanyInfo("acme", "en-US");

            Assert.Equal(7, company.Id);
            Assert.Equal("Acme", company.Name);
            Assert.True(company.IsActive);
            Assert.Equal(new DateTime(2027, 3, 1), company.RenewalDate);
            Assert.Equal(new[] { "1:Ann", "2:Bob" }, company.Contacts.Select(c => c.Id + ":" + c.Name));
            Assert.Equal(5, company.Contacts[1].DomainUserId);
        }

        [Fact]
        public void RegistrationRun_OverTheNetworkStopsWhenActivationIsRefused()
        {
            // The configuration goes through a temporary file so that the run reads it the way a
            // saved one is read; the finally block deletes the file even when an assert fails.
            var file = System.IO.Path.GetTempFileName();
            try
            {
                configuration().SaveConfiguration(file);
                var registration = new Registration(true, false) { Configuration = Configuration.GetConfiguration(file), ActivationServiceUrl = Server.BaseUri };
                var statuses = new List<string>();
                registration.OnStatus += status => statuses.Add(status);
                // Run is called directly and its statuses are collected through OnStatus, so the
                // test checks their exact order.
                registration.Run();

                // The run must end incomplete, with an error status.
                Assert.False(registration.Complete);
                Assert.Contains("An error occurred during registration", registration.CurrentStatus.ToString());
                // Single requires exactly one SaveActivation request in the log this class shares.
                // Its JSON body is read back as an Activation.
                var sent = Newtonsoft.Json.JsonConvert.DeserializeObject<Activation>(Server.Requests.Single(r => r.Path == "/Activation/SaveActivation").Body);
                // The password is sent as the MD5 hash of the configured one, not as plain text.
                Assert.Equal(HashHelper.GetMd5Hash("secret1"), sent.Password);
                // The company identifier contains a space, which the run replaces with an
                // underscore; the first status message reports that change.
                Assert.Equal("Acme_Inc", sent.Company.DomainKey);
                Assert.Equal(CompanyType.New, sent.Company.Type);
                Assert.Equal(new[] { "The CompanyIdentifier Acme Inc for Company Acme has invalid characters. Changing to Acme_Inc.",
                    "Creating new company Acme with admin user Ann Lee..." }, statuses);
                // No Register request was made, so the run stops after SaveActivation.
                Assert.DoesNotContain(Server.Requests, r => r.Path == "/Activation/Register");
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        /// <summary>
        /// Shared with AppTests for the configuration round trip. It holds one domain with two
        /// users and one product with 5 licences. The company identifier contains a space on
        /// purpose, to trigger the renaming seen in the registration test.
        /// </summary>
        internal static Configuration configuration()
        {
            var configuration = new Configuration();
            var domain = new alnevan.galnelio.registration.config.Domain { CompanyName = "Acme", CompanyIdentifier = "Acme Inc", Country = "US" };
            domain.DomainUsers.Add(new DomainUser { FirstName = "Ann", LastName = "Lee", Password = "secret1", EmailAddress = "ann@acme.test", Language = "en" });
            domain.DomainUsers.Add(new DomainUser { FirstName = "Bob", LastName = "Ray", Password = "secret2", EmailAddress = "bob@acme.test", Language = "en" });
            domain.Products.Add(new alnevan.galnelio.registration.config.Product { ProductName = "Crm", Licenses = 5 });
            configuration.Domains.Add(domain);
            return configuration;
        }
    }
}

