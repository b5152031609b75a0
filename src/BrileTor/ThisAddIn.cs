/*
 * Startup wiring for the add-in and the SDK state callback. ThisAddIn_Startup prepares the UI
 * locale, working directory and database, and loads the TalsaNia SDK. It then hooks ItemSend,
 * Quit, inspectors and inline replies, sets registry values, offers an update download, and opens
 * a re-upload form when stored tasks remain. MailItem_BeforeAttachmentAdd turns attachments into
 * meta-file attachments according to the AttachType setting. Application_ItemSend holds back
 * tracked mail until its URL and file list are ready. MailUploadCallback, called by the SDK with a
 * task id, keeps the database row in sync, sends non-inline mail once the key arrives, shows
 * progress on the ribbon, and removes or retries tasks when they end. The static fields and the
 * Tracker singleton carry state between these handlers.
 */
using log4net;
using System.Runtime.InteropServices;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;

namespace BrileTor
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// Set in the static constructor; GetCurrentMethod().DeclaringType resolves to ThisAddIn,
        /// so the logger is named after this class.
        /// </summary>
        private static readonly ILog logger;
        /// <summary>
        /// One SDK instance shared by every mail task; set in ThisAddIn_Startup.
        /// </summary>
        public static TalsaNiaSDK.TalsaNia TalsaNia;
        /// <summary>
        /// Holds MailUploadCallback and is passed by ref to each task's SetListener.
        /// </summary>
        public static TalsaNiaSDK.TalsaNiaListener TalsaNiaMailUploadListener;
        /// <summary>
        /// Assigned when VSTO calls CreateRibbonExtensibilityObject; the callback writes progress
        /// and reset text to its options label.
        /// </summary>
        private static Ribbon _ribbon;
        /// <summary>
        /// progressForm and installerPath are set only when the user accepts an update, and
        /// downloadVSTOInstaller reads both.
        /// </summary>
        private static DownloadProgressForm progressForm;
        private static string installerPath;

        static ThisAddIn()
        {
            logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        }

        /// <summary>
        /// Only warns while an upload is still running; the handler has no way to stop Outlook from
        /// quitting.
        /// </summary>
        private void Application_Quit()
        {
            // check no transfer
            if (Tracker.Instance.hasRunningTask())
            {
                MessageBox.Show(Properties.Resources.ThisAddIn_Application_Quit_Uploading_Files_Msgbox, Properties.Resources.TalsaNia_ServiceName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            SAUtils.SetThreadUiLocaleToOffice();
            SAUtils.CreateSAWorkDir();
            // Registers the working directory under the DataDirectory key before CreateDatabase
            // runs.
            AppDomain.CurrentDomain.SetData("DataDirectory", Constants.SA_WORKING_DIR);
            SADbUtils.CreateDatabase();

            try
            {
                // Only DllNotFoundException is caught; any other failure here propagates out of
                // Startup.
                TalsaNia = new TalsaNiaSDK.TalsaNia();
                TalsaNia.Init(Constants.SA_SDK_KEY, Path.Combine(Constants.SA_WORKING_DIR, Constants.SA_TOKEN_NAME));
                // Method-group conversion wraps the static MailUploadCallback in the SDK listener
                // delegate.
                TalsaNiaMailUploadListener = MailUploadCallback;
            }
            catch (DllNotFoundException ex)
            {
                SAUtils.DebugError(ex);
                MessageBox.Show(Properties.Resources.ThisAddIn_Startup_Loading_TalsaNia_Module_Failed, Properties.Resources.TalsaNia_ServiceName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Application-wide ItemSend, which gates every tracked mail on its URL and file list.
            Application.ItemSend += Application_ItemSend;
            ((Outlook.ApplicationEvents_11_Event)Application).Quit += Application_Quit;
            // Tracker takes the Inspectors collection.
            Tracker.Instance.TrackInspectors(Application.Inspectors);
            // Inline replies exist from version 15 on; the handler is attached to the explorer
            // that is active at startup.
            if (int.Parse(SAUtils.GetOfficeVersion()) >= 15)
            {
                ((Outlook.ExplorerEvents_10_Event)Application.ActiveExplorer()).InlineResponse += item =>
                {
                    // Inline items that are not mail are ignored.
                    Outlook.MailItem inlineItem = item as Outlook.MailItem;
                    if (inlineItem == null)
                        return;
                    // Each inline reply gets the attachment handler and a Send handler routed to
                    // InlineMailItem_Send.
                    inlineItem.BeforeAttachmentAdd += MailItem_BeforeAttachmentAdd;
                    ((Outlook.ItemEvents_10_Event)inlineItem).Send += (ref bool cancel) => InlineMailItem_Send(inlineItem, ref cancel);
                };
            }

            SAUtils.SetSALoadBehaviorReg();
            SAUtils.DisableTNEF();
            // In ask mode the limit registry value is removed; in any other mode it is set to 0.
            if (Properties.Settings.Default.AttachType == (int)AttachType.AttachAsk)
                SAUtils.DeleteSALimitReg();
            else
                SAUtils.SetSALimitReg(0);

            // CheckUpdate may return null; the dialog appears only when an update is required or
            // available, and only Yes starts the download.
            Updater updater = Updater.CheckUpdate();
            if (updater != null && (updater.UpdateRequired || updater.UpdateAvailable) &&
                new UpdateAvailableForm().ShowDialog() == DialogResult.Yes)
            {
                progressForm = new DownloadProgressForm();
                progressForm.Show();
                installerPath = Path.Combine(Path.GetTempPath(), Constants.SA_INSTALLER_NAME);
                // The worker runs downloadVSTOInstaller with updater.Downlink as its argument.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += downloadVSTOInstaller;
                worker.RunWorkerAsync(updater.Downlink);
            }

            try
            {
                using (SADbContext context = new SADbContext())
                {
                    // Rows are deleted when an upload succeeds or the user gives up on it, so any
                    // remaining row is an unfinished upload from an earlier run.
                    if (context.TaskSet.Any())
                        new ReUploadForm().Show();
                }
            }
            catch (Exception ex)
            {
                SAUtils.DebugError(ex);
            }
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
            // do nothing
        }

        /// <summary>
        /// Converts the attachment into a meta file in all mode, or in limit mode once the mail's
        /// attachments exceed AttachLimit megabytes. For example, with AttachLimit 10 the threshold
        /// is 10 * MEGA_BYTE bytes.
        /// </summary>
        internal void MailItem_BeforeAttachmentAdd(Outlook.Attachment attachment, ref bool cancel)
        {
            // ignore sa attach
            if (Extension.IsSAAttach(attachment))
                return;

            Outlook.MailItem mailItem = attachment.Parent as Outlook.MailItem;
            if (Properties.Settings.Default.AttachType == (int)AttachType.AttachAll ||
                (Properties.Settings.Default.AttachType == (int)AttachType.AttachLimit && Extension.TotalAttachSize(mailItem) > Properties.Settings.Default.AttachLimit * Constants.MEGA_BYTE))
            {
                if (Properties.Settings.Default.AttachType != (int)AttachType.AttachAsk)
                {
                    // Rejects the attachment when its size plus the converted attachments already
                    // on the mail would pass SA_ATTACH_LIMIT.
                    if (attachment.Size + Extension.TotalSAAttachSize(mailItem) > Constants.SA_ATTACH_LIMIT)
                    {
                        MessageBox.Show(Properties.Resources.MailItem_AttachmentAdd_Maximum_Attachment_Size_Exceed, Constants.SA_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cancel = true;
                        return;
                    }
                    // The meta file is inserted at position 1. Cancelling the add and deleting the
                    // attachment leaves only the meta file on the mail.
                    string metaFilePath = SAUtils.CreateMetaFile(attachment);
                    if (mailItem != null)
                    {
                        mailItem.Attachments.Add(metaFilePath, Outlook.OlAttachmentType.olByValue, 1, Path.GetFileName(metaFilePath));
                    }
                    cancel = true;
                    try
                    {
                        attachment.Delete();
                    }
                    catch (Exception e)
                    {
                        SAUtils.DebugError(e);
                    }
                }
            }

            // Once the total passes the limit in limit mode, every attachment already on the mail
            // is converted as well.
            if (Properties.Settings.Default.AttachType == (int)AttachType.AttachLimit &&
                Extension.TotalAttachSize(mailItem) > Properties.Settings.Default.AttachLimit * Constants.MEGA_BYTE)
            {
                Extension.ConvertToSAAttach(mailItem);
            }
        }

        /// <summary>
        /// Non-mail items and untracked mail pass untouched; a tracked mail is held until its URL
        /// exists and its file list has been appended.
        /// </summary>
        private void Application_ItemSend(Object item, ref bool cancel)
        {
            Outlook.MailItem mailItem = item as Outlook.MailItem;
            if (mailItem == null)
            {
                return;
            }

            SAMailTask mailTask = Tracker.Instance.GetMailTask(mailItem);
            if (mailTask != null)
            {
                // An empty Url means the key has not arrived, so the send is cancelled with a wait
                // message.
                if (string.IsNullOrEmpty(mailTask.Url))
                {
                    MessageBox.Show(Properties.Resources.ItemSend_Fetching_Key_Msgbox, Properties.Resources.TalsaNia_ServiceName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cancel = true;
                    return;
                }
                // Appends once; a failed earlier attempt is retried on each send.
                if (!mailTask.ListAppended)
                {
                    mailTask.ListAppended = SAUtils.AppendFileListToMailTask(mailTask);
                }
                if (!mailTask.ListAppended)
                {
                    MessageBox.Show(Properties.Resources.ItemSend_Append_Filelist_Failed_Msgbox, Properties.Resources.TalsaNia_ServiceName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cancel = true;
                    return;
                }
            }
        }


        /// <summary>
        /// SDK callback; userptr points to a 32-bit task id that Tracker maps back to the mail
        /// task, and unknown ids are ignored. The meaning of param depends on the state.
        /// </summary>
        public static void MailUploadCallback(TalsaNiaSDK.TalsaNiaState state, TalsaNiaSDK.TalsaNiaDetailedState detailedState, IntPtr param, IntPtr userptr)
        {
            SAMailTask mailTask = null;
            try
            {
                mailTask = Tracker.Instance.GetMailTask(Marshal.ReadInt32(userptr));
            }
            catch (Exception e)
            {
                SAUtils.DebugError(e);
            }
            if (mailTask == null)
            {
                return;
            }

            if (state == TalsaNiaSDK.TalsaNiaState.TALSANIA_STATE_PREPARING)
            {
                // Key and Url are written to the row only when one of them is missing, so stored
                // values are not replaced; Expiration is refreshed every time.
                if (detailedState == TalsaNiaSDK.TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_PREPARING_UPDATED_KEY)
                {
                    try
                    {
                        using (SADbContext context = new SADbContext())
                        {
                            SADbTask task = context.TaskSet.Find(mailTask.DbTaskId);
                            if (task != null)
                            {
                                if (string.IsNullOrEmpty(task.Key) || string.IsNullOrEmpty(task.Url))
                                {
                                    task.Key = mailTask.Key;
                                    task.Url = mailTask.Url;
                                }
                                task.Expiration = mailTask.ExpireDateTime;
                                context.SaveChanges();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        SAUtils.DebugError(e);
                    }

                    // Inline replies are sent by their own handler. Other mail is sent now, and
                    // the resulting send passes Application_ItemSend because Url is set.
                    if (mailTask.MailItem != null &&
                        !mailTask.InlineItem)
                    {
                        try
                        {
                            mailTask.MailItem.Send();
                        }
                        catch (Exception e)
                        {
                            SAUtils.DebugError(e);
                        }
                    }
                }
            }
            else if (state == TalsaNiaSDK.TalsaNiaState.TALSANIA_STATE_TRANSFERRING)
            {
                // In the transferring state param points to a TalsaNiaTransferFileInfo, which
                // updates the task's percentage.
                TalsaNiaSDK.TalsaNiaTransferFileInfo info = Marshal.PtrToStructure<TalsaNiaSDK.TalsaNiaTransferFileInfo>(param);
                mailTask.UpdateUploadProgress(info);

                // Shows the percentage on the ribbon, for example "42%".
                _ribbon.SetOptionsLabel(string.Format("{0}%", mailTask.UploadPercent));
            }
            else if (state == TalsaNiaSDK.TalsaNiaState.TALSANIA_STATE_FINISHED)
            {
                bool success = false;
                // Any detailed state not matched below keeps this message and counts as failure;
                // only FINISHED_SUCCESS counts as success.
                string message = "Transfer finished but unexpected error occurred.";

                switch (detailedState)
                {
                    case TalsaNiaSDK.TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_FINISHED_SUCCESS:
                        success = true;
                        message = "Transfer finished (success)";
                        break;
                    case TalsaNiaSDK.TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_FINISHED_CANCEL:
                        message = "Transfer finished (canceled)";
                        break;
                    case TalsaNiaSDK.TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_FINISHED_ERROR:
                        message = "Transfer finished (error!)";
                        break;
                }

                if (success)
                {
                    // On success the task leaves both Tracker and the database, so it is not
                    // offered again for re-upload.
                    Tracker.Instance.RemoveSendMailQueue(mailTask.TaskId);

                    // remove already uploaded task from database
                    try
                    {
                        using (SADbContext context = new SADbContext())
                        {
                            SADbTask task = context.TaskSet.Find(mailTask.DbTaskId);
                            if (task != null)
                            {
                                context.TaskSet.Remove(task);
                                context.SaveChanges();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        SAUtils.DebugError(e);
                    }
                }
                else
                {
                    // canceled or error
                    mailTask.Cancel();
                    // Retry builds a new send task from the task's existing key and starts it
                    // again with the same listener.
                    if (MessageBox.Show(message, Properties.Resources.TalsaNia_ServiceName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                    {
                        mailTask.CreateSendTaskByKey(mailTask.Key);
                        mailTask.SetListener(ref TalsaNiaMailUploadListener);
                        mailTask.Start();
                    }
                    else
                    {
                        // Giving up drops the stored row and the tracked task.
                        SADbUtils.RemoveTaskById(mailTask.DbTaskId);
                        Tracker.Instance.RemoveSendMailQueue(mailTask.TaskId);
                    }
                }
                // The locale is reset before reading the localized title that restores the ribbon
                // label.
                SAUtils.SetThreadUiLocaleToOffice();
                _ribbon.SetOptionsLabel(Properties.Resources.Ribbon_Options_Title);
            }
            else if (state == TalsaNiaSDK.TalsaNiaState.TALSANIA_STATE_ERROR)
            {
                // show exact reason
                string errorMessage = "Unexpected error occurred";
                // States not listed keep the generic message.
                switch (detailedState)
                {
                    case TalsaNiaSDK.TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_ERROR_SERVER:
                        errorMessage = "Network or Server Error!";
                        break;
                    case TalsaNiaSDK.TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_ERROR_NO_REQUEST:
                        errorMessage = "Timeout for waiting recipient";
                        break;
                    case TalsaNiaSDK.TalsaNiaDetailedState.TALSANIA_DETAILED_STATE_ERROR_NO_EXIST_FILE:
                        errorMessage = "No exist files!";
                        break;
                }
                // Retry rebuilds the send from the existing key; cancel stops the task and removes
                // it from the database and Tracker.
                if (MessageBox.Show(errorMessage, Properties.Resources.TalsaNia_ServiceName, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                {
                    mailTask.CreateSendTaskByKey(mailTask.Key);
                    mailTask.SetListener(ref TalsaNiaMailUploadListener);
                    mailTask.Start();
                }
                else
                {
                    // ends a send still waiting for the key
                    mailTask.Cancel();
                    SADbUtils.RemoveTaskById(mailTask.DbTaskId);
                    Tracker.Instance.RemoveSendMailQueue(mailTask.TaskId);
                }
                SAUtils.SetThreadUiLocaleToOffice();
                _ribbon.SetOptionsLabel(Properties.Resources.Ribbon_Options_Title);
            }
        }

        protected override Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            // The instance is kept in _ribbon so the SDK callback can update its label.
            _ribbon = new Ribbon();
            return _ribbon;
        }

        #region VSTO generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            // Runs from FinishInitialization before OnStartup, so the Startup handler is attached
            // before that event is raised.
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        #endregion
    }
}
