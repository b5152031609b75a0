// The stand-in Outlook: its windows. The main window (the Explorer) with its ribbon buttons and the
// inline reply, and the compose windows (Inspectors) with theirs; each shows attachments and body.
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace OutlookStandIn
{
    /// <summary>A mail's attachments (list) and body (plain text).</summary>
    public class MailView : Panel
    {
        readonly ListBox files = new ListBox { Dock = DockStyle.Top, Height = 120, IntegralHeight = false };
        readonly TextBox body = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public MailView()
        {
            Dock = DockStyle.Fill;
            Controls.Add(body);
            Controls.Add(files);
        }

        public void Display(OutlookMail mail)
        {
            files.Items.Clear();
            foreach (OutlookAttachment a in mail == null ? new OutlookAttachment[0] : mail.List)
                files.Items.Add($"{a.DisplayName}    {a.Size:N0} bytes");
            body.Text = mail == null ? "" : OutlookHost.BodyText(mail.HTMLBody).Replace("\n", Environment.NewLine);
            body.Select(0, 0);
        }
    }

    /// <summary>A ribbon's buttons (and repurposed commands); clicking one calls its onAction.</summary>
    public class RibbonBar : FlowLayoutPanel
    {
        public RibbonBar(OutlookHost host, RibbonDoc doc, Func<object> context)
        {
            Dock = DockStyle.Top;
            Height = 44;
            // Only button and command elements become buttons here, laid out flat; Office arranges
            // tabs, groups and other control kinds, and a command element repurposes an existing
            // built-in control instead of adding a button.
            foreach (XElement c in doc.Controls.Where(c => c.Name.LocalName == "button" || c.Name.LocalName == "command"))
            {
                string id = (string)c.Attribute("id") ?? (string)c.Attribute("idMso");
                var button = new Button { Name = id, AutoSize = true, Height = 36, Tag = c.Ancestors().Any(a => a.Name.LocalName == "contextualTabs") };
                // Only the label is asked for here; getEnabled, getVisible and images are not
                // used, while Office calls those callbacks too.
                try { button.Text = c.Name.LocalName == "command" ? id + " (Outlook's)" : doc.Get(c, "label", context()) ?? id; }
                catch (Exception) { button.Text = id; }
                button.Click += (s, e) =>
                {
                    OutlookHost.Print($"button {id} clicked in the window");
                    try { host.ClickIn(doc, id, context()); }
                    catch (Exception ex) { OutlookHost.Print($"{id}: {ex.GetType().Name}: {ex.Message}"); }
                };
                Controls.Add(button);
            }
            Action<string, string> relabel = (id, label) => { if (Controls[id] is Button b) b.Text = label ?? id; };
            doc.LabelChanged += relabel;
            Disposed += (s, e) => doc.LabelChanged -= relabel;
        }

        /// <summary>The inline reply's contextual tab shows only while one is open.</summary>
        public void ShowContextual(bool on)
        {
            // Contextual-tab buttons stay visible and are only disabled here, whereas Office hides
            // a contextual tab until its context applies.
            foreach (Button b in Controls.OfType<Button>().Where(b => (bool)b.Tag))
                b.Enabled = on;
        }
    }

    /// <summary>The main window; closing it quits.</summary>
    public class ExplorerWindow : Form
    {
        readonly OutlookHost host;
        readonly MailView inline = new MailView { Visible = false };
        readonly Label folder = new Label { Dock = DockStyle.Top, Height = 28, Text = "Inbox (stand-in Outlook): no inline reply" };
        RibbonBar bar;

        public ExplorerWindow(OutlookHost host)
        {
            this.host = host;
            Text = "Inbox - Outlook (stand-in)";
            Width = 820;
            Height = 560;
            Controls.Add(inline);
            Controls.Add(folder);
            FormClosing += (s, e) => { if (!host.HasQuit) host.Quit(); };
        }

        public void SetRibbon(RibbonDoc doc)
        {
            bar = new RibbonBar(host, doc, () => host.App.Explorer);
            bar.ShowContextual(false);
            Controls.Add(bar);
        }

        public void ShowInline(OutlookMail mail)
        {
            inline.Visible = mail != null;
            inline.Display(mail);
            folder.Text = mail == null ? "Inbox (stand-in Outlook): no inline reply" : "Inline reply:";
            bar?.ShowContextual(mail != null);
        }
    }

    /// <summary>A compose window; closing it (Close, Send or its close box) raises the Inspector's Close.</summary>
    public class ComposeWindow : Form
    {
        public readonly MailView View = new MailView();

        public ComposeWindow(OutlookHost host, OutlookInspector inspector, RibbonDoc doc)
        {
            Text = "Untitled - Message (stand-in)";
            StartPosition = FormStartPosition.Manual;
            Location = new System.Drawing.Point(140, 110);
            Width = 700;
            Height = 480;
            Controls.Add(View);
            Controls.Add(new RibbonBar(host, doc, () => inspector));
            View.Display(inspector.Mail);
            FormClosing += (s, e) => inspector.Closing();
        }
    }
}
