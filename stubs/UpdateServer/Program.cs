// Stands in for the add-in's update server (https://update.example/outlook/version.php,
// asked by Updater.CheckUpdate) and for the server the installer is downloaded from
// (GeneralOptionForm.buttonAboutUpdate_Click, ThisAddIn.downloadVSTOInstaller).
//
// Usage: mono UpdateServer.exe PORT VERSION MINVERSION INSTALLER_FILE
//
// Listens on 127.0.0.1:PORT. Run the add-in with http_proxy=http://127.0.0.1:PORT so that
// its request for the fixed URL comes here: a CONNECT to update.example:443, answered with TLS
// under a self-signed certificate for update.example, made with openssl on the first start and kept
// beside this program (update.example.pem); Mono trusts it after `cert-sync --user update.example.pem`.
// Any request whose path ends in version.php gets
//   <gup><version>V</version><minversion>M</minversion><location>http://127.0.0.1:PORT/NAME</location></gup>
// and a request for /NAME (direct or through the proxy) gets the installer file's bytes (404 while
// the file is missing).
// Every request line is printed to stdout. Runs until killed.
using System;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace UpdateServer
{
    internal static class Program
    {
        private static string _version;
        private static string _minVersion;
        private static string _installerFile;
        private static string _installerPath;   // URL path of the installer, e.g. "/setup.exe"
        private static string _location;
        private static X509Certificate2 _certificate;

        private static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: UpdateServer.exe PORT VERSION MINVERSION INSTALLER_FILE");
                return 2;
            }

            var port = int.Parse(args[0]);
            _version = args[1];
            _minVersion = args[2];
            _installerFile = Path.GetFullPath(args[3]);
            _installerPath = "/" + Uri.EscapeDataString(Path.GetFileName(_installerFile));
            _location = "http://127.0.0.1:" + port + _installerPath;

            _certificate = Certificate(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update.example"));

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("UpdateServer listening on 127.0.0.1:{0}, version {1}, minversion {2}, installer {3} at {4}",
                port, _version, _minVersion, _installerFile, _location);

            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    Stream stream = client.GetStream();
                    var requestLine = ReadRequest(stream);
                    if (string.IsNullOrEmpty(requestLine)) return;

                    // A tunnel through the proxy: TLS, then the request inside it.
                    if (requestLine.StartsWith("CONNECT "))
                    {
                        var established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                        stream.Write(established, 0, established.Length);
                        var tls = new SslStream(stream);
                        tls.AuthenticateAsServer(_certificate);
                        stream = tls;
                        requestLine = ReadRequest(stream);
                        if (string.IsNullOrEmpty(requestLine)) return;
                    }

                    var parts = requestLine.Split(' ');
                    var method = parts[0];
                    var target = parts.Length > 1 ? parts[1] : "/";

                    // A proxy receives the absolute URL ("http://update.example/outlook/version.php"),
                    // a server the path only; keep only the path.
                    string path;
                    if (Uri.TryCreate(target, UriKind.Absolute, out var uri) && uri.Scheme.StartsWith("http"))
                        path = uri.AbsolutePath;
                    else
                        path = target.Split('?')[0];

                    if (path.EndsWith("version.php", StringComparison.OrdinalIgnoreCase))
                    {
                        var xml = "<gup><version>" + _version + "</version><minversion>" + _minVersion +
                                  "</minversion><location>" + _location + "</location></gup>";
                        Respond(stream, method, "200 OK", "text/xml", Encoding.UTF8.GetBytes(xml));
                    }
                    else if (path == _installerPath && File.Exists(_installerFile))
                    {
                        Respond(stream, method, "200 OK", "application/octet-stream", File.ReadAllBytes(_installerFile));
                    }
                    else
                    {
                        Respond(stream, method, "404 Not Found", "text/plain", Encoding.UTF8.GetBytes("not found\n"));
                    }
                    stream.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }

        // Reads the request line, prints it and skips the headers, up to the empty line.
        private static string ReadRequest(Stream stream)
        {
            var requestLine = ReadLine(stream);
            if (string.IsNullOrEmpty(requestLine)) return requestLine;
            Console.WriteLine(requestLine);
            while (!string.IsNullOrEmpty(ReadLine(stream)))
            {
            }
            return requestLine;
        }

        // BASE.pem and BASE.pfx; made with openssl when missing (PKCS#12 with the algorithms Mono reads).
        private static X509Certificate2 Certificate(string path)
        {
            if (!File.Exists(path + ".pfx"))
            {
                OpenSsl($"req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=update.example -addext subjectAltName=DNS:update.example -keyout \"{path}.key\" -out \"{path}.pem\"");
                OpenSsl($"pkcs12 -export -passout pass: -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -inkey \"{path}.key\" -in \"{path}.pem\" -out \"{path}.pfx\"");
            }
            return new X509Certificate2(path + ".pfx", "");
        }

        private static void OpenSsl(string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo("openssl", arguments) { UseShellExecute = false, RedirectStandardError = true }))
            {
                process.StandardError.ReadToEnd();
                process.WaitForExit();
            }
        }

        private static void Respond(Stream stream, string method, string status, string contentType, byte[] body)
        {
            var head = "HTTP/1.1 " + status + "\r\n" +
                       "Content-Type: " + contentType + "\r\n" +
                       "Content-Length: " + body.Length + "\r\n" +
                       "Connection: close\r\n\r\n";
            var headBytes = Encoding.ASCII.GetBytes(head);
            stream.Write(headBytes, 0, headBytes.Length);
            if (method != "HEAD")
                stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        // Reads one CRLF-terminated line (ASCII) byte by byte; null at end of stream.
        private static string ReadLine(Stream stream)
        {
            var sb = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) != -1)
            {
                if (b == '\n') return sb.ToString().TrimEnd('\r');
                sb.Append((char)b);
            }
            return sb.Length > 0 ? sb.ToString() : null;
        }
    }
}
