// Stand-in part: the chips behind the bulk unit's UARTs (see Unit.cs). The CSR Bluetooth chip of
// the BLUETOOTH module answers BCSP packets, one per UART transfer and not SLIP-framed: link
// set-up on channel 1, BCCMD persistent-store keys on channel 2 (size 0x3006, get and set 0x7003,
// clear 0x500C) and DFU on channel 12. The BLE chip of the BLUETOOTH_LE module, reached through
// libbulkusb's uart_* calls, answers the command packets of BluetoothLE.cs (the TI ROM serial
// boot loader set). Both keep their keys, flash and firmware in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace BulkUnit
{
    /// <summary>A chip behind a UART; what it sends is read back piece by piece.</summary>
    public abstract class UartChip
    {
        readonly List<byte[]> m_output = new List<byte[]>();

        public abstract void Receive(byte[] data);

        protected void Send(byte[] data) { m_output.Add(data); }

        /// <summary>Up to count bytes of the first piece not yet read.</summary>
        public byte[] Take(int count)
        {
            if (m_output.Count == 0)
                return new byte[0];
            byte[] piece = m_output[0];
            m_output.RemoveAt(0);
            if (piece.Length > count)
            {
                m_output.Insert(0, piece.Skip(count).ToArray());
                piece = piece.Take(count).ToArray();
            }
            return piece;
        }

        protected static ushort U16(byte[] b, int i) { return i + 1 < b.Length ? (ushort)(b[i] | (b[i + 1] << 8)) : (ushort)0; }
        protected static void Put(byte[] b, int i, ushort v) { b[i] = (byte)v; b[i + 1] = (byte)(v >> 8); }
    }

    /// <summary>The CSR Bluetooth chip.</summary>
    public class CsrChip : UartChip
    {
        static readonly byte[] SYNC = { 0xDA, 0xDC, 0xED, 0xED }, SYNC_RESP = { 0xAC, 0xAF, 0xEF, 0xEE };
        static readonly byte[] CONF = { 0xAD, 0xEF, 0xAC, 0xED }, CONF_RESP = { 0xDE, 0xAD, 0xD0, 0xD0 };
        const byte APP_IDLE = 0, DFU_IDLE = 2, DFU_DNLOAD_IDLE = 5;

        public readonly Dictionary<ushort, byte[]> PsKeys = new Dictionary<ushort, byte[]>();
        public byte[] Firmware = new byte[0];
        int m_txSeq;
        bool m_dfuMode, m_detached;
        byte m_dfuState = APP_IDLE;
        readonly List<byte> m_download = new List<byte>();

        public CsrChip(string serial)
        {
            PsKeys[0x0001] = new byte[] { 0x5B, 0x00, 0x9A, 0x7C, 0x1B, 0x00, 0x02, 0x00 };   // address 0002-1b-5b7c9a
            PsKeys[0x0108] = Encoding.ASCII.GetBytes("Bulk Unit\0");
            PsKeys[0x028B] = new byte[] { 1, 0, 7, 0 };                                        // version 1.7
            PsKeys[0x028C] = serial.SelectMany(c => new[] { (byte)c, (byte)0 }).ToArray();
            // Two paired phones: link keys and trusted-device entries.
            PsKeys[691] = new byte[20]; PsKeys[692] = new byte[20];
            PsKeys[9783] = new byte[8]; PsKeys[9784] = new byte[8];
        }

        public override void Receive(byte[] packet)
        {
            if (packet.Length < 4 || (byte)~(packet[0] + packet[1] + packet[2]) != packet[3])
                return;
            int length = (packet[1] >> 4) | (packet[2] << 4);
            if (packet.Length < 4 + length)
                return;
            if ((packet[0] & 0x40) != 0 && (packet.Length < 6 + length || Crc(packet, 4 + length) != ((packet[4 + length] << 8) | packet[5 + length])))
                return;
            bool reliable = (packet[0] & 0x80) != 0;
            int seq = packet[0] & 0x07, channel = packet[1] & 0x0F;
            byte[] payload = packet.Skip(4).Take(length).ToArray();

            byte[] reply = null;
            if (channel == 1)
            {
                if (payload.SequenceEqual(SYNC)) { m_txSeq = 0; Reply(false, 1, 0, SYNC_RESP); }
                else if (payload.SequenceEqual(CONF)) Reply(false, 1, 0, CONF_RESP);
            }
            else if (reliable && channel == 2)
                reply = Bccmd(payload);
            else if (reliable && channel == 12)
                reply = Dfu(payload);
            if (reply != null)
                Reply(true, channel, (seq + 1) & 7, reply);
        }

        byte[] Bccmd(byte[] cmd)
        {
            if (cmd.Length < 18)
                return null;
            ushort varid = U16(cmd, 6), key = U16(cmd, 10), words = U16(cmd, 12), status = 0;
            byte[] rsp = (byte[])cmd.Clone(), value;
            bool known = PsKeys.TryGetValue(key, out value);
            switch (varid)
            {
                case 0x3006:                                                                   // key size in words
                    if (known) Put(rsp, 12, (ushort)((value.Length + 1) / 2)); else status = 3;   // NO_VALUE
                    break;
                case 0x7003:
                    if (U16(cmd, 0) == 2) PsKeys[key] = cmd.Skip(16).Take(words * 2).ToArray();   // SETREQ
                    else if (known) Array.Copy(value, 0, rsp, 16, Math.Min(value.Length, Math.Min(words * 2, rsp.Length - 16)));
                    else status = 3;
                    break;
                case 0x500C: PsKeys.Remove(key); break;
                case 0x4002: return null;                                                      // warm reset: no answer
                default: status = 1; break;                                                    // NO_SUCH_VARID
            }
            Put(rsp, 0, 1);                                                                    // GETRESP
            Put(rsp, 8, status);
            return rsp;
        }

        /// <summary>DFU request (8-byte setup packet, then data); null where the chip resets instead of answering.</summary>
        byte[] Dfu(byte[] req)
        {
            if (req.Length < 8)
                return null;
            byte[] data = new byte[0];
            switch (req[1])
            {
                case 0: m_detached = true; break;                                              // DETACH
                case 1:                                                                        // DNLOAD
                    if (U16(req, 2) == 0) m_download.Clear();
                    if (U16(req, 6) == 0) { Firmware = m_download.ToArray(); m_dfuState = DFU_IDLE; }
                    else { m_download.AddRange(req.Skip(8)); m_dfuState = DFU_DNLOAD_IDLE; }
                    break;
                case 3: data = new byte[] { 0, 10, 0, 0, m_dfuState, 0 }; break;              // GETSTATUS
                case 4: case 6: m_dfuState = m_dfuMode ? DFU_IDLE : APP_IDLE; break;          // CLRSTATUS, ABORT
                case 5: data = new byte[] { m_dfuState }; break;                              // GETSTATE
                case 7:                                                                        // RESET
                    m_dfuMode = m_detached;
                    m_detached = false;
                    m_dfuState = m_dfuMode ? DFU_IDLE : APP_IDLE;
                    return null;
                case 8:                                                                        // GETDEVICE
                    data = new byte[12];
                    Put(data, 0, (ushort)(m_dfuMode ? 0xFE : 0xE0)); Put(data, 2, 1); Put(data, 4, (ushort)(m_dfuMode ? 0 : 1));
                    Put(data, 6, 0x0A12); Put(data, 8, 0x0001); Put(data, 10, 0x0107);
                    break;
                case 9: data = new byte[6]; Put(data, 0, 0x0B); Put(data, 2, 1000); Put(data, 4, 1023); break;   // GETFUNCT
            }
            byte[] reply = new byte[4 + data.Length];
            Put(reply, 2, (ushort)data.Length);
            data.CopyTo(reply, 4);
            return reply;
        }

        void Reply(bool reliable, int channel, int ack, byte[] payload)
        {
            byte[] packet = new byte[payload.Length + 6];
            packet[0] = (byte)(0x40 | (ack << 3) | (reliable ? 0x80 | m_txSeq : 0));
            if (reliable)
                m_txSeq = (m_txSeq + 1) & 7;
            packet[1] = (byte)(((payload.Length & 0x0F) << 4) | channel);
            packet[2] = (byte)(payload.Length >> 4);
            packet[3] = (byte)~(packet[0] + packet[1] + packet[2]);
            payload.CopyTo(packet, 4);
            ushort crc = Crc(packet, payload.Length + 4);
            packet[payload.Length + 4] = (byte)(crc >> 8);
            packet[payload.Length + 5] = (byte)crc;
            Send(packet);
        }

        /// <summary>BCSP CRC: CRC-CCITT computed least significant bit first from 0xFFFF, bit-reversed.</summary>
        static ushort Crc(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++) crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0x8408 : crc >> 1);
            }
            ushort rev = 0;
            for (int bit = 0; bit < 16; bit++) { rev = (ushort)((rev << 1) | (crc & 1)); crc >>= 1; }
            return rev;
        }
    }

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
