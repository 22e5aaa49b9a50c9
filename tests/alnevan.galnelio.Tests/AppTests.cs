using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.app;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.applist;
using alnevan.galnelio.capability;
using alnevan.galnelio.license;
using Xunit;

namespace alnevan.galnelio.Tests
{
    public class AppTests
    {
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
            app.AppPublishing.PricingTiers.Add(new ProductPricingTier { MinimumQuantity = 10, UnitPrice = 9m, RenewalPrice = 8m });
            app.AppPublishing.Info = new ProductInfo { Label = "CRM", Description = "Customer app" };
            app.AppPublishing.Info.Points.Add(new ProductPoint { Title = "Fast", Description = "Very" });
            app.AppPublishing.Info.Languages.Add(new ProductLanguage { CultureCode = "de-DE", Name = "Deutsch" });
            app.AppPublishing.Info.Workflows.Add(new ProductWorkflow { Name = "Approve", Label = "Approval", Description = "Two steps" });
            app.AppPublishing.Info.Videos.Add(new ProductVideo { Title = "Intro", Url = "http://v/1", Type = "mp4" });
            app.AppPublishing.Info.Delivery = new Delivery();
            app.AppPublishing.Info.Delivery.InstallDeliveries.Add(new InstallDelivery { Type = InstallType.App, Name = "CrmCore" });
            app.LicenseRequirements.NoneOfLicenses.Add(new LicenseInfo { Name = "Trial", Label = "Trial licence" });
            app.Roles.Add(new AppRole { Name = "Admin", Label = "Administrator", Type = AppRoleType.Application });
            app.Operations.Add(new AppOperation { Name = "Export", Label = "Export", Command = AppOperationCommand.Unknown });
            app.AppHostTypes.Add(new AppHostType { Name = "Web" });
            var list = new AppList { Name = "Open", Label = "Open deals", IsDefault = true, DisplayOrder = 2 };
            list.Key.Id = 42;
            list.SourceAppList = new AppList { Name = "All" };
            app.AppLists.Add(list);
            var capability = new Capability { Name = SystemCapability.Core.ChildEntityDef.CapabilityName, Enabled = true };
            capability.Settings[SystemCapability.Core.ChildEntityDef.Setting.ParentAttributeName] = "Parent";
            app.Capabilities.Add(capability);
            app.AppExtension = new App { Name = "CrmExtra", Extends = "Crm" };
            return app;
        }

        [Fact]
        public void AppDefinitionXmlRoundTripKeepsItsParts()
        {
            var loader = new AppLoader();
            var xml = loader.CreateXml(sampleApp());
            var app = loader.CreateFromXml(xml);

            Assert.Equal(xml.ToString(), loader.CreateXml(app).ToString());
            Assert.Equal("Crm", app.Name);
            Assert.False(app.IsEnabledOnInstall);
            Assert.Equal(0, app.AppPublishing.RenewalPeriod);
            Assert.Equal(9m, app.AppPublishing.PricingTiers.Single().UnitPrice);
            Assert.Equal("Fast", app.AppPublishing.Info.Points.Single().Title);
            Assert.Equal("Deutsch", app.AppPublishing.Info.Languages.Single().Name);
            Assert.Equal("Two steps", app.AppPublishing.Info.Workflows.Single().Description);
            Assert.Equal("mp4", app.AppPublishing.Info.Videos.Single().Type);
            Assert.Equal("CrmCore", app.AppPublishing.Info.Delivery.InstallDeliveries.Single().Name);
            Assert.Equal("Trial", app.LicenseRequirements.NoneOfLicenses.Single().Name);
            Assert.Equal("Administrator", app.Roles.Single().Label);
            Assert.Equal("Export", app.Operations.Single().Name);
            Assert.Equal("Web", app.AppHostTypes.Single().Name);
            var list = app.AppLists.Single();
            Assert.Equal(42, list.Key.Id);
            Assert.True(list.IsDefault);
            Assert.Equal("All", list.SourceAppList.Name);
            Assert.Equal("Parent", app.Capabilities.Single().Settings["ParentAttributeName"]);
            Assert.Equal("Crm", app.AppExtension.Extends);
        }
    }
}
