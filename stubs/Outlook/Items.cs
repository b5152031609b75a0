// The stand-in Outlook: its object model (Application, Explorer, Inspector, MailItem, Attachments,
// Attachment), written from how the add-in calls it. Changes run on the UI thread, as Outlook's
// single-threaded objects do; reads may come from any thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;
using Microsoft.Win32;
using OL = Microsoft.Office.Interop.Outlook;

namespace OutlookStandIn
{
    /// <summary>An empty COM class: objects derived from it are COM objects to Marshal.ReleaseComObject.
    /// On Mono `new` gives a proxy in front of the real object: other objects must not touch its
    /// fields (properties only) nor call it with a plain `call` (Roslyn emits one for `x?.M()`), and
    /// inside its methods `this` is the real object, so they hand out Self, the proxy others hold.</summary>
    [ComImport, Guid("5B0D8D2E-7C41-4F7A-9E3B-2A6C1F0B9D17")]
    public class ComObject
    {
    }

    static class ComRegistration
    {
        // Called from each derived class's static constructor (Mono looks it up by that exact class).
        public static void Register() => ExtensibleClassFactory.RegisterObjectCreationCallback(outer => Marshal.GetIUnknownForObject(new object()));
    }

    public class OutlookApplication : OL.Application
    {
        public OutlookApplication()
        {
            Explorer = new OutlookExplorer();
            Version = Environment.GetEnvironmentVariable("OUTLOOK_VERSION") ?? "16.0.0.0";
            LanguageSettings = new Languages { UI = int.Parse(Environment.GetEnvironmentVariable("OUTLOOK_UI_LCID") ?? "1033") };
            Registry.CurrentUser.CreateSubKey(PreferencesKey)?.Close(); // an installed Outlook has its Preferences key
        }

        public string Version { get; set; }
        public int Major => int.Parse(Version.Split('.')[0]);
        public LanguageSettings LanguageSettings { get; }
        public OutlookInspectors Inspectors { get; } = new OutlookInspectors();
        OL.Inspectors OL._Application.Inspectors => Inspectors;
        public OutlookExplorer Explorer { get; }
        /// <summary>
        /// This stub always returns its one explorer, while Outlook returns null when no explorer
        /// window is open.
        /// </summary>
        public OL.Explorer ActiveExplorer() => Explorer;
        public OL.Inspector ActiveInspector() => Inspectors.Active;

        public event OL.ApplicationEvents_11_ItemSendEventHandler ItemSend;
        public event OL.ApplicationEvents_11_QuitEventHandler Quit;

        internal bool RaiseItemSend(object item)
        {
            bool cancel = false;
            ItemSend?.Invoke(item, ref cancel);
            return cancel;
        }

        internal void RaiseQuit() => Quit?.Invoke();

        string PreferencesKey => $@"Software\Microsoft\Office\{Major}.0\Outlook\Preferences";

