using System;
using System.ComponentModel;
using System.Windows.Forms;
using Tordarix.SerialLibrary;

namespace Detector_Tools
{
    /// <summary>The serial link's part of the main window's jobs, and the location-record format.</summary>
    public partial class ToolsMainForm : Form
    {
        private void IdentifySerialDevice() { throw NotWritten("Identifying the connected serial unit"); }
        private void SetSerialUnitSettings() { throw NotWritten("Writing the settings bytes of a serial unit"); }
        private bool GetCurrentSerialVersions() { throw NotWritten("Reading the newest versions for a serial unit"); }
        private byte[] GetCurrentSerialFiles(SerialResources.PROCESSORS Processor) { throw NotWritten("Obtaining a serial unit's firmware"); }

        /// <summary>Decrypts the record at the offset into Record; returns its MarkerType.</summary>
        private byte DecryptRecord(ref byte[] Data, int Offset, ref byte[] Record) { throw NotWritten("Decrypting a location record"); }
        private byte DecryptRecord(byte Version, ref byte[] Data, int Offset, ref byte[] Record) { throw NotWritten("Decrypting a police data record"); }
        /// <summary>The raw marker byte of the record at the offset.</summary>
        private byte GetMarkerType(ref byte[] Data, int Offset) { throw NotWritten("Reading a record's marker"); }
        /// <summary>The number of valid records in a location file's data, or a negative code.</summary>
        private int VerifyRecordData(ref byte[] Data) { throw NotWritten("Checking a location file's records"); }
    }
}
