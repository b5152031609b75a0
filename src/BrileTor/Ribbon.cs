/*
 * Supplies the Outlook ribbon for the compose window and the main explorer, and attaches
 * user-chosen files or folders to the open mail. Office first calls GetCustomUI to get ribbon XML
 * from embedded resources, then Ribbon_Load, which stores the ribbon and builds the shared
 * dialogs, and then the label, tip and image callbacks as controls are drawn. The click handlers
 * pass files to AttachFile, which works on a new thread. There each file is attached directly or
 * replaced by a generated meta file, depending on settings and sizes, while isAttaching is held
 * true. An Entity Framework context exposes file, task and schema tables.
 */
using log4net;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;
using BrileTor.Properties;
using stdole;
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace BrileTor
{
    /// <summary>
    /// Office reaches the ribbon callbacks through COM, so the class must be COM-visible.
    /// </summary>
    [ComVisible(true)]
    public class Ribbon : IRibbonExtensibility
    {
        /// <summary>
        /// Assigned only in Ribbon_Load; SetOptionsLabel relies on it, so calling that method
        /// before the ribbon loads throws a NullReferenceException.
        /// </summary>
        IRibbonUI _ribbon;
        /// <summary>
        /// Shared by AttachFile_Click and AttachFileBuiltIn_Click, so both keep the same filter and
        /// restore the directory after closing.
        /// </summary>
        OpenFileDialog _attachFileDialog;
        CommonOpenFileDialog _attachFolderDialog;
        GeneralOptionForm _generalOptionForm;
        /// <summary>
        /// 1024000 bytes (1000 × 1024), not Constants.MEGA_BYTE; the built-in path's limit check and
        /// the size in the COM error message use this unit, while the conversion check below uses
        /// Constants.MEGA_BYTE.
        /// </summary>
        const long MEGA_BYTE = 1024000;
        /// <summary>
        /// Returned by Options_GetLabel; it starts as the options title and can be replaced through
        /// SetOptionsLabel.
        /// </summary>
        string _explorerOptionsLabel;
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// True from the point the worker thread has the attachment collection until it releases
        /// the mail item.
        /// </summary>
        public bool isAttaching { get; set; }

        public void SetOptionsLabel(string label)
        {
            _explorerOptionsLabel = label;
            // Invalidating the control makes Office call its label callback again, which picks up
            // the new text.
            _ribbon.InvalidateControl("buttonExplorerOption");
        }

        /// <summary>
        /// Returns an empty string for any other ribbon ID, so no custom UI is added there; a
        /// matching name that is not found yields null from GetResourceText.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            switch (ribbonID)
            {
                case "Microsoft.Outlook.Mail.Compose":
                    return GetResourceText("BrileTor.AttachRibbon.xml");
                case "Microsoft.Outlook.Explorer":
                    return GetResourceText("BrileTor.ExplorerRibbon.xml");
                default:
                    return "";
            }
        }

        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            _ribbon = ribbonUI;
            isAttaching = false;
            // Runs before the Resources strings are read below, so the dialog title, filter and
            // options label are looked up after the thread locale is set.
            SAUtils.SetThreadUiLocaleToOffice();

            _attachFileDialog = new OpenFileDialog()
            {
                Title = Resources.Ribbon_AttachFile_Dialog_Title,
                Multiselect = true,
                Filter = Resources.Ribbon_AttachFile_Dialog_FileFilter,
                FilterIndex = 1,
                RestoreDirectory = true
            };
            // A folder picker; its FileName holds the chosen folder, which SAUtils.GetFiles
            // expands into files.
            _attachFolderDialog = new CommonOpenFileDialog
            {
                Title = Resources.Ribbon_AttachFile_Dialog_Title,
                IsFolderPicker = true
            };

            _explorerOptionsLabel = Resources.Ribbon_Options_Title;
        }


        public string Options_GetLabel(IRibbonControl control)
        {
            return _explorerOptionsLabel;
        }

        public void AttachFolder_Click(IRibbonControl control)
        {
            if(_attachFolderDialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                FileInfo[] files = SAUtils.GetFiles(_attachFolderDialog.FileName).ToArray();
                // An empty folder only raises a warning; the empty array still goes to AttachFile,
                // where the loop adds nothing.
                if (!files.Any())
                {
                    MessageBox.Show(Resources.Ribbon_AttachFolder_No_File_Selected, Constants.SA_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // Passing false skips the direct-attach test, so every file takes the meta-file
                // route.
                AttachFile(control, files, false);
            }
        }

        public void AttachFile_Click(IRibbonControl control)
        {
            if (_attachFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo[] files = _attachFileDialog.FileNames.Select((string fn) => new FileInfo(fn)).ToArray();
                AttachFile(control, files, false);
            }
        }

        /// <summary>
        /// Replaces Outlook's own attach command: cancelDefault is set whether or not the user
        /// confirms, so the built-in dialog never opens.
        /// </summary>
        public void AttachFileBuiltIn_Click(IRibbonControl control, ref bool cancelDefault)
        {
            if (_attachFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo[] files = _attachFileDialog.FileNames.Select((string fn) => new FileInfo(fn)).ToArray();
                AttachFile(control, files, true);
            }
            cancelDefault = true;
        }

        /// <summary>
        /// A fresh modal form is created for each click and disposed once it closes.
        /// </summary>
        public void Option_Click(IRibbonControl control)
        {
            _generalOptionForm = new GeneralOptionForm();
            _generalOptionForm.ShowDialog();
            _generalOptionForm.Dispose();
        }

        public IPictureDisp GetImage(string imageName)
        {
            return ResUtils.GetImage(imageName);
        }

        public string GetLabelFromRes(IRibbonControl control)
        {
            // Matching on the end of the control ID lets differently prefixed controls share one
            // text; an unmatched ID gets null.
            if (control.Id.EndsWith("AttachFile"))
            {
                return Resources.Ribbon_AttachFile_Title;
            }
            else if (control.Id.EndsWith("AttachFolder"))
            {
                return Resources.Ribbon_AttachFolder_Title;
            }
            else if (control.Id.EndsWith("Option"))
            {
                return Resources.Ribbon_Options_Title;
            }
            return null;
        }

        public string GetScreentipFromRes(IRibbonControl control)
        {
            // Uses the same suffix matching as GetLabelFromRes, returning screentips.
            if (control.Id.EndsWith("AttachFile"))
            {
                return Resources.Ribbon_AttachFile_Screentip;
            }
            else if (control.Id.EndsWith("AttachFolder"))
            {
                return Resources.Ribbon_AttachFolder_Screentip;
            }
            else if (control.Id.EndsWith("Option"))
            {
                return Resources.Ribbon_Options_Screentip;
            }
            return null;
        }

        public string GetSupertipFromRes(IRibbonControl control)
        {
            // Uses the same suffix matching, returning supertips.
            if (control.Id.EndsWith("AttachFile"))
            {
                return Resources.Ribbon_AttachFile_Supertip;
            }
            else if (control.Id.EndsWith("AttachFolder"))
            {
                return Resources.Ribbon_AttachFolder_Supertip;
            }
            else if (control.Id.EndsWith("Option"))
            {
                return Resources.Ribbon_Options_Supertip;
            }
            return null;
        }

        /// <summary>
        /// The mail comes from an inspector's current item or an explorer's inline reply; any other
        /// context, or an item that is not a MailItem, returns without attaching.
        /// </summary>
        private void AttachFile(IRibbonControl target, FileInfo[] files, bool isBuiltIn)
        {
            MailItem mailItem = null;
            if (target.Context is Inspector)
            {
                mailItem = (target.Context as Inspector)?.CurrentItem as MailItem;
            }
            else if (target.Context is Explorer)
            {
                mailItem = (target.Context as Explorer)?.ActiveInlineResponse as MailItem;
            }

            if (mailItem == null)
                return;

            // The work runs on a separate thread, so the click callback returns at once and the
            // captured mailItem and files are used from that thread.
            Thread thr = new Thread(delegate ()
            {
                if (mailItem == null)
                    return;

                // Held for the whole loop and released once after it, including when a size
                // overrun breaks out early.
                Attachments attachments = mailItem.Attachments;
                if (attachments == null)
                    return;

                isAttaching = true;
                int count = files.Count();
                for (int i = 0; i < count; ++i)
                {
                    FileInfo file = files.ElementAt(i);
                    if (file == null)
                        continue;

                    try
                    {
                        try
                        {
                            // Stays false unless the direct add below succeeds, and then the
                            // meta-file branch runs instead.
                            bool attachedDirectly = false;
                            if (isBuiltIn)
                            {
                                // AttachAsk always attaches directly; otherwise the file goes in
                                // directly only while the message total plus this file stays within
                                // AttachLimit × 1024000 bytes, e.g. a limit of 10 gives 10240000
                                // bytes.
                                if (Settings.Default.AttachType == (int)AttachType.AttachAsk ||
                                    mailItem.TotalAttachSize() + file.Length <= Settings.Default.AttachLimit * MEGA_BYTE)
                                {
                                    // Adds the file by value at position 1, showing its own name.
                                    Attachment attachment = attachments.Add(file.FullName, OlAttachmentType.olByValue, 1, file.Name);
                                    if (attachment != null)
                                    {
                                        // Releases the COM reference to each new attachment at
                                        // once rather than leaving it for the garbage collector.
                                        Marshal.ReleaseComObject(attachment);
                                    }
                                    attachedDirectly = true;
                                }
                            }

                            if (!attachedDirectly)
                            {
                                // The combined size of link-file attachments is capped at
                                // Constants.SA_ATTACH_LIMIT (10 GiB); one file over that cap ends the
                                // whole batch, so later files are not attached.
                                if ((file.Length + mailItem.TotalSAAttachSize()) > Constants.SA_ATTACH_LIMIT)
                                {
                                    MessageBox.Show(Resources.MailItem_AttachmentAdd_Maximum_Attachment_Size_Exceed, Constants.SA_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    break;
                                }

                                // A meta file is created for the file, and that meta file is
                                // attached under its own name instead of the original file.
                                string metaFilePath = SAUtils.CreateMetaFile(file);
                                Attachment metaFile = attachments.Add(metaFilePath, OlAttachmentType.olByValue, 1, Path.GetFileName(metaFilePath));
                                if (metaFile != null)
                                {
                                    Marshal.ReleaseComObject(metaFile);
                                }
                            }
                        }
                        catch (COMException e)
                        {
                            // Either add can fail with a COMException; the user is then asked
                            // whether to attach a meta file instead. The size is shown in
                            // 1024000-byte units using integer division, e.g. 5632000 bytes shows
                            // as 5MB.
                            SAUtils.DebugError(e);
                            if (MessageBox.Show(String.Format("{0} ({1}MB)\n\n{2}", file.Name, file.Length / MEGA_BYTE, Resources.Ribbon_AttachFile_FilesizeExceedServerLimit),
                                    Resources.TalsaNia_ServiceName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            {
                                string metaFilePath = SAUtils.CreateMetaFile(file);
                                Attachment metaFile = attachments.Add(metaFilePath, OlAttachmentType.olByValue, 1, Path.GetFileName(metaFilePath));
                                if (metaFile != null)
                                {
                                    Marshal.ReleaseComObject(metaFile);
                                }
                            }
                        }

                        // With AttachLimit, once the total attachment size passes AttachLimit ×
                        // Constants.MEGA_BYTE, the message's attachments are converted to the link
                        // form, checked again after every file.
                        if (Settings.Default.AttachType == (int)AttachType.AttachLimit && mailItem.TotalAttachSize() > Settings.Default.AttachLimit * Constants.MEGA_BYTE)
                        {
                            // Runs after each file, whichever way that file was added.
                            mailItem.ConvertToSAAttach();
                        }
                    }
                    catch (Exception e)
                    {
                        // Other failures, including those from the meta-file fallback or the
                        // conversion, are reported for that file and the loop moves on to the next
                        // one.
                        SAUtils.DebugError(e);
                        MessageBox.Show(String.Format("{0}\n{1}", file.Name, e.Message), Constants.SA_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (attachments != null)
                {
                    Marshal.ReleaseComObject(attachments);
                }
                // The mail item is released after the attachments, and only then is isAttaching
                // cleared.
                Marshal.ReleaseComObject(mailItem);
                isAttaching = false;
            });
            thr.Start();
        }



        /// <summary>
        /// Compares manifest resource names case-insensitively and reads the whole text of the
        /// first match, returning null when no name matches.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The using block disposes the reader, and with it the resource stream, after
                    // the text is read.
                    using (StreamReader resourceReader =
                        new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// One row per stored file. SATaskId sits beside the virtual Task navigation property, which
    /// Entity Framework can load lazily.
    /// </summary>
    public class SADbFile
    {
        public long Id { get; set; }

        public string Name { get; set; }
        public string Path { get; set; }
        public long Size { get; set; }
        public long SATaskId { get; set; }
        public DateTime Created { get; set; }

        public virtual SADbTask Task { get; set; }
    }

    public class SADbContext : DbContext
    {
        /// <summary>
        /// The connection string is read from configuration under the name SADbContext.
        /// </summary>
        public SADbContext()
            : base("name=SADbContext")
        {
        }

        /// <summary>
        /// Throwing UnintentionalCodeFirstException stops Entity Framework from building a model by
        /// code-first conventions, so the model must come from the named connection string.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<SADbFile> FileSet { get; set; }
        public virtual DbSet<SADbTask> TaskSet { get; set; }
        public virtual DbSet<SchemaInfos> SchemaInfos { get; set; }
    }
}
