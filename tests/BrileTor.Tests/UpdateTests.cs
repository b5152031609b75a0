/*
 * Runs Updater against a local update server process and checks which served versions make an
 * update available or required. It also checks that a malformed answer yields no updater and that
 * a failed installer download is reported from the options form. Serve installs the server's
 * certificate and always restores the previous proxy and stops the server afterwards, even when
 * ask throws.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using BrileTor.Properties;
using Xunit;

namespace BrileTor.Tests
{
    public class UpdateTests
    {
        /// <summary>Runs ask while the stand-in update server is the proxy; requests gets the request lines it saw.</summary>
        private static T Serve<T>(string version, string minVersion, string installer, Func<T> ask, out string requests)
        {
            // Binding to port 0 lets the system pick a free port. The listener is then stopped so
            // that the server process can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var server = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(AddIn.Dir, "UpdateServer.exe")}\" {port} \"{version}\" {minVersion} \"{installer}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            var proxy = WebRequest.DefaultWebProxy;
            try
            {
                // Polls until the server accepts a connection, so that ask never runs before the
                // server is listening.
                AddIn.Until(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
                // The server's certificate for update.example is trusted as a user would trust it.
                Process.Start(new ProcessStartInfo("cert-sync", $"--quiet --user \"{Path.Combine(AddIn.Dir, "update.example.pem")}\"") { UseShellExecute = false }).WaitForExit();
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
                return ask();
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                server.Kill();
                // The server is killed before its output is read, so ReadToEnd returns once the
                // stream closes.
                requests = server.StandardOutput.ReadToEnd();
            }
        }

        /// <summary>
        /// The installer is a 100-byte temp file named setup.exe, and the download link must end
        /// with that name.
        /// </summary>
        private static Updater Check(string version, string minVersion, out string requests) =>
            Serve(version, minVersion, AddIn.TempFile("setup.exe", 100), Updater.CheckUpdate, out requests);

        [Theory]
        [InlineData("2.0.0", "1.5.0", true, true)]
        [InlineData("1.0.0", "1.0.0", false, false)]
        public void UpdatesFollowTheServedVersions(string version, string minVersion, bool available, bool required)
        {
            Assert.NotNull(AddIn.Host);
            var updater = Check(version, minVersion, out var requests);
            Assert.Equal(available, updater.UpdateAvailable);
            Assert.Equal(required, updater.UpdateRequired);
            Assert.EndsWith("/setup.exe", updater.Downlink);
            Assert.Contains("CONNECT update.example:443 ", requests);
        }

        [Theory]
        [InlineData("2.0.0</gup>")]
        [InlineData("two")]
        public void AMalformedAnswerGivesNoUpdater(string version)
        {
            Assert.NotNull(AddIn.Host);
            Assert.Null(Check(version, "1.0.0", out _));
        }

        [Fact]
        public void AFailedInstallerDownloadIsReportedAndNothingIsStarted()
        {
            GeneralOptionForm form = null;
            using (var boxes = new Boxes())
            using (new System.Threading.Timer(_ =>
            {
                var offer = Application.OpenForms.OfType<UpdateAvailableForm>().FirstOrDefault();
                offer?.BeginInvoke((MethodInvoker)(() => offer.DialogResult = DialogResult.Yes));
            }, null, 200, 200))
            {
                // The installer path names a file that doesn't exist, so the download gets a 404.
                // The only message starts with the open-failed text and a newline.
                Serve("2.0.0", "1.0.0", Path.Combine(Path.GetTempPath(), "missing-setup.exe"), () =>
                {
                    AddIn.Host.OnUi(() =>
                    {
                        form = new GeneralOptionForm();
                        form.Show();
                        AddIn.Call(form, "buttonAboutUpdate_Click", form, EventArgs.Empty);
                    });
                    boxes.WaitFor(1);
                    return 0;
                }, out _);
                Assert.StartsWith(Resources.Ribbon_Options_Update_Open_File_Failed + "\n", boxes.Seen.Single());
                Assert.Contains("404", boxes.Seen.Single());
            }
            // The options form stays open after the failure and is then disposed on the UI thread.
            Assert.False(form.IsDisposed);
            AddIn.Host.OnUi(form.Dispose);
        }
    }
}
