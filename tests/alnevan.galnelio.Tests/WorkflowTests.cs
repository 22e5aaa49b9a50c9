using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using alnevan.galnelio.email;
using alnevan.galnelio.logging;
using alnevan.galnelio.performance;
using alnevan.galnelio.queue;
using alnevan.galnelio.recurrence;
using Xunit;

namespace alnevan.galnelio.Tests
{
    public class WorkflowTests
    {
        [Fact]
        public async Task LoggingClientConnectsToTheLoggingServiceUrlSettingAndReportsAFailedService()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var url = "net.tcp://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/LoggingService";
                var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings.Remove("LoggingServiceUrl");
                config.AppSettings.Settings.Add("LoggingServiceUrl", url);
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");

                // The service end reads the connection preamble and hangs up without answering.
                var preamble = Task.Run(() => readUntil(listener, url));
                var controller = new LoggingController();

                Assert.Equal(0L, controller.WriteException("message", "stack", "source"));
                Assert.Contains(url, await preamble);

                var second = Task.Run(() => readUntil(listener, url));
                Assert.ThrowsAny<CommunicationException>(() => controller.WriteExceptionWithDetails("message", "stack", "source", "details"));
                Assert.Contains(url, await second);
            }
            finally
            {
                listener.Stop();
            }
        }

        private static string readUntil(TcpListener listener, string text)
        {
            using (var client = listener.AcceptTcpClient())
            {
                var stream = client.GetStream();
                stream.ReadTimeout = 5000;
                var received = new MemoryStream();
                var buffer = new byte[1024];
                int read;
                while (!Encoding.UTF8.GetString(received.ToArray()).Contains(text) && (read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    received.Write(buffer, 0, read);
                }
                return Encoding.UTF8.GetString(received.ToArray());
            }
        }

        [Fact]
        public void QueueContextRoundTripsThroughItsColonSeparatedForm()
        {
            var context = new QueueContext(7L, (byte)3, 11L, "user", 12L, 13L, 14L, 1, 2, "item", "concurrency");

            var text = context.ToString();
            var read = new QueueContext(text);

            Assert.Equal("7:3:11:user:12:13:14:1:2:item:concurrency", text);
            Assert.Equal(text, read.ToString());
            Assert.Equal(14L, read.TargetDomainId);
            // Fewer than eleven fields leave every value at its default.
            Assert.Null(new QueueContext("7:3:11").ParentQueueId);
            Assert.Null(new QueueContext(new QueueContext(), null, null, "", null, null, null).TimeZoneId);
        }

        [Fact]
        public void EmailAddressParsesValidAddressesAndComparesByAddress()
        {
            var address = EmailAddress.Parse(" someone@example.com ");

            Assert.Equal("someone@example.com", address.ToString());
            Assert.True(address == new EmailAddress("someone@example.com"));
            Assert.True(address.Equals(new EmailAddress("someone@example.com")));
            Assert.Contains(new EmailAddress("someone@example.com"), new[] { address });
            Assert.Null(EmailAddress.ParseNoException("not an address"));
            Assert.False(EmailAddress.TryParse("someone@", out _));
            Assert.Throws<Exception>(() => EmailAddress.Parse("a b@example.com"));
        }

        [Theory]
        [InlineData(RecurrenceDayOfWeek.Sunday, DayOfWeek.Sunday)]
        [InlineData(RecurrenceDayOfWeek.Saturday, DayOfWeek.Saturday)]
        public void RecurrenceDayOfWeekConvertsToTheSystemDay(RecurrenceDayOfWeek day, DayOfWeek expected)
        {
            Assert.Equal(expected, Converters.FromRecurrenceDayOfWeek(day));
        }

        [Fact]
        public void TimingMeasuresTheElapsedMillisecondsOfAnAction()
        {
            var elapsed = Timing.MeasureElapsed(() => Thread.Sleep(60));

            Assert.InRange(elapsed, 50d, 5000d);
        }
    }
}
