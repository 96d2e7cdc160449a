using System;
using System.ComponentModel;
using System.Windows.Forms;
using Tordarix.BulkUSBLibrary;

namespace Detector_Tools
{
    /// <summary>The bulk USB link's part of the main window's jobs.</summary>
    public partial class ToolsMainForm : Form
    {
        private void IdentifyBulkUSBDevice() { throw NotWritten("Identifying the connected bulk unit"); }
        private bool GetCurrentBulkUSBVersions() { throw NotWritten("Reading the newest versions for a bulk unit"); }
        private byte[] GetCurrentBulkUSBFiles(BulkUSBProcessors Processor) { throw NotWritten("Obtaining a bulk unit's firmware"); }

        private void BulkUSBEraseRecords(object sender, DoWorkEventArgs e) { throw NotWritten("Erasing a bulk unit's locations"); }
        private void BulkUSBEraseCompleted(object sender, RunWorkerCompletedEventArgs e) { QiEraseCompleted(sender, e); }
    }
}
