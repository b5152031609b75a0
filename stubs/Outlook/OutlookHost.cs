// The stand-in Outlook: the host. Loads the add-in as the Office runtime does, keeps its ribbons
// and runs the commands (compose, inline, attach, click, labels, send, show, close, quit) on the
// UI thread. Tests can use it directly: OutlookHost.Start(path) runs its own UI thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using OL = Microsoft.Office.Interop.Outlook;

namespace OutlookStandIn
{
    /// <summary>A command's expected failure (no mail, unknown control): printed without a stack.</summary>
    public class CommandError : Exception
    {
        public CommandError(string message) : base(message) { }
    }

    public class OutlookHost
    {
        public const string ExplorerRibbonId = "Microsoft.Outlook.Explorer", ComposeRibbonId = "Microsoft.Outlook.Mail.Compose";
        RibbonDoc composeRibbon;

        public OutlookApplication App { get; private set; }
        public ExplorerWindow Window { get; private set; }
        public IEntryPoint AddIn { get; private set; }
        public IRibbonExtensibility Ribbon { get; private set; }
        public RibbonDoc ExplorerRibbon { get; private set; }
        /// <summary>What the add-in's FinishInitialization (Startup) threw, if anything.</summary>
        public Exception StartupError { get; private set; }
        public bool HasQuit { get; private set; }

        /// <summary>The active compose window's mail, else the inline reply, else null.</summary>
        public OutlookMail CurrentMail => App.Inspectors.Active?.Mail ?? App.Explorer.ActiveInlineResponse as OutlookMail;

        public static void Print(string text)
        {
            lock (Console.Out)
            {
                Console.Out.WriteLine(text);
                Console.Out.Flush();
            }
        }

        /// <summary>For tests: a UI thread of its own loads the add-in and then runs the message loop.</summary>
        public static OutlookHost Start(string addinPath)
        {
            var host = new OutlookHost();
            Exception error = null;
            var loaded = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                try { host.Load(addinPath); }
                catch (Exception e) { error = e; }
                loaded.Set();
                if (error == null) Application.Run(host.Window);
            }) { IsBackground = true, Name = "Outlook UI" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            loaded.Wait();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return host;
        }

