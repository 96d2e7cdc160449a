using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Detector_Tools
{
    /// <summary>The HID (Passport, M3) link's part of the main window's jobs.</summary>
    public partial class ToolsMainForm : Form
    {
        private void IdentifyHidDevice() { throw NotWritten("Identifying the connected HID unit"); }
        private void SetHidUnitSettings() { throw NotWritten("Writing the settings bytes of a HID unit"); }

        private bool ValidateHidAntenna() { throw NotWritten("Checking a HID unit's antenna"); }
        private bool ValidateHidReceiver() { throw NotWritten("Checking a HID unit's receiver"); }
        private byte WhichM3Mode() { throw NotWritten("Reading the HID unit's M3 mode"); }
        private byte EnterM3Mode(byte Mode) { throw NotWritten("Switching the HID unit's M3 mode"); }
        private void PutChar(byte Data) { throw NotWritten("Sending a byte over the M3 link"); }
        private void PutChar(byte[] Data, int Length) { throw NotWritten("Sending bytes over the M3 link"); }
        private byte[] GetChar() { throw NotWritten("Reading a byte from the M3 link"); }
        private void Flush() { throw NotWritten("Flushing the M3 link"); }
        private byte WaitForEcho() { throw NotWritten("Waiting for the M3 link's echo"); }
        private byte[] ReadSignature(byte Register) { throw NotWritten("Reading a processor's signature"); }

        private void GetCurrentHidVersions() { throw NotWritten("Reading a HID unit's processors and the newest versions"); }
        private void GetVersionInfo() { throw NotWritten("Reading a HID unit's versions"); }

        private void UpdateProcessors(object sender, DoWorkEventArgs e) { throw NotWritten("Updating a HID unit's processors"); }
        private void UpdateCompleted(object sender, RunWorkerCompletedEventArgs e) { UpdateQiFilesCompleted(sender, e); }

        private void DownloadRecords(object sender, DoWorkEventArgs e) { throw NotWritten("Downloading a HID unit's locations"); }
        private void DownloadCompleted(object sender, RunWorkerCompletedEventArgs e) { QiDownloadCompleted(sender, e); }
    }
}
