// Stand-in for Microsoft's WindowsAPICodePack: only the members ProductionProgrammer calls, handing
// on to WPF's Microsoft.Win32.OpenFolderDialog.
using Microsoft.Win32;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2,
    }

    public class CommonOpenFileDialog
    {
        public string InitialDirectory { get; set; }
        public string DefaultFileName { get; set; }
        public bool IsFolderPicker { get; set; }
        public string FileName { get; private set; }

        /// <summary>
        /// Shows the folder dialog (this stand-in picks folders only), starting in
        /// InitialDirectory with DefaultFileName proposed.
        /// </summary>
        public CommonFileDialogResult ShowDialog()
        {
            var dialog = new OpenFolderDialog
            {
                InitialDirectory = InitialDirectory,
                FolderName = System.IO.Path.Combine(InitialDirectory ?? "", DefaultFileName ?? ""),
            };
            if (dialog.ShowDialog() != true)
            {
                return CommonFileDialogResult.Cancel;
            }
            FileName = dialog.FolderName;
            return CommonFileDialogResult.Ok;
        }
    }
}
