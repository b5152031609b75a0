/*
 * Handles Send for mail composed in its own inspector window (MailItem_Send) and for inline
 * replies in the explorer (InlineMailItem_Send). Both let an item that already has a tracked task
 * pass untouched, and for mail that Extension.IsSAMail accepts they queue its attachments and
 * create an SAMailTask on the shared TalsaNia SDK object with the shared upload listener. They
 * then register the task with Tracker, store a SADbTask with one SADbFile per file, and start the
 * upload. The two paths differ in when they block for the key and in whether they cancel the send.
 */
using log4net;
using System.Collections.Generic;
using System.Linq;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows.Forms;

namespace BrileTor
{
    public partial class ThisAddIn
    {
        internal void MailItem_Send(Outlook.MailItem mailItem, Outlook.Inspector inspector, ref bool cancel)
        {
            // Version 15 and later are the versions whose explorer has ActiveInlineResponse;
            // int.Parse throws if the version string is not a number, which ends the handler.
            if (int.Parse(SAUtils.GetOfficeVersion()) >= 15 )
            {
                Outlook.MailItem activeInlineMailItem = Application.ActiveExplorer().ActiveInlineResponse as Outlook.MailItem;
                if (mailItem == activeInlineMailItem) // cancel same subject & item mail false event
                    return;
            }

            // An item with a task already goes through unchanged, so a repeated Send never starts
            // a second upload for the same mail.
            SAMailTask mailTask = Tracker.Instance.GetMailTask(mailItem);
            if (mailTask != null)
            { // skip
                return;
            }
            else
            {
                if (Extension.IsSAMail(mailItem))
                {
                    SAFileInfo[] files = SAUtils.GenerateUploadQueue(mailItem.Attachments);

                    // Passed false here and true in InlineMailItem_Send; MailUploadCallback issues
                    // MailItem.Send only for tasks whose InlineItem is false.
                    mailTask = new SAMailTask(mailItem, false, files, TalsaNia);
                    mailTask.CreateSendTask();
                    // The listener is MailUploadCallback, assigned at startup; it receives this
                    // task's key, progress and finish states.
                    mailTask.SetListener(ref TalsaNiaMailUploadListener);
                    // Registered before any database work, so GetMailTask finds the task even if
                    // saving fails.
                    Tracker.Instance.AddSendMailQueue(mailTask);

                    // save tasks to database
                    try
                    {
                        using (SADbContext context = new SADbContext())
                        {
                            // Key, Url and Expiration are left empty here; on Office 2016 they are
                            // written once WaitForKey returns.
                            SADbTask dbTask = new SADbTask()
                            {
                                Created = DateTime.UtcNow,
                                LastTransferred = DateTime.UtcNow
                            };

                            context.TaskSet.Add(dbTask);

                            // Select is lazy and only runs at ToList; the files are tied to the
                            // task through dbTask.Files.
                            IEnumerable<SADbFile> dbFiles = files.Select(info => new SADbFile()
                            {
                                Name = info.FileName,
                                Path = info.Path,
                                Size = info.Size,
                                SATaskId = dbTask.Id,
                                Created = DateTime.UtcNow,
                            });
                            dbTask.Files = dbFiles.ToList();
                            // After SaveChanges the row's id is read back into the task, and
                            // MailUploadCallback uses it to find and update or remove the row.
                            context.SaveChanges();

                            mailTask.DbTaskId = dbTask.Id;
                        }
                    }
                    catch (Exception e)
                    {
                        // A database failure is only logged; the upload below still starts, just
                        // without a stored record.
                        SAUtils.DebugError(e);
                    }

                    mailTask.Start();
                    // wait for fetching key
                    if (SAUtils.IsOffice2016())
                    {
                        // Blocks this handler until the SDK supplies the key, so Key and Url are
                        // filled before they are stored and before the file list is appended.
                        mailTask.WaitForKey();

                        // save tasks to database
                        try
                        {
                            using (SADbContext context = new SADbContext())
                            {
                                // Find returns null when the first save failed, and then nothing
                                // is written.
                                SADbTask dbTask = context.TaskSet.Find(mailTask.DbTaskId);
                                if (dbTask != null)
                                {
                                    dbTask.Key = mailTask.Key;
                                    dbTask.Url = mailTask.Url;
                                    dbTask.Expiration = mailTask.ExpireDateTime;
                                    try
                                    {
                                        context.SaveChanges();
                                    }
                                    catch (Exception e)
                                    {
                                        SAUtils.DebugError(e);
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            SAUtils.DebugError(e);
                        }

                        // The result is kept on the task so Application_ItemSend appends the list
                        // only if this attempt failed.
                        mailTask.ListAppended = SAUtils.AppendFileListToMailTask(mailTask);
                        if (!mailTask.ListAppended)
                        {
                            MessageBox.Show(Properties.Resources.ItemSend_Append_Filelist_Failed_Msgbox, Properties.Resources.TalsaNia_ServiceName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // The mail stays unsent, but its task remains in Tracker, so the next
                            // Send skips task creation and Application_ItemSend retries the
                            // append.
                            cancel = true;
                        }
                    }
                    else
                    { // Office 2013, 2010 : workaround for office bug (office doesn't call send event again)
                        // The send is cancelled and the draft saved; MailUploadCallback calls
                        // MailItem.Send on this non-inline task when the key arrives.
                        cancel = true;
                        try
                        {
                            inspector.Close(Outlook.OlInspectorClose.olSave);
                        }
                        catch (Exception e)
                        {
                            SAUtils.DebugError(e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hooked per inline reply in ThisAddIn_Startup; the same mail open in an inspector is left
        /// to that inspector's handler.
        /// </summary>
        private void InlineMailItem_Send(Outlook.MailItem mailItem, ref bool cancel)
        {
            // ActiveInspector is null when no inspector window is open, so activeMailItem is null
            // then and the comparison never matches.
            Outlook.Inspector activeInspector = Application.ActiveInspector();
            Outlook.MailItem activeMailItem = (activeInspector != null) ? activeInspector.CurrentItem as Outlook.MailItem : null;
            if (mailItem == activeMailItem) // cancel same subject & item mail false event
                return;

            SAMailTask mailTask = Tracker.Instance.GetMailTask(mailItem);
            if (mailTask != null)
            { // skip
                return;
            }
            else
            {
                if (Extension.IsSAMail(mailItem))
                {
                    SAFileInfo[] files = SAUtils.GenerateUploadQueue(mailItem.Attachments);

                    mailTask = new SAMailTask(mailItem, true, files, TalsaNia);
                    mailTask.CreateSendTask();
                    mailTask.SetListener(ref TalsaNiaMailUploadListener);
                    Tracker.Instance.AddSendMailQueue(mailTask);

                    // save tasks to database
                    try
                    {
                        using (SADbContext context = new SADbContext())
                        {
                            // These task values are read before Start and may be empty;
                            // MailUploadCallback fills Key and Url on the row when either is
                            // empty.
                            SADbTask dbTask = new SADbTask()
                            {
                                Key = mailTask.Key,
                                Url = mailTask.Url,
                                Expiration = mailTask.ExpireDateTime,
                                Created = DateTime.UtcNow,
                                LastTransferred = DateTime.UtcNow
                            };

                            context.TaskSet.Add(dbTask);

                            IEnumerable<SADbFile> dbFiles = files.Select(info => new SADbFile()
                            {
                                Name = info.FileName,
                                Path = info.Path,
                                Size = info.Size,
                                SATaskId = dbTask.Id,
                                Created = DateTime.UtcNow
                            });

                            dbTask.Files = dbFiles.ToList();
                            context.SaveChanges();

                            mailTask.DbTaskId = dbTask.Id;
                        }
                    }
                    catch (Exception e)
                    {
                        SAUtils.DebugError(e);
                    }

                    // Started once the task is in the database, so its callbacks find the row;
                    // the key callback fills in Key, Url and Expiration.
                    mailTask.Start();

                    // wait for fetching key
                    mailTask.WaitForKey();

                    // On other versions the send is not cancelled here; Application_ItemSend finds
                    // the task with its Url set and appends the list while ListAppended is still
                    // false.
                    if (SAUtils.IsOffice2016())
                    {
                        mailTask.ListAppended = SAUtils.AppendFileListToMailTask(mailTask);
                        if (!mailTask.ListAppended)
                        {
                            MessageBox.Show(Properties.Resources.ItemSend_Append_Filelist_Failed_Msgbox, Properties.Resources.TalsaNia_ServiceName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // The reply stays unsent with its task tracked, so a later Send
                            // retries the append through Application_ItemSend.
                            cancel = true;
                        }
                    }
                }
            }
        }
    }
}
