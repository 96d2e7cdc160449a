using System;
using System.ComponentModel;
using System.Windows.Forms;
using Tordarix.BulkUSBLibrary;
using Tordarix.SerialLibrary;

namespace Detector_Tools
{
    /// <summary>
    /// The parts of the main window's jobs that can only work through a unit's link or the web
    /// services. They are not written yet and throw NotImplementedException; a worker's exception
    /// reaches its completed handler, which reports it.
    /// </summary>
    public partial class ToolsMainForm : Form
    {
        private static NotImplementedException NotWritten(string what)
        {
            return new NotImplementedException(what + " is not written yet.");
        }

        #region Unit

        /// <summary>
        /// Reads the connected unit's device type, serial number, processor versions and record
        /// geometry into DeviceType, m_strCompleteSN, CurrentVersion, Processors and the record sizes,
        /// and shows its picture.
        /// </summary>
        private void IdentifyDevice() { throw NotWritten("Identifying the connected unit"); }

        /// <summary>Writes the settings page to the unit: a bulk unit takes its preferences.</summary>
        private void SetUnitSettings()
        {
            if (cBulkUSB.Connected)
            {
                SetBulkUSBSettings();
                return;
            }
            throw NotWritten("Writing the settings bytes of a serial or HID unit");
        }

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

        #endregion

        #region Location records

        /// <summary>Decrypts the record at the offset into Record; returns its MarkerType.</summary>
        private byte DecryptRecord(ref byte[] Data, int Offset, ref byte[] Record) { throw NotWritten("Decrypting a location record"); }
        private byte DecryptRecord(byte Version, ref byte[] Data, int Offset, ref byte[] Record) { throw NotWritten("Decrypting a police data record"); }
        /// <summary>The raw marker byte of the record at the offset.</summary>
        private byte GetMarkerType(ref byte[] Data, int Offset) { throw NotWritten("Reading a record's marker"); }
        /// <summary>The number of valid records in a location file's data, or a negative code.</summary>
        private int VerifyRecordData(ref byte[] Data) { throw NotWritten("Checking a location file's records"); }

        #endregion

        #region Versions and files from the web services

        private bool GetCurrentIQVersions() { throw NotWritten("Reading the PASSPORT iQ's versions and the newest ones"); }
        private bool GetCurrentSerialVersions() { throw NotWritten("Reading the newest versions for a serial unit"); }
        private bool GetCurrentBulkUSBVersions() { throw NotWritten("Reading the newest versions for a bulk unit"); }
        private void GetCurrentHidVersions() { throw NotWritten("Reading a HID unit's processors and the newest versions"); }
        private void GetVersionInfo() { throw NotWritten("Reading a HID unit's versions"); }
        private byte[] GetCurrentSerialFiles(SerialResources.PROCESSORS Processor) { throw NotWritten("Obtaining a serial unit's firmware"); }
        private byte[] GetCurrentBulkUSBFiles(BulkUSBProcessors Processor) { throw NotWritten("Obtaining a bulk unit's firmware"); }
        /// <summary>The newest location database for the unit's subscription (m_nDBValidationType).</summary>
        private byte[] GetDatabaseFile() { throw NotWritten("Obtaining the location database"); }

        #endregion

        #region Workers
        // Each completed handler shares the result codes of the same job on another link.

        private void UpdateIQFiles(object sender, DoWorkEventArgs e) { throw NotWritten("Updating the PASSPORT iQ"); }
        private void UpdateIQFilesCompleted(object sender, RunWorkerCompletedEventArgs e) { UpdateQiFilesCompleted(sender, e); }

        private void UpdateProcessors(object sender, DoWorkEventArgs e) { throw NotWritten("Updating a HID unit's processors"); }
        private void UpdateCompleted(object sender, RunWorkerCompletedEventArgs e) { UpdateQiFilesCompleted(sender, e); }

        private void DownloadRecords(object sender, DoWorkEventArgs e) { throw NotWritten("Downloading a HID unit's locations"); }
        private void DownloadCompleted(object sender, RunWorkerCompletedEventArgs e) { QiDownloadCompleted(sender, e); }

        private void NavdarDownloadRecords(object sender, DoWorkEventArgs e) { throw NotWritten("Downloading the PASSPORT iQ's locations"); }
        private void NavdarDownloadCompleted(object sender, RunWorkerCompletedEventArgs e) { QiDownloadCompleted(sender, e); }

        private void NavdarEraseRecords(object sender, DoWorkEventArgs e) { throw NotWritten("Erasing the PASSPORT iQ's locations"); }
        private void NavdarEraseCompleted(object sender, RunWorkerCompletedEventArgs e) { QiEraseCompleted(sender, e); }

        private void BulkUSBEraseRecords(object sender, DoWorkEventArgs e) { throw NotWritten("Erasing a bulk unit's locations"); }
        private void BulkUSBEraseCompleted(object sender, RunWorkerCompletedEventArgs e) { QiEraseCompleted(sender, e); }

        #endregion
    }
}
