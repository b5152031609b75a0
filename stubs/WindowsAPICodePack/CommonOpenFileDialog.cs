// Stand-in for the Windows API Code Pack's CommonOpenFileDialog: only the members Ribbon uses,
// shown as WinForms' FolderBrowserDialog (or OpenFileDialog when IsFolderPicker is false).
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs {
    public enum CommonFileDialogResult { None = 0, Ok = 1, Cancel = 2 }

    public class CommonOpenFileDialog {
        public string Title { get; set; }
        public bool IsFolderPicker { get; set; }
        // The chosen folder (or file) after ShowDialog returned Ok.
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog() {
            if (IsFolderPicker) {
                using (var dialog = new FolderBrowserDialog { Description = Title ?? "", SelectedPath = FileName ?? "" }) {
                    // Mono's dialog can return OK with no folder (e.g. Desktop chosen): that is no choice.
                    if (dialog.ShowDialog() != DialogResult.OK || dialog.SelectedPath == "") return CommonFileDialogResult.Cancel;
                    FileName = dialog.SelectedPath;
                }
            } else {
                using (var dialog = new OpenFileDialog { Title = Title ?? "" }) {
                    if (dialog.ShowDialog() != DialogResult.OK) return CommonFileDialogResult.Cancel;
                    FileName = dialog.FileName;
                }
            }
            return CommonFileDialogResult.Ok;
        }
    }
}
