using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace BrileTor.Tests
{
    public class UpdateTests
    {
        private static Updater Check(string version, string minVersion)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(AddIn.Dir, "UpdateServer.exe")}\" {port} \"{version}\" {minVersion} \"{AddIn.TempFile("setup.exe", 100)}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            var proxy = WebRequest.DefaultWebProxy;
            try
            {
                AddIn.Until(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
                return Updater.CheckUpdate();
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                server.Kill();
            }
        }

        [Theory]
        [InlineData("2.0.0", "1.5.0", true, true)]
        [InlineData("1.0.0", "1.0.0", false, false)]
        public void UpdatesFollowTheServedVersions(string version, string minVersion, bool available, bool required)
        {
            Assert.NotNull(AddIn.Host);
            var updater = Check(version, minVersion);
            Assert.Equal(available, updater.UpdateAvailable);
            Assert.Equal(required, updater.UpdateRequired);
            Assert.EndsWith("/setup.exe", updater.Downlink);
        }

        [Fact]
        public void AMalformedAnswerGivesNoUpdater()
        {
            Assert.NotNull(AddIn.Host);
            Assert.Null(Check("2.0.0</gup>", "1.0.0"));
        }
    }
}
