using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OutlookStandIn;

namespace BrileTor.Tests
{
    /// <summary>
    /// The add-in loaded once by the stand-in Outlook, in the tests' own AppDomain (whose
    /// configuration is the add-in's App.config).
    /// </summary>
    public static class AddIn
    {
        public static readonly string Dir = Path.GetDirectoryName(typeof(AddIn).Assembly.Location);
        public static readonly OutlookHost Host = OutlookHost.Start(Path.Combine(Dir, "BrileTor.dll"));

        public static string TempFile(string name, long size)
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            var path = Path.Combine(dir.FullName, name);
            using (var stream = File.Create(path))
                stream.SetLength(size);
            return path;
        }

        public static void Until(Func<bool> condition, int seconds = 20)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Thread.Sleep(50);
            }
        }

        public static T Get<T>(object target, string field) =>
            (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        public static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        public static string[] Attachments(Microsoft.Office.Interop.Outlook.MailItem mail) =>
            mail.Attachments.Cast<Microsoft.Office.Interop.Outlook.Attachment>().Select(a => a.DisplayName).ToArray();
    }

    /// <summary>
    /// Answers the message boxes that open while it lives, in order, and keeps their texts.
    /// </summary>
    public sealed class Boxes : IDisposable
    {
        public readonly List<string> Seen = new List<string>();
        private readonly Func<string, DialogResult> _answer;
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        private readonly System.Threading.Timer _timer;

        public Boxes(Func<string, DialogResult> answer = null)
        {
            _answer = answer ?? (text => DialogResult.OK);
            _timer = new System.Threading.Timer(_ => Answer(), null, 200, 200);
        }

        private void Answer()
        {
            lock (_answered)
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (box.GetType().Name != "MessageBoxForm" || !_answered.Add(box)) continue;
                    var text = AddIn.Get<string>(box, "msgbox_text");
                    Seen.Add(text);
                    var answer = _answer(text);
                    box.BeginInvoke((MethodInvoker)(() => box.DialogResult = answer));
                }
            }
        }

        public void WaitFor(int count) => AddIn.Until(() => { lock (_answered) return Seen.Count >= count; });

        public void Dispose() => _timer.Dispose();
    }
}
