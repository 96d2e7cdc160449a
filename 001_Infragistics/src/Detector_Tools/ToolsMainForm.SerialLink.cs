using System;
using System.ComponentModel;
using System.Windows.Forms;
using Tordarix.SerialLibrary;

namespace Detector_Tools
{
    // Location records, as a unit's location flash and the .loc files hold them (the serial and
    // HID links share the format). A record is LocationRecordSize bytes. Its last byte is the check
    // byte, the low 8 bits of the sum of the other plain bytes; the others are enciphered from the
    // end to the start with the rolling key of the location database's pointers
    // (CLocationManagement): the key's high byte starts as the plain check byte, its low byte as
    // 0x55, it steps four times before each byte, and each byte is XORed with its low byte; the
    // check byte is stored XOR 0xBA. Plain byte 0 is the record's kind, the MarkerType number
    // DecryptRecord returns: 0 a TrueLock location, 1 a location the driver marked, 2 a database
    // location, 4 a GPS zone, 8 to 10 GPS points, waypoints and locations. Plain byte 1 is its
    // marker type (GetMarkerType): 0xF5 red light camera, 0xF6 speed camera, 0xFE speed trap,
    // 0xFF other, 0xF4 average speed camera, 0xF7 red light and speed camera, 0xE9 HOV lane camera,
    // 0xEA reserved, 0xEB air patrol. Bytes 2 to 9 are the latitude and longitude (32-bit, low byte
    // first, units of 0.0000256 degrees); the rest belongs to the kind. An erased record (all 0xFF)
    // is 5 (FlashEnd): the end of the records, where the copy in the second bank is read instead;
    // a record that fails its check, a zeroed one or one of another kind is 3 (invalid).
    //
    // Police data records (version 2) are PoliceRecordSize bytes, enciphered and checked the same
    // way: latitude and longitude (24-bit, signed), heading, day counter (2), time of day (2),
    // speed, X band slots (3), K slots (2), Ka slots (3) and flags. DecryptRecord unpacks them to
    // the 23 bytes the police data export reads, with 32-bit latitude and longitude, and returns 7
    // (Config) for a good record.

    /// <summary>The serial link's part of the main window's jobs, and the location-record format.</summary>
    public partial class ToolsMainForm : Form
    {
        private const int LocationRecordSize = 24;
        private const int PoliceRecordSize = 22;

        private void IdentifySerialDevice() { throw NotWritten("Identifying the connected serial unit"); }
        private void SetSerialUnitSettings() { throw NotWritten("Writing the settings bytes of a serial unit"); }
        private bool GetCurrentSerialVersions() { throw NotWritten("Reading the newest versions for a serial unit"); }
        private byte[] GetCurrentSerialFiles(SerialResources.PROCESSORS Processor) { throw NotWritten("Obtaining a serial unit's firmware"); }

        /// <summary>Decrypts the record at the offset into Record; returns its MarkerType.</summary>
        private byte DecryptRecord(ref byte[] Data, int Offset, ref byte[] Record)
        {
            Record = UnpackRecord(Data, Offset, LocationRecordSize);
            switch (RecordState(Data, Offset, LocationRecordSize, Record))
            {
                case 0xFF:
                    return (byte)MarkerType.FlashEnd;
                case 0:
                    return Array.IndexOf(new byte[] { 0, 1, 2, 4, 8, 9, 10 }, Record[0]) >= 0 ? Record[0] : (byte)MarkerType.LaserCode;
                default:
                    return (byte)MarkerType.LaserCode;
            }
        }

        private byte DecryptRecord(byte Version, ref byte[] Data, int Offset, ref byte[] Record)
        {
            byte[] plain = UnpackRecord(Data, Offset, PoliceRecordSize);
            int state = RecordState(Data, Offset, PoliceRecordSize, plain);
            if (state == 0xFF)
                return (byte)MarkerType.FlashEnd;
            if (state != 0 || Version != 2)
                return (byte)MarkerType.LaserCode;
            Record = new byte[23];
            for (int i = 0; i < 2; i++)
            {
                Array.Copy(plain, i * 3, Record, i * 4, 3);
                Record[i * 4 + 3] = (byte)((plain[i * 3 + 2] & 0x80) != 0 ? 0xFF : 0);
            }
            Array.Copy(plain, 6, Record, 8, 15);
            return (byte)MarkerType.Config;
        }

        /// <summary>The raw marker byte of the record at the offset.</summary>
        private byte GetMarkerType(ref byte[] Data, int Offset)
        {
            return UnpackRecord(Data, Offset, LocationRecordSize)[1];
        }

        /// <summary>The number of valid records in a location file's data, or a negative code.</summary>
        private int VerifyRecordData(ref byte[] Data)
        {
            byte[] record = new byte[0];
            int count = 0;
            for (int offset = 0; offset + LocationRecordSize <= Data.Length; offset += LocationRecordSize, count++)
            {
                byte kind = DecryptRecord(ref Data, offset, ref record);
                if (kind != (byte)MarkerType.Blank && kind != (byte)MarkerType.Null)
                    return -1;
            }
            return count;
        }

        /// <summary>The record's bytes deciphered; its check byte plain.</summary>
        private static byte[] UnpackRecord(byte[] Data, int Offset, int Size)
        {
            byte[] plain = new byte[Size];
            Array.Copy(Data, Offset, plain, 0, Size);
            plain[Size - 1] ^= 0xBA;
            int key = (plain[Size - 1] << 8) | 0x55;
            for (int i = Size - 2; i >= 0; i--)
            {
                for (int n = 0; n < 4; n++)
                {
                    int high = key >> 8;
                    key = (key + 1) & 0xFFFF;
                    if ((((high << 3) ^ high) & 0x80) != 0)
                        key |= 1;
                }
                plain[i] ^= (byte)key;
            }
            return plain;
        }

        /// <summary>0xFF for an erased record, 0 for one whose check byte holds, 1 otherwise.</summary>
        private static int RecordState(byte[] Data, int Offset, int Size, byte[] Plain)
        {
            int erased = 0, zero = 0, sum = 0;
            for (int i = 0; i < Size; i++)
            {
                erased += Data[Offset + i] == 0xFF ? 1 : 0;
                zero += Data[Offset + i] == 0 ? 1 : 0;
                sum += i < Size - 1 ? Plain[i] : 0;
            }
            if (erased == Size)
                return 0xFF;
            return zero < Size && (sum & 0xFF) == Plain[Size - 1] ? 0 : 1;
        }
    }
}
