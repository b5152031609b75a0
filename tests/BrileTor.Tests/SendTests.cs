/*
 * Sends composed mails whose attachments are all link files and follows the upload that sending
 * starts. ComposeWith uses the Ask policy and attaches a link for each file. StoreFolder reads the
 * first file link written into the sent body and turns it into a local folder. NoTaskLeft turns
 * true once the database holds no task and the tracker's send queue is empty, and the tests poll
 * it before checking the uploaded files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrileTor.Properties;
using Xunit;

namespace BrileTor.Tests
{
    public class SendTests
    {
        private static OutlookStandIn.OutlookMail ComposeWith(params string[] files)
        {
            Settings.Default.AttachType = (int)AttachType.AttachAsk;
            var mail = AddIn.Host.Compose().Mail;
            AddIn.Host.Attach(files.Select(SAUtils.CreateMetaFile).ToArray());
            return mail;
        }

        /// <summary>
        /// The folder's name is the task key, which later tests compare with the database.
        /// </summary>
        private static string StoreFolder(OutlookStandIn.OutlookMail mail) =>
            new Uri(Regex.Match(mail.HTMLBody, "href=\"(file:[^\"]+)\"").Groups[1].Value).LocalPath;

        private static bool NoTaskLeft()
        {
            using (var context = new SADbContext())
                return !context.TaskSet.Any() && Tracker.Instance.isSendMailQueueEmpty();
        }

        [Theory]
        [InlineData(AttachLanguage.English, "en")]
        [InlineData(AttachLanguage.Korean, "ko")]
        public void SendUploadsTheFilesAndAddsTheListInTheChosenLanguage(AttachLanguage language, string culture)
        {
            // The list written into the body follows AttachLanguage, so the expected strings are
            // looked up in the matching culture.
            Settings.Default.AttachLanguage = (int)language;
            var mail = ComposeWith(AddIn.TempFile("report.pdf", 200000), AddIn.TempFile("photo.jpg", 3 * Constants.MEGA_BYTE));
            AddIn.Host.Send();

            Assert.True(mail.Sent);
            var body = WebUtility.HtmlDecode(mail.HTMLBody);
            var strings = Resources.ResourceManager;
            var ui = new CultureInfo(culture);
            Assert.Contains(strings.GetString("Mail_FileList_Title", ui), body);
            // 200000 bytes appears as 195.31 KB, which is 200000 / 1024, and the photo appears as
            // 3 MB. The total for the 2 files shows as 3.19 MB, and the expiry shown is seven days
            // ahead in the culture's format.
            Assert.Contains("report.pdf (195.31 KB)", body);
            Assert.Contains("photo.jpg (3 MB)", body);
            Assert.Contains(string.Format(strings.GetString("Mail_FileList_Total_Info", ui), 2, "3.19 MB"), body);
            Assert.Contains(DateTime.Now.AddDays(7).ToString(strings.GetString("Mail_FileList_DateTime_FormatString", ui), ui), body);
            AddIn.Until(NoTaskLeft);
            Assert.Equal(3 * Constants.MEGA_BYTE, new FileInfo(Path.Combine(StoreFolder(mail), "photo.jpg")).Length);
        }

        [Theory]
        [InlineData(DialogResult.Retry)]
        [InlineData(DialogResult.Cancel)]
        public void AFailedUploadIsSentAgainOrDroppedByTheAnswer(DialogResult answer)
        {
            // The store directory is moved aside and replaced by a plain file, so the first upload
            // fails. The Boxes callback puts the directory back before answering, so that a Retry
            // can succeed.
            var store = Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".talsania-store");
            Directory.CreateDirectory(store);
            Directory.Move(store, store + ".away");
            File.WriteAllText(store, "a file where the store should be");
            var mail = ComposeWith(AddIn.TempFile("late.txt", 1000));
            using (var boxes = new Boxes(text =>
            {
                File.Delete(store);
                Directory.Move(store + ".away", store);
                return answer;
            }))
            {
                AddIn.Host.Send();
                boxes.WaitFor(1);
                Assert.Equal("Network or Server Error!", boxes.Seen[0]);
                // Either answer ends with no task left and just the one error message. The file
                // exists in the store only after Retry.
                AddIn.Until(NoTaskLeft);
                Assert.Single(boxes.Seen);
            }
            Assert.True(mail.Sent);
            var key = Path.GetFileName(StoreFolder(mail));
            Assert.Equal(answer == DialogResult.Retry, File.Exists(Path.Combine(store, key, "late.txt")));
        }

        [Fact]
        public void OnOffice2013TheKeyOfTheLinkIsSavedWithTheTask()
        {
            // The Office version is set to 15 and the chunk delay slows the upload. Both are
            // restored in finally.
            var version = AddIn.Host.App.Version;
            AddIn.Host.App.Version = "15.0.0.0";
            Environment.SetEnvironmentVariable("TALSANIA_CHUNK_DELAY_MS", "100");
            try
            {
                var mail = ComposeWith(AddIn.TempFile("slow.bin", Constants.MEGA_BYTE));
                AddIn.Host.Send();
                AddIn.Until(() => mail.Sent);
                // After sending, the single stored task carries the same key as the folder in the
                // link.
                using (var context = new SADbContext())
                    Assert.Equal(Path.GetFileName(StoreFolder(mail)), context.TaskSet.Single().Key);
            }
            finally
            {
                Environment.SetEnvironmentVariable("TALSANIA_CHUNK_DELAY_MS", null);
                AddIn.Host.App.Version = version;
            }
            AddIn.Until(NoTaskLeft);
        }

        [Fact]
        public void ATrackedMailIsHeldBackWhileItHasNoLink()
        {
            var mail = ComposeWith(AddIn.TempFile("wait.txt", 10));
            // A task with no files is queued for the mail before sending. Send therefore shows the
            // fetching-key message and holds the mail back, and the task is removed and the mail
            // closed afterwards.
            Tracker.Instance.AddSendMailQueue(new SAMailTask(mail, false, new SAFileInfo[0], ThisAddIn.TalsaNia));
            using (var boxes = new Boxes())
            {
                AddIn.Host.Send();
                Assert.Equal(new[] { Resources.ItemSend_Fetching_Key_Msgbox }, boxes.Seen);
            }
            Assert.False(mail.Sent);
            Tracker.Instance.RemoveSendMailQueue(mail);
            AddIn.Host.Close();
        }
    }
}
