// Stand-in part: the chips behind the bulk unit's UARTs (see Unit.cs). The CSR Bluetooth chip of
// the BLUETOOTH module (CsrChip.cs) takes BCSP packets one per UART transfer, not SLIP-framed.
// The BLE chip of the BLUETOOTH_LE module, reached through libbulkusb's uart_* calls, answers the
// command packets of BluetoothLE.cs (the TI ROM serial boot loader set), keeping its flash in
// memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace BulkUnit
{
    /// <summary>
    /// The BLE chip: packets [size][checksum][command][data] (big-endian addresses) are answered
    /// 00 CC (ACK) or 00 33 (NAK); GET_STATUS then sends the status byte and MEMORY_READ the bytes
    /// read. Its configuration page at 0xC000 holds the version (two big-endian words at 0xC080)
    /// and the serial number (0xCE70).
    /// </summary>
    public class BleChip : UartChip
    {
        const byte ACK = 0xCC, NAK = 0x33, SUCCESS = 0x40, UNKNOWN_COMMAND = 0x41, INVALID_COMMAND = 0x42, INVALID_ADDRESS = 0x43;
        public readonly Flash Flash = new Flash(0x1000, 0x20000);
        byte m_status = SUCCESS;
        uint m_download;
        bool m_downloading;

        public BleChip(string serial)
        {
            Flash.Write(0xC080, new byte[] { 0, 0, 0, 1, 0, 0, 0, 2 });                     // version 1.2
            Flash.Write(0xCE70, Encoding.ASCII.GetBytes(serial));
        }

        public override void Receive(byte[] data)
        {
            // The host's ACK of what it read, and the auto-baud bytes, are not packets.
            if (data.Length < 3 || data[0] != data.Length)
                return;
            if ((byte)data.Skip(2).Sum(b => b) != data[1])
            {
                Send(new byte[] { 0, NAK });
                return;
            }
            byte[] args = data.Skip(3).ToArray();
            uint address = args.Length >= 4 ? (uint)(args[0] << 24 | args[1] << 16 | args[2] << 8 | args[3]) : uint.MaxValue;
            Send(new byte[] { 0, ACK });
            switch (data[2])
            {
                case 0x20: break;                                                                          // PING
                case 0x21: m_downloading = Flash.Holds(address, 1); m_download = address; m_status = m_downloading ? SUCCESS : INVALID_ADDRESS; break;
                case 0x23: Send(new[] { m_status }); break;                                                // GET_STATUS
                case 0x24:                                                                                 // SEND_DATA
                    m_status = !m_downloading ? INVALID_COMMAND : Flash.Holds(m_download, args.Length) ? SUCCESS : INVALID_ADDRESS;
                    if (m_status == SUCCESS) { Flash.Write(m_download, args); m_download += (uint)args.Length; }
                    break;
                case 0x26:                                                                                 // SECTOR_ERASE
                    m_status = Flash.Holds(address, 1) ? SUCCESS : INVALID_ADDRESS;
                    if (m_status == SUCCESS) Flash.Erase(address / 0x1000 * 0x1000, 0x1000);
                    break;
                case 0x2A:                                                                                 // MEMORY_READ
                    int count = args.Length >= 6 ? args[5] : 0;
                    m_status = Flash.Holds(address, count) ? SUCCESS : INVALID_ADDRESS;
                    if (m_status == SUCCESS) Send(Flash.Read(address, count));
                    break;
                case 0x2C: Flash.EraseAll(); m_status = SUCCESS; break;                                    // BANK_ERASE
                default: m_status = UNKNOWN_COMMAND; break;
            }
        }
    }

    /// <summary>Hands libbulkusb's uart_* calls (libbulkusb.c, which Mono finds as libbulkusb.so) to the unit.</summary>
    static class LibBulkUsb
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int WriteFn(IntPtr data, int length);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int ReadFn(IntPtr buffer, int length, int timeout);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)] delegate int SetFn(uint value);

        [DllImport("libbulkusb.dll")]
        static extern void bulkunit_attach(WriteFn write, ReadFn read, SetFn baudrate, SetFn mode);

        // Kept here so the collector leaves the callbacks alone.
        static WriteFn s_write;
        static ReadFn s_read;
        static SetFn s_set;

        public static void Attach(Unit unit)
        {
            s_write = (data, length) =>
            {
                byte[] bytes = new byte[length];
                Marshal.Copy(data, bytes, 0, length);
                return unit.UartLE(chip => chip.Receive(bytes)) ? length : 0;
            };
            s_read = (buffer, length, timeout) =>
            {
                byte[] piece = new byte[0];
                unit.UartLE(chip => piece = chip.Take(length));
                Marshal.Copy(piece, 0, buffer, piece.Length);
                return piece.Length;
            };
            s_set = value => unit.UartLE(chip => { }) ? 1 : 0;
            try
            {
                bulkunit_attach(s_write, s_read, s_set, s_set);
            }
            catch (DllNotFoundException)
            {
                // Without the library the BLE chip is out of reach, as without the vendor's.
            }
        }
    }
}
