/*
 * Downloads the update installer on a BackgroundWorker thread, forwarding progress to the shared
 * progressForm. On completion it closes the form and launches the file at installerPath. A
 * download error or a failed launch is logged and shown in an error box. ThisAddIn_Startup sets
 * both static fields before starting the worker.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using log4net;

namespace BrileTor
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// args.Argument is the download URL that ThisAddIn_Startup passes to RunWorkerAsync.
        /// </summary>
        public static void downloadVSTOInstaller(object o, DoWorkEventArgs args)
        {
            using (var client = new WebClient())
            {
                client.DownloadProgressChanged += delegate (object sender, DownloadProgressChangedEventArgs progressChangedEventArgs)
                {
                    progressForm.DownloadProgressChanged(sender, progressChangedEventArgs);
                };
                client.DownloadFileCompleted += delegate (object sender, AsyncCompletedEventArgs eventArgs)
                {
                    progressForm.Close();
                    try
                    {
                        // Rethrowing sends a failed download into the same catch as a failed
                        // Process.Start.
                        if (eventArgs.Error != null) throw eventArgs.Error;
                        Process.Start(installerPath);
                    }
                    catch (Exception e)
                    {
                        SAUtils.DebugError(e);
                        MessageBox.Show(string.Format("{0}\n{1}", Properties.Resources.Ribbon_Options_Update_Open_File_Failed, e.Message), Constants.SA_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                };

                // DownloadFileAsync returns at once; the result arrives only through the two
                // handlers above.
                client.DownloadFileAsync(new Uri((string)args.Argument), installerPath);
            }
        }
    }
}
