using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace BrileTor
{
    public class SADbTask
    {
        public SADbTask()
        {
            Files = new HashSet<SADbFile>();
        }

        public long Id { get; set; }

        public string Key { get; set; }

        public string Url { get; set; }

        public DateTime Created { get; set; }

        public DateTime LastTransferred { get; set; }

        public System.Nullable<DateTime> Expiration { get; set; }

        public virtual ICollection<SADbFile> Files { get; set; }
    }

    internal class SADbUtils
    {
        public static void CreateDatabase()
        {
        }

        public static bool RemoveTaskById(long dbTaskId)
        {
            try
            {
                using (var db = new SADbContext())
                {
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
            return false;
        }
    }
}
