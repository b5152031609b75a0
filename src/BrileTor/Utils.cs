/*
 * Static helpers for the add-in: environment queries (OS name, Office version, bitness and UI
 * language), per-user Outlook registry settings, logging, and substitution of attachments. A large
 * file is replaced by a small meta file carrying Constants.SA_DUMMY_EXTENSION whose first line is
 * the real path. CreateMetaFile writes these meta files, and GenerateUploadQueue reads them back
 * from a mail's attachments, deletes them and builds the SAFileInfo list. AppendFileListToMailTask
 * then writes the transfer result into the mail body. The registry helpers log any exception and
 * return false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Microsoft.Win32;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Core;
using System.Reflection;
using Exception = System.Exception;

namespace BrileTor
{
    public static class SAUtils
    {
        /// <summary>
        /// The logger is named after the declaring type, SAUtils.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static string GetOsFriendlyName()
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem"))
                using (var s = searcher.Get())
                {
                    var os = s.Cast<ManagementObject>().Select(x => x.GetPropertyValue("Caption"));
                    // Takes the first reported OS caption; an empty result or a WMI failure yields
                    // "Unknown".
                    return os.FirstOrDefault()?.ToString() ?? "Unknown";
                }
            }
            catch (Exception)
            {
                return "Unknown";
            }
        }

        public static IEnumerable<FileInfo> GetFiles(string path)
        {
            // Breadth-first walk: each directory's subdirectories are queued before its own files
            // are yielded, so files come out level by level. Hidden files are skipped, but hidden
            // directories are still searched. Enumeration is lazy, so directory errors surface in
            // the caller's loop.
            var queue = new Queue<DirectoryInfo>();
            queue.Enqueue(new DirectoryInfo(path));

            while (queue.Count > 0)
            {
                var dir = queue.Dequeue();
                foreach (var subDir in dir.EnumerateDirectories())
                {
                    queue.Enqueue(subDir);
                }

                foreach (var file in dir.EnumerateFiles())
                {
                    if (!file.Attributes.HasFlag(FileAttributes.Hidden))
                        yield return file;
                }
            }
        }

        public static void CreateSAWorkDir()
        {
            if (!Directory.Exists(Constants.SA_WORKING_DIR))
                Directory.CreateDirectory(Constants.SA_WORKING_DIR);
        }

        public static CultureInfo GetOfficeLocale()
        {
            // LanguageID gives the LCID of Office's UI language; CultureInfo throws for an LCID it
            // does not know.
            return new CultureInfo(Globals.ThisAddIn.Application.LanguageSettings.LanguageID[MsoAppLanguageID.msoLanguageIDUI]);
        }

        public static void SetThreadUiLocaleToOffice()
        {
            Thread.CurrentThread.CurrentUICulture = GetOfficeLocale();
        }

        public static void DebugError(Exception e, bool intended = false)
        {
            // Each call logs at Error level, with the intended flag in the message and the
            // exception attached.
            logger.Error($"Intended: {intended}", e);
        }

        public static bool SetSALoadBehaviorReg()
        {
            RegistryKey subKey = null;

            try
            {
                // Opens the key under HKCU for writing; when the key does not exist, nothing is
                // written and the method still returns true. LoadBehavior 3 asks Office to load
                // the add-in at startup.
                subKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Office\Outlook\Addins\Obrerio.OutlookAddIn", true);
                subKey?.SetValue("LoadBehavior", 3);
            }
            catch (Exception e)
            {
                DebugError(e);
                return false;
            }
            finally
            {
                subKey?.Close();
            }

            return true;
        }

        public static bool DisableTNEF()
        {
            RegistryKey mailsetting = null;
            try
            {
                // The preferences key is version-specific; for example, major version 16 gives
                // ...\16.0\Outlook\Preferences. A missing key means nothing is written, and the
                // method returns true.
                mailsetting = Registry.CurrentUser.OpenSubKey($@"SOFTWARE\Microsoft\Office\{GetOfficeVersion()}.0\Outlook\Preferences", true);
                mailsetting?.SetValue("DisableTNEF", 1);
            }
            catch (Exception e)
            {
                DebugError(e);
                return false;
            }
            finally
            {
                mailsetting?.Close();
            }
            return true;
        }

        public static bool SetSALimitReg(int size = 0)
        {
            RegistryKey mailsetting = null;
            try
            {
                mailsetting = Registry.CurrentUser.OpenSubKey($@"SOFTWARE\Microsoft\Office\{GetOfficeVersion()}.0\Outlook\Preferences", true);
                // Passing an int stores a DWORD value; when no argument is given, 0 is written.
                mailsetting?.SetValue("MaximumAttachmentSize", size);
            }
            catch (Exception e)
            {
                DebugError(e);
                return false;
            }
            finally
            {
                mailsetting?.Close();
            }
            return true;
        }

        public static bool DeleteSALimitReg()
        {
            RegistryKey mailsetting = null;
            try
            {
                mailsetting = Registry.CurrentUser.OpenSubKey($@"SOFTWARE\Microsoft\Office\{GetOfficeVersion()}.0\Outlook\Preferences", true);
                // DeleteValue with a single argument throws when the value is absent, so a missing
                // value is logged and reported as false.
                mailsetting?.DeleteValue("MaximumAttachmentSize");
            }
            catch (Exception e)
            {
                DebugError(e);
                return false;
            }
            finally
            {
                mailsetting?.Close();
            }
            return true;
        }

        public static string GetOfficeVersion()
        {
            // Takes the text before the first dot of Application.Version, so a version string
            // beginning "16." gives "16".
            return Globals.ThisAddIn.Application.Version.Split('.')[0] ?? "16";
        }

        public static bool IsOffice2016()
        {
            return GetOfficeVersion().StartsWith("16");
        }

        public static bool Is64Office()
        {
            return GetOfficeBitness().Equals("x64");
        }

        public static string GetOfficeBitness()
        {
            RegistryKey outlook = null;

            try
            {
                // Reads HKLM without write access; a missing key or value gives "x86", and so does
                // any exception.
                outlook = Registry.LocalMachine.OpenSubKey($@"SOFTWARE\Microsoft\Office\{GetOfficeVersion()}.0\Outlook", false);
                return (string) (outlook?.GetValue("Bitness")) ?? "x86";
            }
            catch (Exception e)
            {
                DebugError(e);
                return "x86";
            }
            finally
            {
                outlook?.Close();
            }
        }

        public static SAFileInfo[] GenerateUploadQueue(Attachments attachments)
        {
            var queue = new Queue<SAFileInfo>();

            // Only embedded (by-value) attachments with the meta extension are picked, and the
            // extension is compared case-sensitively.
            var saReqs = from Attachment attach in attachments
                where attach.Type == OlAttachmentType.olByValue
                where Path.GetExtension(attach.FileName) == Constants.SA_DUMMY_EXTENSION
                select attach;

            // ToList collects the matches first, so that the deletes below do not run while the
            // COM collection is still being enumerated.
            foreach (var item in saReqs.ToList())
            {
                // Reads the attachment's raw bytes through its MAPI property; only the first line,
                // the path of the real file, is used.
                var data = item.PropertyAccessor.GetProperty(Constants.PR_ATTACH_DATA_BIN);
                using (var sr = new StreamReader(new MemoryStream(data)))
                {
                    var path = sr.ReadLine();
                    // The size is read from disk at this point, so a path that no longer exists
                    // throws out of this method. The meta attachment is deleted even when its data
                    // holds no line.
                    if (path != null) queue.Enqueue(new SAFileInfo(path, new FileInfo(path).Length));
                }

                item.Delete();
            }

            return queue.ToArray();
        }

        /// <summary>
        /// Adds the file list (names and sizes, total, download link, expiry) to the mail's HTML
        /// body in the list language of the options; false when it could not.
        /// </summary>
        public static bool AppendFileListToMailTask(SAMailTask mailTask)
        {
            try
            {
                // The AttachLanguage setting indexes this array (0 English, 1 Korean, 2 Japanese);
                // any other value throws and the method returns false.
                var culture = new CultureInfo(new[] { "en", "ko", "ja" }[Properties.Settings.Default.AttachLanguage]);
                var res = Properties.Resources.ResourceManager;
                var list = new System.Text.StringBuilder();
                // Resource text, file names and the URL are all HTML-encoded before they go into
                // the markup.
                list.AppendFormat("<div><p><b>{0}</b></p><ul>", WebUtility.HtmlEncode(res.GetString("Mail_FileList_Title", culture)));
                foreach (var file in mailTask.FileList)
                {
                    list.AppendFormat("<li>{0} ({1})</li>", WebUtility.HtmlEncode(file.FileName), file.SizeToString());
                }
                // The total line gets the file count and the summed size; for example, files of
                // 1024 and 512 bytes give 2 and "1.5 KB".
                list.AppendFormat("</ul><p>{0}: {1}</p>", WebUtility.HtmlEncode(res.GetString("Mail_FileList_Total_Title", culture)),
                    WebUtility.HtmlEncode(string.Format(res.GetString("Mail_FileList_Total_Info", culture), mailTask.FileList.Length, SAFileInfo.SizeToString(mailTask.FileList.Sum(file => file.Size)))));
                list.AppendFormat("<p><a href=\"{0}\">{1}</a></p>", WebUtility.HtmlEncode(mailTask.Url), WebUtility.HtmlEncode(res.GetString("Mail_FileList_Download_Link_Title", culture)));
                // The expiry time is shifted to local time, then formatted with the resource
                // format string of the chosen culture.
                list.AppendFormat("<p>{0}</p></div>", WebUtility.HtmlEncode(string.Format(res.GetString("Mail_FileList_Expiration_String", culture),
                    mailTask.ExpireDateTime.ToLocalTime().ToString(res.GetString("Mail_FileList_DateTime_FormatString", culture), culture))));

                string body = mailTask.MailItem.HTMLBody ?? "";
                // The list goes just before the last </body>, found without regard to case. A body
                // without that tag gets the list appended at the end, and a null body counts as
                // empty.
                int end = body.LastIndexOf("</body>", StringComparison.OrdinalIgnoreCase);
                mailTask.MailItem.HTMLBody = end < 0 ? body + list : body.Insert(end, list.ToString());
                return true;
            }
            catch (Exception e)
            {
                DebugError(e);
                return false;
            }
        }

        public static string CreateMetaFile(string path)
        {
            // The meta file goes in the temp folder, named after the original file plus the meta
            // extension, and holds the original path; CreateText overwrites any file already
            // there.
            var tmp = Path.Combine(Path.GetTempPath(), Path.GetFileName(path) + Constants.SA_DUMMY_EXTENSION);
            using (var writer = File.CreateText(tmp))
            {
                writer.WriteLine(path);
            }
            return tmp;
        }

        public static string CreateMetaFile(FileInfo file)
        {
            return CreateMetaFile(file.FullName);
        }

        public static string CreateMetaFile(Attachment attach)
        {
            string origPath = null;
            try
            {
                // Reading FileName can throw for some attachments, in which case DisplayName is
                // used. The finally block saves a copy to the temp folder, so the meta file points
                // at that copy.
                origPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(attach.FileName));
            }
            catch (Exception)
            {
                origPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(attach.DisplayName));
            }
            finally
            {
                attach.SaveAsFile(origPath);
            }

            using (var writer = File.CreateText(origPath + Constants.SA_DUMMY_EXTENSION))
            {
                writer.WriteLine(origPath);
            }

            return origPath + Constants.SA_DUMMY_EXTENSION;
        }

        public static Microsoft.Office.Interop.Word.WdColor FromRGBToWdColor(int red, int green, int blue)
        {
            // Word stores colours as red + 256 × green + 65536 × blue; for example, (255, 128, 0)
            // gives 255 + 32768 = 33023.
            return (Microsoft.Office.Interop.Word.WdColor)(red + 256 * green + 65536 * blue);
        }
    }

    public static class ResUtils
    {
        /// <summary>
        /// Subclassing AxHost gives access to its protected static picture conversion helpers. The
        /// private constructor stops instances from being created, and the base class is handed an
        /// empty class id.
        /// </summary>
        internal class PictureConverter : System.Windows.Forms.AxHost
        {
            private PictureConverter() : base(string.Empty)
            {
            }

            public static stdole.IPictureDisp ImageToPictureDisp(System.Drawing.Image image)
            {
                return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
            }

            public static stdole.IPictureDisp IconToPictureDisp(System.Drawing.Icon icon)
            {
                return ImageToPictureDisp(icon.ToBitmap());
            }

            public static System.Drawing.Image PictureDispToImage(stdole.IPictureDisp picture)
            {
                return (System.Drawing.Image)GetPictureFromIPicture(picture);
            }
        }

        public static stdole.IPictureDisp GetImage(string imageName)
        {
            // Looks the image up by resource name; a missing name or a resource that is not a
            // Bitmap passes null to the converter.
            return PictureConverter.ImageToPictureDisp(Properties.Resources.ResourceManager.GetObject(imageName) as Bitmap);
        }
    }
}
