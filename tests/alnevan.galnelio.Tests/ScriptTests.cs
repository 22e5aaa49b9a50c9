using System;
using System.Collections.Generic;
using System.Linq;
using alnevan.environment;
using Xunit;
using Environment = alnevan.environment.Environment;

namespace alnevan.galnelio.Tests
{
    public class ScriptTests
    {
        [Fact]
        public void EnvironmentEndPointsGiveEachStageItsOwnServiceAndLaunchHost()
        {
            var stages = Enum.GetValues(typeof(Environment)).Cast<Environment>().ToList();
            var serviceUrls = stages.Select(EnvironmentEndPoints.ServiceUrl).ToList();
            var launchUrls = stages.Select(EnvironmentEndPoints.LaunchUrl).ToList();

            // A stage missing from either switch falls through to the shared default host.
            Assert.DoesNotContain("https://service.vendor.example", serviceUrls);
            Assert.DoesNotContain("https://launch.vendor.example", launchUrls);
            Assert.Equal(stages.Count, serviceUrls.Distinct().Count());
            Assert.Equal(stages.Count, launchUrls.Distinct().Count());
            Assert.Equal("https://service.vendor.example", EnvironmentEndPoints.ServiceUrl((Environment)999));

            Assert.Equal("https://qalaunch.vendor.example/link/abc", EnvironmentEndPoints.LinkURL(Environment.QA, "abc"));
            Assert.Equal("https://sptlaunch.vendor.example/Account/PrintEula", EnvironmentEndPoints.PrintEula(Environment.SUPPORT));
            Assert.Equal("https://devlaunch.vendor.example/Web/ForgotPassword", EnvironmentEndPoints.ForgotPasswordUrl(Environment.DEV));
            Assert.Equal("https://betalaunch.vendor.example/MessageAction", EnvironmentEndPoints.MessageActionUrl(Environment.BETA));
            Assert.Equal("https://zululaunch.vendor.example/Host/GetVersionInfo", EnvironmentEndPoints.HasUpdateUrl(Environment.ZULU));
            Assert.Equal("https://zululaunch.vendor.example/Host/GetVersion", EnvironmentEndPoints.HostBinaryUrl(Environment.ZULU));
        }

        [Fact]
        public void LocalEndPointsUseTheHostPortsUntilANetworkEndPointIsSet()
        {
            Assert.Equal("http://localhost:3821", EnvironmentEndPoints.ServiceUrl(Environment.LOCAL));
            Assert.Equal("http://localhost:3820", EnvironmentEndPoints.LaunchUrl(Environment.LOCAL));

            EnvironmentEndPoints.SetNetworkServiceEndPoint("10.0.0.5");
            EnvironmentEndPoints.SetNetworkLaunchEndPoint("10.0.0.5", "9000");

            Assert.Equal("http://10.0.0.5:3821", EnvironmentEndPoints.ServiceUrl(Environment.LOCAL));
            Assert.Equal("http://10.0.0.5:9000/Account/PrintEula", EnvironmentEndPoints.PrintEula(Environment.LOCAL));
        }
    }
}
