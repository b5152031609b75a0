/*
 * Checks how attachments land on a composed mail, either as the file itself or as a .talsania link
 * file, depending on the AttachType and AttachLimit settings. Each test sets both settings through
 * Compose before opening the compose window. It then attaches files through the host or the ribbon
 * and compares the mail's attachment names and any messages collected by Boxes. Every test closes
 * the compose window at the end, so the next test starts with a fresh mail.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrileTor.Properties;
using Microsoft.Win32;
using OutlookStandIn;
using Xunit;

namespace BrileTor.Tests
{
    public class AttachTests
    {
        /// <summary>
        /// The settings are written before Compose so that the new mail picks up the policy and
        /// limit under test.
        /// </summary>
        private static OutlookStandIn.OutlookInspector Compose(int attachType, long attachLimit)
        {
            Settings.Default.AttachType = attachType;
            Settings.Default.AttachLimit = attachLimit;
            return AddIn.Host.Compose();
        }

        [Fact]
        public void StartupPreparesTheWorkFolderDatabaseAndRegistry()
        {
            // Startup must have finished without an error. The work folder must hold the database
            // at schema version 1, and Outlook's Preferences key must have TNEF disabled and
            // MaximumAttachmentSize set to 0.
            Assert.Null(AddIn.Host.StartupError);
            Assert.True(File.Exists(Path.Combine(Constants.SA_WORKING_DIR, Constants.SA_DB_FILENAME)));
            using (var context = new SADbContext())
                Assert.Equal(1, context.SchemaInfos.Single().Version);
            using (var preferences = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Office\16.0\Outlook\Preferences"))
            {
                Assert.Equal(1, preferences.GetValue("DisableTNEF"));
                Assert.Equal(0, preferences.GetValue("MaximumAttachmentSize"));
            }
        }

        /// <summary>
        /// Type 1 turns the file into a link file named with a .talsania suffix, and type 2
        /// attaches it as is. Type 0 also attaches it directly, because a 1000-byte file stays
        /// within a limit of 10.
        /// </summary>
        [Theory]
        [InlineData(1, "a.bin.talsania")]
        [InlineData(2, "a.bin")]
        [InlineData(0, "a.bin")]
        public void OutlooksOwnAttachFollowsTheAttachType(int attachType, string expected)
        {
            var inspector = Compose(attachType, 10);
            AddIn.Host.Attach(AddIn.TempFile("a.bin", 1000));
            Assert.Equal(new[] { expected }, AddIn.Attachments(inspector.Mail));
            AddIn.Host.Close();
        }

        [Fact]
        public void AttachTypeZeroConvertsAllOnceTheTotalIsOverTheLimit()
        {
            // With a limit of 1, the first 2 MB file still arrives as itself. The next attach,
            // however small, turns both the existing and the new attachment into link files.
            var inspector = Compose(0, 1);
            AddIn.Host.Attach(AddIn.TempFile("big.bin", 2 * Constants.MEGA_BYTE));
            Assert.Equal(new[] { "big.bin" }, AddIn.Attachments(inspector.Mail));
            AddIn.Host.Attach(AddIn.TempFile("small.bin", 10));
            Assert.Equal(new[] { "big.bin.talsania", "small.bin.talsania" }, AddIn.Attachments(inspector.Mail).OrderBy(n => n));
            AddIn.Host.Close();
        }

        [Fact]
        public void LinkFilesOverTenGigabytesAreRefused()
        {
            var inspector = Compose(1, 10);
            // A 9.5 GB link is accepted. Adding 1 GB more would pass 10 GB, so the second attach
            // only shows the size-exceeded message and the mail keeps its single link.
            AddIn.Host.Attach(SAUtils.CreateMetaFile(AddIn.TempFile("huge.bin", 9L * Constants.GIGA_BYTE + Constants.GIGA_BYTE / 2)));
            using (var boxes = new Boxes())
            {
                AddIn.Host.Attach(AddIn.TempFile("more.bin", Constants.GIGA_BYTE));
                Assert.Equal(new[] { Resources.MailItem_AttachmentAdd_Maximum_Attachment_Size_Exceed }, boxes.Seen);
            }
            Assert.Equal(new[] { "huge.bin.talsania" }, AddIn.Attachments(inspector.Mail));
            AddIn.Host.Close();
        }

        [Fact]
        public void ARibbonBatchReportsAFailedFileAndEndsAtTheLinkCap()
        {
            var inspector = Compose(1, 10);
            var ribbon = (Ribbon)AddIn.Host.Ribbon;
            var missing = AddIn.TempFile("missing.bin", 10);
            File.Delete(missing);
            // The files are handled in order. first.bin becomes a link, and the deleted
            // missing.bin gives a message that starts with its name and a newline. The 11 GB
            // huge.bin hits the cap message, and late.bin is never attached because the batch
            // stops there.
            var files = new[] { AddIn.TempFile("first.bin", 10), missing, AddIn.TempFile("huge.bin", 11 * Constants.GIGA_BYTE), AddIn.TempFile("late.bin", 10) };
            using (var boxes = new Boxes())
            {
                AddIn.Call(ribbon, "AttachFile", new RibbonControl { Id = "buttonAttachFile", Context = inspector }, files.Select(f => new FileInfo(f)).ToArray(), false);
                // The batch runs in the background, so the test waits for both messages and then
                // for isAttaching to clear before it reads the mail.
                boxes.WaitFor(2);
                AddIn.Until(() => !ribbon.isAttaching);
                Assert.StartsWith("missing.bin\n", boxes.Seen[0]);
                Assert.Equal(Resources.MailItem_AttachmentAdd_Maximum_Attachment_Size_Exceed, boxes.Seen[1]);
            }
            Assert.Equal(new[] { "first.bin.talsania" }, AddIn.Attachments(inspector.Mail));
            AddIn.Host.Close();
        }

        [Fact]
        public void ConvertToSAAttachKeepsExistingLinkFiles()
        {
            var inspector = Compose(2, 10);
            var linked = AddIn.TempFile("linked.bin", 10);
            AddIn.Host.Attach(SAUtils.CreateMetaFile(linked), AddIn.TempFile("plain.bin", 10));
            // Converting leaves the existing link as a single .talsania file and turns only
            // plain.bin into a link. The upload queue then points back at the linked file's real
            // path, takes plain.bin under its own name, and leaves the mail with no attachments.
            inspector.Mail.ConvertToSAAttach();
            Assert.Equal(new[] { "linked.bin.talsania", "plain.bin.talsania" }, AddIn.Attachments(inspector.Mail).OrderBy(n => n));
            var queue = SAUtils.GenerateUploadQueue(inspector.Mail.Attachments).OrderBy(info => info.FileName).ToArray();
            Assert.Equal(linked, queue[0].Path);
            Assert.Equal("plain.bin", queue[1].FileName);
            Assert.Empty(AddIn.Attachments(inspector.Mail));
            AddIn.Host.Close();
        }

        [Fact]
        public void LinkFileHoldsThePathThatGenerateUploadQueueReadsBack()
        {
            var inspector = Compose(2, 10);
            var file = AddIn.TempFile("report.pdf", 1234);
            // The link file holds the original path as its only line. GenerateUploadQueue reads
            // that path, along with the file's size of 1234 bytes, back from it.
            var link = SAUtils.CreateMetaFile(new FileInfo(file));
            Assert.Equal(new[] { file }, File.ReadAllLines(link));
            AddIn.Host.Attach(link);
            var info = Assert.Single(SAUtils.GenerateUploadQueue(inspector.Mail.Attachments));
            Assert.Equal(file, info.Path);
            Assert.Equal(1234, info.Size);
            AddIn.Host.Close();
        }

        [Fact]
        public void BuiltInAttachIsDirectWithinTheLimitAndALinkPastIt()
        {
            // With type 0 and limit 1, a 1024000-byte file goes in directly. One more byte after
            // it becomes a link, while exact.bin stays as itself.
            var inspector = Compose(0, 1);
            var control = new RibbonControl { Id = "AttachFile", Context = inspector };
            AddIn.Call(AddIn.Host.Ribbon, "AttachFile", control, new[] { new FileInfo(AddIn.TempFile("exact.bin", 1024000)) }, true);
            // Each ribbon attach completes asynchronously, so the test waits for the attachment
            // count before taking the next step.
            AddIn.Until(() => AddIn.Attachments(inspector.Mail).Length == 1);
            AddIn.Call(AddIn.Host.Ribbon, "AttachFile", control, new[] { new FileInfo(AddIn.TempFile("one.bin", 1)) }, true);
            AddIn.Until(() => AddIn.Attachments(inspector.Mail).Length == 2);
            Assert.Equal(new[] { "exact.bin", "one.bin.talsania" }, AddIn.Attachments(inspector.Mail).OrderBy(n => n));
            AddIn.Host.Close();
        }
    }
}
