/*
 * Couples one mail, or a task restored from the database, with a TalsaNia transfer task over its
 * file list. Callers create the transfer with CreateSendTask or CreateSendTaskByKey, then attach a
 * listener and start it. Url, Key, ExpireDateTime and IsRunning all read from that created task.
 * Per-file progress reported by the SDK is matched back to the SAFileInfo entries and summed into
 * UploadPercent.
 */
using System;
using System.IO;
using System.Linq;
using TalsaNiaSDK;
using Microsoft.Office.Interop.Outlook;

namespace BrileTor
{
    public class SAMailTask
    {
        /// <summary>
        /// Static counter shared by every instance; each construction takes the current value and
        /// increments it, starting from 0.
        /// </summary>
        private static int _taskNumber;

        private readonly TalsaNia _talsaNia;
        private TalsaNiaTask _task;
        /// <summary>
        /// Unmanaged block holding this task's TaskId, handed to the SDK along with the listener so
        /// callbacks can tell which task they belong to.
        /// </summary>
        private IntPtr _mailTaskInfoPtr;

        public bool InlineItem { get; }
        public int TaskId { get; }

        public MailItem MailItem { get; }
        public SAFileInfo[] FileList { get; }

        public string Url => _task.GetUrl();
        public bool ListAppended { get; set; }
        public bool IsRunning => _talsaNia.IsRunning(_task);
        public bool Canceled { get; set; }
        public string Key => _task.GetKey();
        public DateTime ExpireDateTime => _task.GetDate();
        public bool KeyUpdated { get; private set; }
        public long DbTaskId { get; set; }

        public SAMailTask(MailItem mailItem, bool inline, SAFileInfo[] fileList, TalsaNia app)
        {
            _talsaNia = app;
            InlineItem = inline;
            TaskId = _taskNumber++;
            MailItem = mailItem;
            FileList = fileList;
        }

        /// <summary>
        /// A restored task has no mail and is not inline; DbTaskId links it back to its TaskSet
        /// row.
        /// </summary>
        public SAMailTask(long dbTaskId, SAFileInfo[] fileList, TalsaNia app) : this(null, false, fileList, app)
        {
            DbTaskId = dbTaskId;
        }

        public void Start()
        {
            _talsaNia.Start(ref _task);
        }

        public void CreateSendTask()
        {
            // The SDK takes the paths and their count separately; both come from FileList, so they
            // always agree.
            _task = _talsaNia.CreateSend(FileList.Select(info => info.Path).ToArray(), FileList.Length);
        }

        public void CreateSendTaskByKey(string key)
        {
            _task = _talsaNia.CreateSendByKey(FileList.Select(info => info.Path).ToArray(), FileList.Length, key);
        }

        public void SetListener(ref TalsaNiaListener listener)
        {
            // Allocates exactly one int and writes TaskId at offset 0; for example, the third task
            // created in a process writes 2.
            _mailTaskInfoPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(int)));
            System.Runtime.InteropServices.Marshal.WriteInt32(_mailTaskInfoPtr, 0, TaskId);
            _talsaNia.SetListener(ref _task, ref listener, _mailTaskInfoPtr);
        }

        public void WaitForKey()
        {
            // Spins until the SDK reports a non-empty URL or Canceled becomes true. Because this
            // loop blocks, Cancel has to come from another thread. Each pass calls into the SDK
            // through Url.
            while (string.IsNullOrEmpty(Url) && !Canceled)
            {
                //Waiting for key value
            }
        }

        public void Cancel()
        {
            Canceled = true;
        }

        public void UpdateUploadProgress(TalsaNiaTransferFileInfo transferFileInfo)
        {
            // A file matches only when both its full path and its size agree; if two entries
            // match, only the first one is updated.
            var item = FileList.FirstOrDefault(info => info.Path == transferFileInfo.fullPath && info.Size == (long) transferFileInfo.size);
            if (item != null) item.Transferred = (long) transferFileInfo.sent;
        }

        public void SetKeyUpdated()
        {
            KeyUpdated = true;
        }

        public int UploadPercent
        {
            get
            {
                // For example, files of 300 and 700 bytes with 150 and 200 bytes sent give 350 ×
                // 100 / 1000 = 35. An empty list, or one where all files are zero bytes, reports
                // 100. The cast truncates, so 99.9 shows as 99.
                long total = 0, transferred = 0;

                foreach (var file in FileList)
                {
                    total += file.Size;
                    transferred += file.Transferred;
                }

                return total == 0 ? 100 : (int) (transferred*100d/total);
            }
        }

        ~SAMailTask()
        {
            // Runs on the finalizer thread and releases the block allocated in SetListener.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(_mailTaskInfoPtr);
        }
    }

    public class SAFileInfo
    {
        public static readonly string[] SIZES = {"B", "KB", "MB", "GB", "TB", "PB"};

        public long Transferred { get; set; }
        public long Size { get; }
        public string Path { get; }

        public string FileName => System.IO.Path.GetFileName(Path);

        public SAFileInfo(string path, long size)
        {
            Path = path;
            Size = size;
        }

        public string SizeToString()
        {
            return SizeToString(Size);
        }

        public static string SizeToString(double length)
        {
            var order = 0;
            // Divides by 1024 until the value drops below 1024 or the unit reaches PB, the last
            // entry. For example, 1536 becomes 1.5 and prints "1.5 KB"; sizes of 1024 PB and above
            // stay in PB. The format prints at most two decimals.
            while (length >= 1024 && order + 1 < SIZES.Length)
            {
                order++;
                length = length/1024;
            }

            return string.Format("{0:0.##} {1}", length, SIZES[order]);
        }
    }
}
