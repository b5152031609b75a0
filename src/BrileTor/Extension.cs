/*
 * Extension methods for an Outlook and Word add-in: they swap mail attachments for placeholder
 * files and size them, format version numbers, colour Word fonts and borders, check stored task
 * files against disk, and strip button handlers. A placeholder is built by SAUtils.CreateMetaFile,
 * and its data's first line is a file path, so every size here for a placeholder is that file's
 * length on disk, not the attachment's own size.
 */
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Interop.Word;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Attachment = Microsoft.Office.Interop.Outlook.Attachment;
using Font = Microsoft.Office.Interop.Word.Font;
using Task = System.Threading.Tasks.Task;
using Exception = System.Exception;
using Version = System.Version;
using Button = System.Windows.Forms.Button;
using Control = System.Windows.Forms.Control;

namespace BrileTor
{
    public static class Extension
    {
        /// <summary>
        /// Cuts src to at most byteCount bytes in the system default encoding without splitting a
        /// multi-byte character. If the cut lands inside one, the decoded text re-encodes to a
        /// different length, and one more byte is taken to finish that character.
        /// </summary>
        public static string GetWordByByte(this string src, int byteCount)
        {
            byte[] buffer = Encoding.Default.GetBytes(src);

            // A count past the end is clamped, so a short string comes back whole.
            if (buffer.Length < byteCount) byteCount = buffer.Length;
            string ret = Encoding.Default.GetString(buffer, 0, byteCount);

            if (byteCount != Encoding.Default.GetBytes(ret).Length)
            {
                ret = Encoding.Default.GetString(buffer, 0, byteCount + 1);
            }

            return ret;
        }

        public static void ConvertToSAAttach(this MailItem mailItem)
        {
            // The collection is copied to an array first because the loop adds and deletes
            // attachments while walking it.
            foreach (Attachment origin in mailItem.Attachments.Cast<Attachment>().ToArray())
            {
                // Existing placeholders are skipped, so running this twice on one mail does not
                // wrap them again.
                if (origin.IsSAAttach()) continue;

                string fileName = SAUtils.CreateMetaFile(origin);
                // The placeholder goes in at position 1 and shows the bare file name of the
                // created file.
                mailItem.Attachments.Add(fileName, OlAttachmentType.olByValue, 1, Path.GetFileName(fileName));

                try
                {
                    // A failed delete is only logged, so the mail can then hold both the original
                    // and its placeholder.
                    origin.Delete();
                }
                catch (Exception e)
                {
                    SAUtils.DebugError(e,false);
                }

            }
        }

        public static bool IsSAAttach(this Attachment attach)
        {
            // A placeholder is recognised only by being attached by value with the exact,
            // case-sensitive extension ".talsania".
            return attach.Type == OlAttachmentType.olByValue && Path.GetExtension(attach.FileName) == Constants.SA_DUMMY_EXTENSION;
        }

        public static long GetSAAttachSize(this Attachment attach)
        {
            // Callers must check IsSAAttach first; anything else throws.
            if (!attach.IsSAAttach()) throw new Exception("This is not TalsaNia attachment");

            object rawData = attach.PropertyAccessor.GetProperty(Constants.PR_ATTACH_DATA_BIN);
            MemoryStream memoryStream = new MemoryStream((dynamic)rawData); // set type by 'dynamic' for stopping EE_ASSUMPTION_FAILURE
            
            // Disposing the reader also closes the memory stream.
            using (StreamReader reader = new StreamReader(memoryStream))
            {
                string path = reader.ReadLine();
                if (path == null) throw new Exception("SA dummy file is corrupted");

                // FileInfo.Length throws FileNotFoundException when the referenced file is gone,
                // so the sums below throw too.
                return new FileInfo(path).Length;
            }
        }

        public static bool IsSAMail(this MailItem mailItem)
        {
            return mailItem.Attachments.Cast<Attachment>().Any(IsSAAttach);
        }

