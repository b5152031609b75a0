/*
 * Exercises ReUploadForm, which lists stored upload tasks from the database and lets the user
 * delete them or send them again. Seed writes a task and its files into the database and returns
 * the task id. Open shows the form and takes the rows it built, each tagged with a task id, so
 * that rows can be matched to database entries. Stored tells whether a task id is still in the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrileTor.Properties;
using XPTable.Events;
using XPTable.Models;
using Xunit;

namespace BrileTor.Tests
{
    public class ReUploadTests
    {
        private static long Seed(string key, DateTime? expiration, params string[] paths)
        {
            using (var context = new SADbContext())
            {
                // Each file's size is read from disk at seeding time, so a later change to the
                // file leaves the stored size stale.
                var task = new SADbTask { Key = key, Url = "file:///" + key, Created = DateTime.UtcNow, LastTransferred = DateTime.UtcNow, Expiration = expiration };
                foreach (var path in paths)
                    task.Files.Add(new SADbFile { Name = Path.GetFileName(path), Path = path, Size = new FileInfo(path).Length, Created = DateTime.UtcNow });
                context.TaskSet.Add(task);
                context.SaveChanges();
                return task.Id;
            }
        }

        private static ReUploadForm Open(out Row[] rows)
        {
            var form = new ReUploadForm();
            form.Show();
            // The rows are copied into an array so that later changes to the model don't alter
            // them.
            rows = AddIn.Get<TableModel>(form, "_tableModel").Rows.ToArray();
            return form;
        }

        private static bool Stored(long id)
        {
            using (var context = new SADbContext())
                return context.TaskSet.Find(id) != null;
        }

        [Fact]
        public void LoadRemovesExpiredTasksAndMarksChangedOnes()
        {
            AddIn.Host.OnUi(() =>
            {
                var later = DateTime.UtcNow.AddDays(1);
                // One task expired a minute ago, and another's file grows by four bytes after
                // seeding. A third task has three files of 10 bytes each.
                var expired = Seed("100001", DateTime.UtcNow.AddMinutes(-1), AddIn.TempFile("old.txt", 10));
                var changedFile = AddIn.TempFile("changed.txt", 10);
                var changed = Seed("100002", later, changedFile);
                File.AppendAllText(changedFile, "more");
                var many = Seed("100003", later, AddIn.TempFile("Quarterly report for the board meeting.docx", 10), AddIn.TempFile("b.txt", 10), AddIn.TempFile("c.txt", 10));

                using (var form = Open(out var rows))
                {
                    // Loading deletes the expired task from the database and leaves it out of the
                    // table.
                    Assert.DoesNotContain(rows, row => (long)row.Tag == expired);
                    Assert.False(Stored(expired));
                    var changedRow = rows.Single(row => (long)row.Tag == changed);
                    // A task whose file changed cannot be ticked, and it shows the changed-files
                    // text in red.
                    Assert.False(changedRow.Cells[0].Enabled);
                    Assert.Equal(Resources.ReUploadForm_FilesAreDeletedOrChanged, changedRow.Cells[2].Text);
                    Assert.Equal(Color.Red, changedRow.Cells[2].ForeColor);
                    var manyRow = rows.Single(row => (long)row.Tag == many);
                    Assert.True(manyRow.Cells[0].Enabled);
                    // The first file name is cut to its first 32 characters and followed by the
                    // count of the other files, 2. The size column sums the three files to 30
                    // bytes.
                    Assert.Equal(string.Format(Resources.ReUploadForm_Files_More, "Quarterly report for the board m", 2), manyRow.Cells[2].Text);
                    Assert.Equal(30L, manyRow.Cells[3].Data);
                }
                // The tasks the form kept are removed so that they don't show up in later tests.
                SADbUtils.RemoveTaskById(changed);
                SADbUtils.RemoveTaskById(many);
            });
        }

        [Fact]
        public void DeleteRemovesTheRowOnlyWhenTheDatabaseRemovalSucceeds()
        {
            AddIn.Host.OnUi(() =>
            {
                var kept = Seed("100004", null, AddIn.TempFile("kept.txt", 10));
                var gone = Seed("100005", null, AddIn.TempFile("gone.txt", 10));
                using (var form = Open(out var rows))
                {
                    var model = AddIn.Get<TableModel>(form, "_tableModel");
                    // gone is removed from the database behind the form's back, so its delete
                    // click fails and its row stays. kept is removed from both the table and the
                    // database.
                    SADbUtils.RemoveTaskById(gone);
                    foreach (var row in rows)
                        AddIn.Call(form, "OnDeleteButtonClicked", form, new CellMouseEventArgs(row.Cells[4], 4));
                    Assert.Equal(new[] { gone }, model.Rows.Select(row => (long)row.Tag));
                    Assert.False(Stored(kept));
                }
            });
        }

        [Fact]
        public void UploadSendsEachTickedTaskOnceAgainUnderItsKey()
        {
            var file = AddIn.TempFile("again.txt", 5000);
            var id = Seed("100006", null, file);
            var other = Seed("100007", null, AddIn.TempFile("other.txt", 10));
            // The delay variable is cleared in finally, so it can't leak into other tests even if
            // an assertion fails.
            Environment.SetEnvironmentVariable("TALSANIA_CHUNK_DELAY_MS", "1000");
            try
            {
                AddIn.Host.OnUi(() =>
                {
                    var form = Open(out var rows);
                    var upload = AddIn.Get<Button>(form, "buttonUpload");
                    // Upload stays disabled until a row is ticked.
                    Assert.Equal((int)ReUploadForm.ButtonState.Disabled, upload.ImageIndex);
                    foreach (var row in rows)
                        row.Cells[0].Checked = true;
                    Assert.Equal((int)ReUploadForm.ButtonState.Normal, upload.ImageIndex);
                    // Clicking upload closes the form and puts a mail task on the tracker's send
                    // queue for each ticked database task.
                    upload.PerformClick();
                    Assert.True(form.IsDisposed);
                    // Only the two seeded ids are compared, since the queue is filtered to them.
                    var started = AddIn.Get<List<SAMailTask>>(Tracker.Instance, "_sendMailQueue").Select(task => task.DbTaskId).Where(taskId => taskId == id || taskId == other);
                    Assert.Equal(new[] { id, other }, started.OrderBy(taskId => taskId));
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("TALSANIA_CHUNK_DELAY_MS", null);
            }
            // The uploaded file lands under the store folder named after the task key, 100006. The
            // test waits until both tasks have left the database before it checks the size.
            var stored = Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".talsania-store", "100006", "again.txt");
            AddIn.Until(() => !Stored(id) && !Stored(other));
            Assert.Equal(5000, new FileInfo(stored).Length);
        }
    }
}
