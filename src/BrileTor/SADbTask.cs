/*
 * Defines the stored transfer task with its files, plus helpers that create the SQLite database
 * with its schema and delete a task by id. CreateDatabase has to run before a context is used on a
 * new file, because the tables only come into being there. The schema ties FileSet rows to TaskSet
 * through SATaskId with ON DELETE CASCADE, so deleting a task row can take its file rows with it.
 * Both helpers log and swallow exceptions instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.SQLite;
using System.IO;

namespace BrileTor
{
    public class SADbTask
    {
        public SADbTask()
        {
            // Starting with an empty set lets callers add files to a new task without checking for
            // null first.
            Files = new HashSet<SADbFile>();
        }

        public long Id { get; set; }

        public string Key { get; set; }

        public string Url { get; set; }

        public DateTime Created { get; set; }

        public DateTime LastTransferred { get; set; }

        public DateTime? Expiration { get; set; }

        public virtual ICollection<SADbFile> Files { get; set; }
    }

    internal class SADbUtils
    {
        // The EF provider cannot create a database: a new file gets its tables here.
        public static void CreateDatabase()
        {
            try
            {
                // The database sits in the folder held in the AppDomain's DataDirectory slot. An
                // existing file is left alone, so tables are never recreated or upgraded here.
                string dbPath = Path.Combine((string)AppDomain.CurrentDomain.GetData("DataDirectory"), Constants.SA_DB_FILENAME);
                if (File.Exists(dbPath)) return;

                // ForeignKeys = true makes SQLite enforce the REFERENCES clause and its cascade on
                // this connection; SQLite leaves foreign keys off unless this is set.
                var builder = new SQLiteConnectionStringBuilder { DataSource = dbPath, ForeignKeys = true };
                using (var connection = new SQLiteConnection(builder.ConnectionString))
                {
                    connection.Open();
                    // The transaction makes the tables and the version row appear together; if a
                    // statement throws, disposing without Commit rolls all of them back.
                    using (var transaction = connection.BeginTransaction())
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText =
                            "CREATE TABLE [TaskSet] ([Id] INTEGER PRIMARY KEY AUTOINCREMENT, [Key] TEXT NULL, [Url] TEXT NULL, " +
                            "[Created] DATETIME NOT NULL, [LastTransferred] DATETIME NOT NULL, [Expiration] DATETIME NULL);" +
                            "CREATE TABLE [FileSet] ([Id] INTEGER PRIMARY KEY AUTOINCREMENT, [Name] TEXT NOT NULL, [Path] TEXT NOT NULL, " +
                            "[Size] INTEGER NOT NULL, [SATaskId] INTEGER NOT NULL REFERENCES [TaskSet]([Id]) ON DELETE CASCADE, " +
                            "[Created] DATETIME NOT NULL);" +
                            "CREATE INDEX [IX_FileSet_SATaskId] ON [FileSet] ([SATaskId]);" +
                            "CREATE TABLE [SchemaInfos] ([Id] INTEGER PRIMARY KEY AUTOINCREMENT, [Version] INTEGER NOT NULL);" +
                            "INSERT INTO [SchemaInfos] ([Version]) VALUES (@version);";
                        command.Parameters.AddWithValue("@version", 1L); // the version of these tables
                        // System.Data.SQLite runs each statement in the command text in turn, so
                        // this one call creates all three tables and the index and inserts the
                        // version row.
                        command.ExecuteNonQuery();
                        transaction.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                SAUtils.DebugError(e);
            }
        }

        public static bool RemoveTaskById(long dbTaskId)
        {
            try
            {
                using (var db = new SADbContext())
                {
                    // Find looks up the primary key, first among entities the context already
                    // tracks and then in the database; an unknown id returns false with nothing
                    // removed.
                    var item = db.TaskSet.Find(dbTaskId);
                    if (item == null) return false;

                    db.TaskSet.Remove(item);
                    db.SaveChanges();
                    return true;
                }
            }
            catch (Exception e)
            {
                SAUtils.DebugError(e);
            }
            // Reached only after an exception, so a false result means either "not found" or
            // "failed".
            return false;
        }
    }
}