        public static long TotalAttachSize(this MailItem mailItem)
        {
            // Placeholders count as the size of the file they point to, and normal attachments
            // count as their own Size.
            return mailItem.Attachments.Cast<Attachment>().Sum(attach => attach.IsSAAttach() ? attach.GetSAAttachSize() : attach.Size);
        }

        public static long TotalSAAttachSize(this MailItem mailItem)
        {
            return mailItem.Attachments.Cast<Attachment>().Sum(attach => attach.IsSAAttach() ? attach.GetSAAttachSize() : 0);
        }

        public static string ToVersionString(this Version ver)
        {
            return $"{ver.Major}.{ver.Minor}.{ver.Build}";
        }

        public static string ToVersionCode(this Version ver)
        {
            return $"{ver.Major}{ver.Minor}{ver.Build}{ver.Revision:###}";
        }

        public static void ColorRGB(this Font font, int red, int green, int blue)
        {
            // WdColor takes red in the low byte, then green, then blue; for example, (255, 128, 0)
            // becomes 255 + 32768 = 33023.
            font.Color = (WdColor)(red + green * 256 + blue * 256 * 256);
        }

        public static void ColorRGB(this Border border, int red, int green, int blue)
        {
            border.Color = (WdColor)(red + green * 256 + blue * 256 * 256);
        }

        public static bool IsAttachValid(this SADbTask task)
        {
            // A file passes only if it exists and its length equals the recorded Size. A task with
            // no files passes.
            return task.Files.All(file =>
            {
                FileInfo fileInfo = new FileInfo(file.Path);
                return fileInfo.Exists && file.Size == fileInfo.Length;
            });
        }

        public static long TotalAttachSize(this SADbTask task)
        {
            return task.Files.Sum(file => file.Size);
        }

        public static string TotalAttachSizeToString(this SADbTask task)
        {
            return SAFileInfo.SizeToString(task.TotalAttachSize());
        }

        public static SAFileInfo ToSAFileInfo(this SADbFile dbFile)
        {
            FileInfo fileInfo = new FileInfo(dbFile.Path);

            // Returns null rather than throwing when the stored path no longer exists.
            if (!fileInfo.Exists) return null;

            return new SAFileInfo(fileInfo.FullName, fileInfo.Length);
        }

        public static void RemoveAllButtonEvents(this Button b)
        {
            // These private static fields are the keys WinForms uses for each event in the
            // control's Events list (.NET Framework names first, then Mono's).
            FieldInfo clickField = typeof(Control).GetField("EventClick",
                BindingFlags.Static | BindingFlags.NonPublic) ?? typeof(Control).GetField("ClickEvent",
                BindingFlags.Static | BindingFlags.NonPublic);

            FieldInfo mouseEnterField = typeof(Control).GetField("EventMouseEnter",
                BindingFlags.Static | BindingFlags.NonPublic) ?? typeof(Control).GetField("MouseEnterEvent",
                BindingFlags.Static | BindingFlags.NonPublic);

            FieldInfo mouseLeaveField = typeof(Control).GetField("EventMouseLeave",
                BindingFlags.Static | BindingFlags.NonPublic) ?? typeof(Control).GetField("MouseLeaveEvent",
                BindingFlags.Static | BindingFlags.NonPublic);

            // The keys are static, so the button argument is ignored by GetValue.
            object clickKey = clickField.GetValue(b);
            object mouseEnterKey = mouseEnterField.GetValue(b);
            object mouseLeaveKey = mouseLeaveField.GetValue(b);

            PropertyInfo pi = b.GetType().GetProperty("Events",
                BindingFlags.NonPublic | BindingFlags.Instance);

            EventHandlerList list = (EventHandlerList)pi.GetValue(b, null);
            // The indexer returns the combined delegate for a key, so each call drops every
            // handler of that event at once. Only Click, MouseEnter and MouseLeave are cleared.
            list.RemoveHandler(clickKey, list[clickKey]);
            list.RemoveHandler(mouseEnterKey, list[mouseEnterKey]);
            list.RemoveHandler(mouseLeaveKey, list[mouseLeaveKey]);
        }
    }
}
