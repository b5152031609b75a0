/*
 * Records the Outlook compose windows that are open and a shared list of mail-send tasks, through
 * one instance created on demand. TrackInspectors must be called first; after that, each new
 * inspector that is not already wrapped gets an OutlookInspector, and that wrapper's close
 * callback removes it from the list again. Callers add mail tasks, look them up or remove them by
 * mail item or task id, and ask whether any task is running or whether the list is empty.
 */
using System.Collections.Generic;
using System.Linq;
using Office = Microsoft.Office.Interop.Outlook;

namespace BrileTor
{
    public class Tracker
    {
        #region Singleton pattern codes
        private static Tracker _instance;

        public static Tracker Instance
        {
            get {
                // The first access creates the instance, and later calls return that same object.
                return _instance ?? (_instance = new Tracker());
            }
        }
        #endregion

        private Office.Inspectors _inspectors;
        private readonly List<OutlookInspector> _inspectorWindows;
        private readonly List<SAMailTask> _sendMailQueue;

        private Tracker()
        {
            _inspectorWindows = new List<OutlookInspector>();
            _sendMailQueue = new List<SAMailTask>();
        }

        public void TrackInspectors(Office.Inspectors inspectors)
        {
            _inspectors = inspectors;
            // Every call adds another handler to the given collection.
            _inspectors.NewInspector += Inspectors_NewInspector;
        }

        private void Inspectors_NewInspector(Office.Inspector inspector)
        {
            //when a compose window is displayed
            //we associate the outlook Inspector Window
            if (FindOutlookInspector(inspector) == null)
            {
                AddInspector(inspector);
            }
        }

        private void AddInspector(Office.Inspector inspector)
        {
            var window = new OutlookInspector(inspector);
            _inspectorWindows.Add(window);
            // Hooking up the callback lets the wrapper take itself out of the list when its window
            // closes.
            window.WrapperClose = WrapperClose;
        }

        private void WrapperClose(OutlookInspector inspector)
        {
            //remove it from our collection
            _inspectorWindows.Remove(inspector);
        }

        private OutlookInspector FindOutlookInspector(object window)
        {
            foreach (var item in _inspectorWindows)
            {
                // The == here compares references, so only a wrapper holding this same inspector
                // object matches.
                if (item.Window == window)
                {
                    return item;
                }
            }
            return null;
        }

        public void AddSendMailQueue(SAMailTask item)
        {
            _sendMailQueue.Add(item);
        }

        public SAMailTask GetMailTask(Office.MailItem item)
        {
            // Returns null when no task matches; if several match, the earliest added is returned.
            return _sendMailQueue.Find(task => task.MailItem == item);
        }

        public SAMailTask GetMailTask(int taskId)
        {
            return _sendMailQueue.Find(task => task.TaskId == taskId);
        }

        public bool RemoveSendMailQueue(Office.MailItem item)
        {
            // Removes every task that matches and returns true when at least one was removed.
            return _sendMailQueue.RemoveAll(task => task.MailItem == item) > 0;
        }

        public bool RemoveSendMailQueue(int taskId)
        {
            return _sendMailQueue.RemoveAll(task => task.TaskId == taskId) > 0;
        }

        public bool hasRunningTask()
        {
            return _sendMailQueue.Any(task => task.IsRunning);
        }

        public bool isSendMailQueueEmpty()
        {
            return (_sendMailQueue.Count == 0);
        }

        public delegate void InspectorWrapperClose(OutlookInspector inspector);
    }
}
