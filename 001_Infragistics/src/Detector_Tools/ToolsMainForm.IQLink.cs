using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Detector_Tools
{
    /// <summary>The PASSPORT iQ (NavDar) link's part of the main window's jobs.</summary>
    public partial class ToolsMainForm : Form
    {
        private void IdentifyIQDevice() { throw NotWritten("Identifying the connected PASSPORT iQ"); }
        private bool GetCurrentIQVersions() { throw NotWritten("Reading the PASSPORT iQ's versions and the newest ones"); }

        private void UpdateIQFiles(object sender, DoWorkEventArgs e) { throw NotWritten("Updating the PASSPORT iQ"); }
        private void UpdateIQFilesCompleted(object sender, RunWorkerCompletedEventArgs e) { UpdateQiFilesCompleted(sender, e); }

        private void NavdarDownloadRecords(object sender, DoWorkEventArgs e) { throw NotWritten("Downloading the PASSPORT iQ's locations"); }
        private void NavdarDownloadCompleted(object sender, RunWorkerCompletedEventArgs e) { QiDownloadCompleted(sender, e); }

        private void NavdarEraseRecords(object sender, DoWorkEventArgs e) { throw NotWritten("Erasing the PASSPORT iQ's locations"); }
        private void NavdarEraseCompleted(object sender, RunWorkerCompletedEventArgs e) { QiEraseCompleted(sender, e); }
    }
}