        /// <summary>Runs f on the UI thread (as COM calls into Outlook do), passing its exception back.</summary>
        public T OnUi<T>(Func<T> f)
        {
            if (!Window.InvokeRequired) return f();
            T result = default(T);
            ExceptionDispatchInfo error = null;
            Window.Invoke((MethodInvoker)(() =>
            {
                try { result = f(); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
            }));
            error?.Throw();
            return result;
        }

        public void OnUi(Action a) => OnUi<object>(() => { a(); return null; });

        /// <summary>On the thread that will run the message loop: the runtime's loading steps, then Startup.</summary>
        public void Load(string addinPath)
        {
            // As a Windows Forms host does, an exception thrown by the add-in's window code is
            // reported and the message loop goes on.
            Application.ThreadException += (sender, e) => Print($"the add-in threw on the UI thread: {e.Exception}");
            Window = new ExplorerWindow(this);
            IntPtr handle = Window.Handle; // Invoke needs the handle
            App = new OutlookApplication();
            Print($"Outlook stand-in {App.Version}, UI language {App.LanguageSettings.LanguageID[MsoAppLanguageID.msoLanguageIDUI]}, domain {AppDomain.CurrentDomain.FriendlyName}");
            string name = AssemblyName.GetAssemblyName(addinPath).FullName;
            Assembly asm = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.FullName == name) ?? Assembly.LoadFrom(addinPath);
            Print($"loaded {asm.Location}");
            Type[] types;
            try { types = asm.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            Type startup = types.FirstOrDefault(t => t.IsDefined(typeof(StartupObjectAttribute), false))
                ?? throw new CommandError("no class marked StartupObjectAttribute in " + addinPath);
            Print($"startup object {startup.FullName}");
            AddIn = (IEntryPoint)Activator.CreateInstance(startup, new AddInFactory(), new Services(App));
            Print("Initialize");
            AddIn.Initialize();
            Print("InitializeDataBindings");
            AddIn.InitializeDataBindings();
            Print("CreateRibbonExtensibilityObject");
            Ribbon = AddIn.CreateRibbonExtensibilityObject();
            ExplorerRibbon = LoadRibbon(ExplorerRibbonId);
            Window.SetRibbon(ExplorerRibbon);
            Print("FinishInitialization (the add-in's Startup)");
            try { AddIn.FinishInitialization(); }
            catch (Exception e)
            {
                StartupError = e;
                Print($"Startup threw: {e}");
            }
            Print("ready");
        }

        /// <summary>GetCustomUI, then the XML's onLoad with a new IRibbonUI and loadImage for every image.</summary>
        RibbonDoc LoadRibbon(string ribbonId)
        {
            string xml = Ribbon?.GetCustomUI(ribbonId);
            var doc = new RibbonDoc(this, ribbonId, string.IsNullOrEmpty(xml) ? null : XDocument.Parse(xml));
            Print($"GetCustomUI({ribbonId}): {doc.Controls.Length} controls");
            string onLoad = (string)doc.Root?.Attribute("onLoad"), loadImage = (string)doc.Root?.Attribute("loadImage");
            if (onLoad != null)
            {
                Print($"onLoad {onLoad}");
                doc.Call(onLoad, doc);
            }
            foreach (string image in doc.Controls.Select(c => (string)c.Attribute("image")).Where(i => i != null && loadImage != null).Distinct())
            {
                try
                {
                    object picture = doc.Call(loadImage, image);
                    Print($"loadImage {image}: {picture?.GetType().Name ?? "null"}");
                }
                catch (NotImplementedException e)
                {
                    Print($"loadImage {image}: NotImplementedException ({e.Message}); Mono has no AxHost.GetIPictureDispFromPicture, going on without the image");
                }
            }
            return doc;
        }

        /// <summary>Runs one command line on the UI thread; prints its results, then "ok" or "error: ...".</summary>
        public void Command(string line) => OnUi(() =>
        {
            string[] words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
            if (words.Length == 0) return;
            try
            {
                switch (words[0])
                {
                    case "compose": Compose(); break;
                    case "inline": Inline(); break;
                    case "attach": Attach(words.Skip(1).ToArray()); break;
                    case "click": Click(words.Length > 1 ? words[1] : throw new CommandError("click needs a control id")); break;
                    case "labels": Labels(); break;
                    case "send": Send(); break;
                    case "show": Show(); break;
                    case "close": Close(); break;
                    case "quit": Quit(); break;
                    default: throw new CommandError($"unknown command {words[0]} (compose, inline, attach PATH..., click ID, labels, send, show, close, quit)");
                }
                Print("ok");
            }
            catch (CommandError e) { Print("error: " + e.Message); }
            catch (Exception e)
            {
                Print(e.ToString());
                Print($"error: {e.GetType().Name}: {e.Message}");
            }
        });

        /// <summary>A new mail in a compose window: Inspectors.NewInspector, the compose ribbon (loaded once), the window.</summary>
        public OutlookInspector Compose() => OnUi(() =>
        {
            var inspector = new OutlookInspector(this, OutlookMail.New(this));
            App.Inspectors.Open.Add(inspector);
            App.Inspectors.RaiseNewInspector(inspector);
            if (composeRibbon == null)
                composeRibbon = LoadRibbon(ComposeRibbonId);
            inspector.Window = new ComposeWindow(this, inspector, composeRibbon);
            inspector.Window.Show();
            Print("compose window opened");
            return inspector;
        });

        /// <summary>An inline reply in the main window: Explorer.ActiveInlineResponse, then Explorer.InlineResponse.</summary>
        public OutlookMail Inline() => OnUi(() =>
        {
            if (App.Major < 15) throw new CommandError($"Outlook {App.Major} has no inline replies (they came with 15)");
            if (App.Explorer.ActiveInlineResponse != null) throw new CommandError("an inline reply is already open");
            var mail = OutlookMail.New(this);
            App.Explorer.ActiveInlineResponse = mail;
            Window.ShowInline(mail);
            App.Explorer.RaiseInlineResponse(mail);
            Print("inline reply started");
            return mail;
        });

        internal void EndInline()
        {
            App.Explorer.ActiveInlineResponse = null;
            Window.ShowInline(null);
        }

        /// <summary>Outlook's own attach: the current mail's Attachments.Add for each file.</summary>
        public void Attach(params string[] paths) => OnUi(() =>
        {
            OutlookMail mail = NeedMail();
            if (paths.Length == 0) throw new CommandError("attach needs file paths");
            foreach (string path in paths)
                mail.Attachments.Add(System.IO.Path.GetFullPath(path), OL.OlAttachmentType.olByValue, Type.Missing, System.IO.Path.GetFileName(path));
        });

        /// <summary>The compose ribbon while a compose window is open, else the main window's.</summary>
        public RibbonDoc CurrentRibbon => App.Inspectors.Active != null ? composeRibbon : ExplorerRibbon;

        /// <summary>Clicks a control of the current ribbon (compose window's, else the main window's).</summary>
        public void Click(string id) => OnUi(() =>
        {
            RibbonDoc doc = CurrentRibbon;
            ClickIn(doc, id, doc.Context);
        });

        internal void ClickIn(RibbonDoc doc, string id, object context)
        {
            XElement control = doc.Find(id) ?? throw new CommandError($"no control {id} in the {doc.Id} ribbon");
            if (control.Ancestors().Any(a => a.Name.LocalName == "contextualTabs") && App.Explorer.ActiveInlineResponse == null)
                throw new CommandError($"{id} is on the inline reply's tab, and no inline reply is open");
            string action = (string)control.Attribute("onAction") ?? throw new CommandError($"{id} has no onAction");
            var ribbonControl = new RibbonControl { Id = id, Context = context };
            Print($"onAction {action} ({id})");
            if (control.Name.LocalName == "command")
            {
                var args = new object[] { ribbonControl, false };
                doc.Call(action, args);
                Print((bool)args[1] ? "cancelDefault = true: Outlook's own command does not run" : $"cancelDefault = false: Outlook's own {id} would run now");
            }
            else
                doc.Call(action, ribbonControl);
        }

        /// <summary>getLabel, getScreentip and getSupertip of every control in the current ribbon.</summary>
        public void Labels() => OnUi(() =>
        {
            RibbonDoc doc = CurrentRibbon;
            Print($"{doc.Id}:");
            foreach (XElement c in doc.Controls.Where(c => c.Attribute("id") != null))
                Print($"  {(string)c.Attribute("id")}: label=\"{doc.Get(c, "label", doc.Context)}\" screentip=\"{doc.Get(c, "screentip", doc.Context)}\" supertip=\"{doc.Get(c, "supertip", doc.Context)}\"");
        });

        public void Send() => OnUi(() => NeedMail().Send());

        public void Show() => OnUi(() =>
        {
            OutlookMail mail = NeedMail();
            Print($"{(mail.Inspector != null ? "compose window" : "inline reply")} mail{(mail.Sent ? " (sent)" : "")}\n{Describe(mail)}");
        });

        public void Close() => OnUi(() => (App.Inspectors.Active ?? throw new CommandError("no compose window is open")).Close(OL.OlInspectorClose.olDiscard));

        /// <summary>Closes the compose windows, raises Quit, shuts the add-in down and ends the message loop.</summary>
        public void Quit() => OnUi(() =>
        {
            if (HasQuit) return;
            HasQuit = true;
            foreach (OutlookInspector inspector in App.Inspectors.Open.ToArray())
                inspector.Close(OL.OlInspectorClose.olDiscard);
            Print("Quit event");
            App.RaiseQuit();
            Print("OnShutdown");
            AddIn?.OnShutdown();
            Application.ExitThread();
        });

        OutlookMail NeedMail() => CurrentMail ?? throw new CommandError("no mail: open one with compose or inline");

        /// <summary>The body as text and the attachments, as printed by show and send.</summary>
        public string Describe(OutlookMail mail)
        {
            var text = new StringBuilder("body:\n");
            foreach (string line in BodyText(mail.HTMLBody).Split('\n'))
                text.Append("  ").Append(line).Append('\n');
            OutlookAttachment[] list = mail.List;
            text.Append($"attachments: {list.Length}");
            foreach (OutlookAttachment a in list)
                text.Append($"\n  {a.DisplayName} ({a.Size} bytes){(a.LinkTarget != null ? " -> " + a.LinkTarget : "")}");
            return text.ToString();
        }

        /// <summary>HTML as plain text: links as "text: href", list items with "- ", blocks as lines.</summary>
        public static string BodyText(string html)
        {
            const RegexOptions o = RegexOptions.IgnoreCase | RegexOptions.Singleline;
            string s = Regex.Replace(html ?? "", "<a\\s[^>]*href=\"([^\"]*)\"[^>]*>(.*?)</a>", "$2: $1", o);
            s = Regex.Replace(s, "<li[^>]*>", "- ", o);
            s = Regex.Replace(s, "<(br|/p|/li|/div|/ul|/h\\d|/tr)[^>]*>", "\n", o);
            s = WebUtility.HtmlDecode(Regex.Replace(s, "<[^>]*>", ""));
            return string.Join("\n", s.Split('\n').Select(l => l.Trim()).Where(l => l != ""));
        }

        /// <summary>A mail changed: its window (or the inline view) shows it again.</summary>
        internal void Changed(OutlookMail mail)
        {
            if (Window.InvokeRequired) { Window.BeginInvoke((MethodInvoker)(() => Changed(mail))); return; }
            mail.Inspector?.Window?.View.Display(mail);
            if (App.Explorer.ActiveInlineResponse == mail) Window.ShowInline(mail);
        }
    }

