// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.Dialogs): the common open
// dialog. A folder picker is handed on to the Windows Forms FolderBrowserDialog, a file picker to
// the WPF OpenFileDialog.
namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public class CommonOpenFileDialog
    {
        public bool IsFolderPicker { get; set; }

        public string Title { get; set; }

        public string InitialDirectory { get; set; }

        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                using (var dialog = new System.Windows.Forms.FolderBrowserDialog())
                {
                    dialog.Description = Title;
                    dialog.SelectedPath = InitialDirectory;
                    if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return CommonFileDialogResult.Cancel;
                    FileName = dialog.SelectedPath;
                    return CommonFileDialogResult.Ok;
                }
            }

            var fileDialog = new Microsoft.Win32.OpenFileDialog { Title = Title, InitialDirectory = InitialDirectory };
            if (fileDialog.ShowDialog() != true)
                return CommonFileDialogResult.Cancel;
            FileName = fileDialog.FileName;
            return CommonFileDialogResult.Ok;
        }
    }

    public enum CommonFileDialogResult
    {
        Ok,
        Cancel
    }
}
