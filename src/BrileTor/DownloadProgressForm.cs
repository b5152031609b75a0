using System.Net;
using System.Windows.Forms;

namespace BrileTor
{
    public partial class DownloadProgressForm : Form
    {
        /// <summary>
        /// Shows the installer download's progress; the download's events may come from another
        /// thread, so both calls run on this window's thread.
        /// </summary>
        public DownloadProgressForm()
        {
            InitializeComponent();
        }

        public void DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => DownloadProgressChanged(sender, e)));
                return;
            }
            progressBarDownload.Value = e.ProgressPercentage;
        }

        public new void Close()
        {
            if (InvokeRequired)
                BeginInvoke((MethodInvoker)base.Close);
            else
                base.Close();
        }
    }
}
