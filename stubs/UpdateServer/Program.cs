// Stands in for the add-in's update server (http://update.example/outlook/version.php,
// asked by Updater.CheckUpdate) and for the server the installer is downloaded from
// (GeneralOptionForm.buttonAboutUpdate_Click, ThisAddIn.downloadVSTOInstaller).
//
// Usage: mono UpdateServer.exe PORT VERSION MINVERSION INSTALLER_FILE
//
// Listens on 127.0.0.1:PORT. Run the add-in with http_proxy=http://127.0.0.1:PORT so that
// its request for the fixed URL comes here (in absolute form, as a proxy receives it).
// Any request whose path ends in version.php gets
//   <gup><version>V</version><minversion>M</minversion><location>http://127.0.0.1:PORT/NAME</location></gup>
// and a request for /NAME (direct or through the proxy) gets the installer file's bytes.
// Every request line is printed to stdout. Runs until killed.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
                using (var stream = client.GetStream())
                {
                    var requestLine = ReadLine(stream);
                    if (string.IsNullOrEmpty(requestLine)) return;
                    Console.WriteLine(requestLine);

                    // Skip the headers, up to the empty line.
                    string header;
                    while (!string.IsNullOrEmpty(header = ReadLine(stream)))
                    {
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
                    else if (path == _installerPath)
                    {
                        Respond(stream, method, "200 OK", "application/octet-stream", File.ReadAllBytes(_installerFile));
                    }
                    else
                    {
                        Respond(stream, method, "404 Not Found", "text/plain", Encoding.UTF8.GetBytes("not found\n"));
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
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
