// Stand-in part: the CSR Bluetooth chip behind a unit's BLUETOOTH module (see Unit.cs, and the
// serial unit's Bluetooth.cs, which frames its packets in SLIP). It answers BCSP packets: link
// set-up on channel 1, BCCMD persistent-store keys on channel 2 (size 0x3006, get and set 0x7003,
// clear 0x500C) and DFU on channel 12, keeping its keys and firmware in memory.
using System;
using System.Collections.Generic;
using System.Linq;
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
        readonly byte m_minor;

        /// <summary>A chip of the unit's serial number, with its friendly name and firmware version 1.minor.</summary>
        public CsrChip(string serial, string name = "Bulk Unit", byte minor = 7)
        {
            m_minor = minor;
            PsKeys[0x0001] = new byte[] { 0x5B, 0x00, 0x9A, 0x7C, 0x1B, 0x00, 0x02, 0x00 };   // address 0002-1b-5b7c9a
            PsKeys[0x0108] = Encoding.ASCII.GetBytes(name + "\0");
            PsKeys[0x028B] = new byte[] { 1, 0, minor, 0 };                                    // version 1.minor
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
                    Put(data, 6, 0x0A12); Put(data, 8, 0x0001); Put(data, 10, (ushort)(0x0100 | m_minor));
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
}
