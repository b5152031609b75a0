// The stand-in Outlook: its entry point. Outside: makes the add-in's AppDomain (its folder, its
// BrileTor.dll.config) and runs itself in it. Inside: loads the add-in, reads commands from standard
// input on a background thread and runs the message loop on this (STA) thread.
using System;
using System.IO;
using System.Threading;

namespace OutlookStandIn
{
    public static class Program
    {
        const string InDomain = "--in-addin-domain";

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == InDomain)
                return RunHost(args[1]);
            string addin = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrileTor.dll"));
            var setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(addin), ConfigurationFile = addin + ".config" };
            AppDomain domain = AppDomain.CreateDomain("BrileTor add-in", null, setup);
            return domain.ExecuteAssembly(typeof(Program).Assembly.Location, new[] { InDomain, addin });
        }

        static int RunHost(string addin)
        {
            var host = new OutlookHost();
            try { host.Load(addin); }
            catch (Exception e)
            {
                OutlookHost.Print($"error: the add-in could not be loaded: {e}");
                return 1;
            }
            new Thread(() =>
            {
                string line;
                while (!host.HasQuit && (line = Console.In.ReadLine()) != null)
                    host.Command(line);
                if (!host.HasQuit) host.Command("quit"); // end of input
            }) { IsBackground = true, Name = "stdin" }.Start();
            System.Windows.Forms.Application.Run(host.Window);
            Environment.Exit(0); // the add-in's own threads must not keep the process
            return 0;
        }
    }
}