    /// <summary>One ribbon's XML (a customUI document) and the IRibbonUI Office gives its onLoad.</summary>
    public class RibbonDoc : IRibbonUI
    {
        readonly OutlookHost host;
        public readonly string Id;
        public readonly XElement Root;
        /// <summary>Elements with an id, or a command's idMso.</summary>
        public readonly XElement[] Controls;
        internal event Action<string, string> LabelChanged;

        internal RibbonDoc(OutlookHost host, string id, XDocument xml)
        {
            this.host = host;
            Id = id;
            Root = xml?.Root;
            Controls = Root?.Descendants().Where(e => e.Attribute("id") != null || e.Name.LocalName == "command").ToArray() ?? new XElement[0];
        }

        public XElement Find(string id) => Controls.FirstOrDefault(c => (string)c.Attribute("id") == id || (string)c.Attribute("idMso") == id);

        /// <summary>Calls a callback of the add-in's ribbon object by name, as Office does.</summary>
        public object Call(string name, params object[] args)
        {
            MethodInfo method = host.Ribbon.GetType().GetMethod(name) ?? throw new CommandError($"the ribbon object has no public method {name}");
            try { return method.Invoke(host.Ribbon, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        /// <summary>label, screentip or supertip: the get... callback's result, else the static attribute.</summary>
        public string Get(XElement control, string what, object context)
        {
            string callback = (string)control.Attribute("get" + char.ToUpper(what[0]) + what.Substring(1));
            if (callback == null) return (string)control.Attribute(what);
            return (string)Call(callback, new RibbonControl { Id = (string)control.Attribute("id"), Context = context });
        }

        readonly HashSet<string> pending = new HashSet<string>();
        readonly Dictionary<string, string> shown = new Dictionary<string, string>();

        /// <summary>Office re-asks the control's getLabel later, once, on its UI thread; a new label is printed.</summary>
        public void InvalidateControl(string ControlID)
        {
            // Office invalidates the add-in's control wherever it is shown, so a control the
            // main window's ribbon has is re-asked there even through a compose ribbon's IRibbonUI.
            if (Find(ControlID) == null && host.ExplorerRibbon?.Find(ControlID) != null && host.ExplorerRibbon != this)
            {
                host.ExplorerRibbon.InvalidateControl(ControlID);
                return;
            }
            lock (pending)
                if (!pending.Add(ControlID)) return;
            try { host.Window.BeginInvoke((MethodInvoker)(() => Reask(ControlID))); }
            catch (InvalidOperationException) { } // the main window is gone (quit)
        }

        void Reask(string id)
        {
            lock (pending) pending.Remove(id);
            XElement control = Controls.FirstOrDefault(c => (string)c.Attribute("id") == id);
            string label;
            try { label = control == null ? $"(InvalidateControl on the {Id} ribbon, which has no such control: nothing re-asked)" : Get(control, "label", Context); }
            catch (Exception e) { label = "(getLabel threw " + e + ")"; }
            if (shown.TryGetValue(id, out string last) && last == label) return; // printed when it changes
            shown[id] = label;
            OutlookHost.Print($"label {id}: {label}");
            if (control != null) LabelChanged?.Invoke(id, label);
        }

        /// <summary>The ribbon's context: the active compose window's Inspector, or the Explorer.</summary>
        internal object Context => Id == OutlookHost.ComposeRibbonId ? (object)host.App.Inspectors.Active : host.App.Explorer;
    }

    public class RibbonControl : IRibbonControl
    {
        public string Id { get; set; }
        public object Context { get; set; }
    }

    class TaskPanes : CustomTaskPaneCollection
    {
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }

    class AddInFactory : Microsoft.Office.Tools.Outlook.Factory
    {
        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object hostItem, string primaryCookie, string identifier, object containerComponent) => new TaskPanes();
    }

    class Services : IServiceProvider
    {
        readonly OutlookApplication app;
        public Services(OutlookApplication app) => this.app = app;
        public object GetService(Type serviceType) => serviceType == typeof(OL.Application) ? app : null;
    }
}