        /// <summary>MaximumAttachmentSize in KB: 0 means no limit, no value the default 20480.</summary>
        internal long AttachmentLimitKB
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PreferencesKey))
                    return Convert.ToInt64(key?.GetValue("MaximumAttachmentSize") ?? 20480);
            }
        }
    }

    public class Languages : LanguageSettings, LanguageIDs
    {
        internal int UI;
        public LanguageIDs LanguageID => this;
        /// <summary>
        /// In this stub every language ID gives the same UI value, unlike Office, where the
        /// install, UI and help languages can differ.
        /// </summary>
        public int this[MsoAppLanguageID id] => UI;
    }

    public class OutlookInspectors : OL.Inspectors
    {
        internal readonly List<OutlookInspector> Open = new List<OutlookInspector>();
        /// <summary>
        /// Gives the inspector opened last, whether or not it has focus; Outlook's ActiveInspector
        /// gives the topmost inspector window.
        /// </summary>
        internal OutlookInspector Active => Open.LastOrDefault();
        public event OL.InspectorsEvents_NewInspectorEventHandler NewInspector;
        internal void RaiseNewInspector(OutlookInspector inspector) => NewInspector?.Invoke(inspector);
    }

    public class OutlookExplorer : OL.Explorer
    {
        public object ActiveInlineResponse { get; internal set; }
        public event OL.ExplorerEvents_10_InlineResponseEventHandler InlineResponse;
        internal void RaiseInlineResponse(object item) => InlineResponse?.Invoke(item);
    }

    /// <summary>A compose window's inspector.</summary>
    public class OutlookInspector : OL.Inspector
    {
        readonly OutlookHost host;
        OL.InspectorEvents_10_CloseEventHandler close;
        internal ComposeWindow Window;

        internal OutlookInspector(OutlookHost host, OutlookMail mail)
        {
            this.host = host;
            Mail = mail;
            mail.Inspector = this;
        }

        public OutlookMail Mail { get; }
        public object CurrentItem => Mail;

        event OL.InspectorEvents_10_CloseEventHandler OL.InspectorEvents_10_Event.Close { add => close += value; remove => close -= value; }

        /// <summary>
        /// This stub ignores SaveMode and just closes the window; Outlook saves, discards or
        /// prompts as SaveMode says.
        /// </summary>
        public void Close(OL.OlInspectorClose SaveMode) => host.OnUi(() => Window.Close());

        /// <summary>The window is closing (by Close, by Send or by its close box).</summary>
        internal void Closing()
        {
            if (!host.App.Inspectors.Open.Remove(this)) return;
            Mail.Inspector = null;
            close?.Invoke();
            OutlookHost.Print("compose window closed");
        }
    }

    public class OutlookMail : ComObject, OL.MailItem
    {
        static OutlookMail() => ComRegistration.Register();

        OutlookAttachments attachments;
        OL.ItemEvents_10_SendEventHandler send;
        string body = "<html><body><p>Hello,</p><p>please find the files attached.</p></body></html>";

        OutlookMail(OutlookHost host) => Host = host;

        internal static OutlookMail New(OutlookHost host)
        {
            var mail = new OutlookMail(host);
            mail.Bind(mail);
            return mail;
        }

        void Bind(OutlookMail self)
        {
            Self = self;
            attachments = new OutlookAttachments(self);
        }

        internal OutlookMail Self { get; private set; }
        internal OutlookHost Host { get; }
        internal OutlookInspector Inspector { get; set; }

        public bool Sent { get; private set; }
        public OL.Attachments Attachments => attachments;
        internal OutlookAttachment[] List => attachments.ToArray();

        public string HTMLBody
        {
            get => body;
            set { body = value; Host.Changed(Self); }
        }

        public event OL.ItemEvents_10_BeforeAttachmentAddEventHandler BeforeAttachmentAdd;
        event OL.ItemEvents_10_SendEventHandler OL.ItemEvents_10_Event.Send { add => send += value; remove => send -= value; }

        internal bool RaiseBeforeAttachmentAdd(OL.Attachment attachment)
        {
            bool cancel = false;
            BeforeAttachmentAdd?.Invoke(attachment, ref cancel);
            return cancel;
        }

        internal void CheckNotSent()
        {
            if (Sent) throw new COMException("The item has been moved or deleted.");
        }

        /// <summary>The item's Send event, then Application.ItemSend; either may cancel.</summary>
        public void Send() => Host.OnUi(() =>
        {
            CheckNotSent();
            bool cancel = false;
            send?.Invoke(ref cancel);
            if (!cancel)
                cancel = Host.App.RaiseItemSend(Self);
            if (cancel)
            {
                OutlookHost.Print("send cancelled");
                return;
            }
            Sent = true;
            OutlookHost.Print("SENT\n" + Host.Describe(Self));
            Inspector?.Close(OL.OlInspectorClose.olDiscard);
            if (Host.App.Explorer.ActiveInlineResponse == Self)
                Host.EndInline();
        });
    }

    public class OutlookAttachments : ComObject, OL.Attachments
    {
        static OutlookAttachments() => ComRegistration.Register();

        readonly OutlookMail mail;
        readonly List<OutlookAttachment> items = new List<OutlookAttachment>();

        internal OutlookAttachments(OutlookMail mail) => this.mail = mail;

        internal OutlookAttachment[] ToArray()
        {
            lock (items) return items.ToArray();
        }

        public IEnumerator GetEnumerator() => ToArray().GetEnumerator();

        internal bool Remove(OutlookAttachment attachment)
        {
            lock (items) return items.Remove(attachment);
        }

        /// <summary>As Outlook: the size limit, then BeforeAttachmentAdd before the attachment joins the collection.</summary>
        public OL.Attachment Add(object Source, object Type, object Position, object DisplayName) => mail.Host.OnUi(() =>
        {
            mail.CheckNotSent();
            // This stub accepts only a file path as Source, while Outlook also accepts an Outlook
            // item.
            var file = new FileInfo(Source as string ?? throw new COMException("Only file attachments are supported here."));
            if (!file.Exists)
                throw new COMException($"Cannot find this file. Verify the path and file name are correct: {file.FullName}");
            long limit = mail.Host.App.AttachmentLimitKB;
            if (limit > 0 && ToArray().Sum(a => a.Length) + file.Length > limit * 1024)
                throw new COMException($"The attachment size exceeds the allowable limit ({limit} KB): {file.Name}");
            var attachment = OutlookAttachment.New(mail, file, DisplayName as string ?? file.Name);
            if (mail.RaiseBeforeAttachmentAdd(attachment))
            {
                OutlookHost.Print($"not attached (cancelled in BeforeAttachmentAdd): {file.Name}");
                return null;
            }
            lock (items) items.Add(attachment);
            OutlookHost.Print($"attached: {attachment.DisplayName} ({file.Length} bytes)");
            mail.Host.Changed(mail);
            return (OL.Attachment)attachment;
        });
    }

    public class OutlookAttachment : ComObject, OL.Attachment, OL.PropertyAccessor
    {
        static OutlookAttachment() => ComRegistration.Register();

        const string AttachDataBin = "http://schemas.microsoft.com/mapi/proptag/0x37010102";
        const long KeptBytes = 4 << 20;
        readonly OutlookMail mail;
        readonly string source;
        readonly byte[] data; // the file's bytes at attach time, small files only
        internal long Length { get; }

        internal static OutlookAttachment New(OutlookMail mail, FileInfo file, string displayName)
        {
            var attachment = new OutlookAttachment(mail, file, displayName);
            attachment.Bind(attachment);
            return attachment;
        }

        void Bind(OutlookAttachment self) => Self = self;
        OutlookAttachment Self { get; set; }

        OutlookAttachment(OutlookMail mail, FileInfo file, string displayName)
        {
            this.mail = mail;
            source = file.FullName;
            Length = file.Length;
            data = Length <= KeptBytes ? File.ReadAllBytes(source) : null;
            FileName = file.Name;
            DisplayName = displayName;
        }

        public object Parent => mail;
        public string DisplayName { get; set; }
        public string FileName { get; }
        public OL.OlAttachmentType Type => OL.OlAttachmentType.olByValue;
        public int Size => (int)Math.Min(Length, int.MaxValue);
        public OL.PropertyAccessor PropertyAccessor => Self;

        /// <summary>The first line of a link file's data: the path of the file it stands for.</summary>
        internal string LinkTarget => data != null && FileName.EndsWith(".talsania") ? new StreamReader(new MemoryStream(data)).ReadLine() : null;

        /// <summary>An attachment not yet in the collection (as in BeforeAttachmentAdd) cannot be deleted.</summary>
        public void Delete() => mail.Host.OnUi(() =>
        {
            if (!(mail.Attachments is OutlookAttachments all && all.Remove(Self)))
                throw new COMException("The attachment has not been added to the item.");
            OutlookHost.Print($"removed: {DisplayName}");
            mail.Host.Changed(mail);
        });

        /// <summary>
        /// A file larger than KeptBytes is copied from its path when this is called, so later edits
        /// to that file appear in the copy; Outlook saves the copy held in the item.
        /// </summary>
        public void SaveAsFile(string Path)
        {
            if (data != null)
                File.WriteAllBytes(Path, data);
            else if (System.IO.Path.GetFullPath(Path) != source)
                File.Copy(source, Path, true);
        }

        public object GetProperty(string SchemaName)
        {
            // This stub knows only PR_ATTACH_DATA_BIN and throws for any other name, while
            // Outlook's PropertyAccessor reads other MAPI properties by schema name too.
            if (SchemaName != AttachDataBin)
                throw new COMException($"The property \"{SchemaName}\" is unknown or cannot be found.");
            return data ?? throw new COMException($"The stand-in keeps the data of attachments up to {KeptBytes} bytes only: {FileName}");
        }
    }
}
