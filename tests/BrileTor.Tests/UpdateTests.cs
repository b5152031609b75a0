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

        [Fact]
        public void ANewerVersionIsAvailableAndAHigherMinimumIsRequired()
        {
            Assert.NotNull(AddIn.Host);
            var updater = Check("2.0.0", "1.5.0");
            Assert.True(updater.UpdateAvailable);
            Assert.True(updater.UpdateRequired);
            Assert.EndsWith("/setup.exe", updater.Downlink);
        }

        [Fact]
        public void TheSameVersionNeedsNoUpdate()
        {
            Assert.NotNull(AddIn.Host);
            var updater = Check("1.0.0", "1.0.0");
            Assert.False(updater.UpdateAvailable);
            Assert.False(updater.UpdateRequired);
        }

        [Fact]
        public void AMalformedAnswerGivesNoUpdater()
        {
            Assert.NotNull(AddIn.Host);
            Assert.Null(Check("2.0.0</gup>", "1.0.0"));
        }
    }
}
