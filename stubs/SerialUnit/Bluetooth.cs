// Stand-in part: the Bluetooth chip behind the unit's BLUETOOTH module. It answers BCSP (SLIP
// frames, SYNC/CONF link set-up on channel 1), BCCMD persistent-store keys on channel 2 (size
// 0x3006, read 0x7003, clear 0x500C) and DFU on channel 12, keeping its keys and firmware in memory.
using System;
using System.Collections.Generic;

namespace SerialUnit
{
    class Bluetooth
    {
        static readonly byte[] SYNC = { 0xDA, 0xDC, 0xED, 0xED }, SYNC_RESP = { 0xAC, 0xAF, 0xEF, 0xEE };
        static readonly byte[] CONF = { 0xAD, 0xEF, 0xAC, 0xED }, CONF_RESP = { 0xDE, 0xAD, 0xD0, 0xD0 };
        const byte DFU_IDLE = 2, DFU_DNLOAD_IDLE = 5, APP_IDLE = 0;

        public readonly Dictionary<ushort, byte[]> PsKeys = new Dictionary<ushort, byte[]>();
        public byte[] Firmware = new byte[0];

        readonly Pty m_pty;
        int m_txSeq;
        bool m_dfuMode, m_detached;
        byte m_dfuState = APP_IDLE;
        readonly List<byte> m_download = new List<byte>();

        public Bluetooth(Pty pty, string serial)
        {
            m_pty = pty;
            PsKeys[0x0001] = new byte[] { 0x5B, 0x00, 0x9A, 0x7C, 0x1B, 0x00, 0x02, 0x00 };   // address 0002-1b-5b7c9a
            PsKeys[0x0108] = Text("Tordarix Unit\0");
            PsKeys[0x028B] = new byte[] { 1, 0, 5, 0 };                                        // version 1.05
            var sn = new List<byte>();
            foreach (char c in serial) { sn.Add((byte)c); sn.Add(0); }
            PsKeys[0x028C] = sn.ToArray();
            // Two paired phones: link keys and trusted-device entries.
            PsKeys[691] = new byte[20]; PsKeys[692] = new byte[20];
            PsKeys[9783] = new byte[8]; PsKeys[9784] = new byte[8];
        }

        static byte[] Text(string s)
        {
            if (s.Length % 2 != 0) s += "\0";
            return System.Text.Encoding.ASCII.GetBytes(s);
        }

        /// <summary>Handles one SLIP frame (without its 0xC0 delimiters).</summary>
        public void Frame(byte[] frame)
        {
            if (frame.Length < 4 || (byte)~(frame[0] + frame[1] + frame[2]) != frame[3]) return;
            int length = (frame[1] >> 4) | (frame[2] << 4);
            if (frame.Length < 4 + length) return;
            bool reliable = (frame[0] & 0x80) != 0;
            int seq = frame[0] & 0x07, channel = frame[1] & 0x0F;
            byte[] payload = new byte[length];
            Array.Copy(frame, 4, payload, 0, length);

            if (channel == 1)
            {
                if (Same(payload, SYNC)) { m_txSeq = 0; Send(false, 1, 0, SYNC_RESP); }
                else if (Same(payload, CONF)) Send(false, 1, 0, CONF_RESP);
            }
            else if (reliable && channel == 2)
            {
                Send(true, 2, (seq + 1) & 7, Bccmd(payload));
            }
            else if (reliable && channel == 12)
            {
                byte[] reply = Dfu(payload);
                if (reply != null) Send(true, 12, (seq + 1) & 7, reply);
            }
        }

        byte[] Bccmd(byte[] cmd)
        {
            byte[] rsp = (byte[])cmd.Clone();
            ushort varid = U16(cmd, 6), key = U16(cmd, 10), status = 0;
            byte[] value;
            bool known = PsKeys.TryGetValue(key, out value);
            if (varid == 0x3006 && known) Put(rsp, 12, (ushort)(value.Length / 2));
            else if (varid == 0x7003 && U16(cmd, 0) == 0 && known)
                Array.Copy(value, 0, rsp, 16, Math.Min(value.Length, Math.Min(U16(cmd, 12) * 2, rsp.Length - 16)));
            else if (varid == 0x500C) PsKeys.Remove(key);
            else status = (ushort)((varid == 0x3006 || varid == 0x7003) ? 3 : 1);   // NO_VALUE, NO_SUCH_VARID
            Put(rsp, 0, 1);          // GETRESP
            Put(rsp, 8, status);
            return rsp;
        }

        /// <summary>DFU request (8-byte setup packet, then data); null where the chip resets instead of answering.</summary>
        byte[] Dfu(byte[] req)
        {
            byte request = req[1];
            byte[] data = new byte[0];
            switch (request)
            {
                case 0: m_detached = true; break;                                      // DETACH
                case 1:                                                                // DNLOAD
                    if (U16(req, 2) == 0) m_download.Clear();
                    if (U16(req, 6) == 0) { Firmware = m_download.ToArray(); m_dfuState = DFU_IDLE; }
                    else { for (int i = 8; i < req.Length; i++) m_download.Add(req[i]); m_dfuState = DFU_DNLOAD_IDLE; }
                    break;
                case 3: data = new byte[] { 0, 10, 0, 0, m_dfuState, 0 }; break;          // GETSTATUS
                case 4: case 6: m_dfuState = m_dfuMode ? DFU_IDLE : APP_IDLE; break;      // CLRSTATUS, ABORT
                case 5: data = new byte[] { m_dfuState }; break;                          // GETSTATE
                case 7:                                                                // RESET
                    m_dfuMode = m_detached;
                    m_detached = false;
                    m_dfuState = m_dfuMode ? DFU_IDLE : APP_IDLE;
                    return null;
                case 8:                                                                // GETDEVICE
                    data = new byte[12];
                    Put(data, 0, (ushort)(m_dfuMode ? 0xFE : 0xE0)); Put(data, 2, 1); Put(data, 4, (ushort)(m_dfuMode ? 0 : 1));
                    Put(data, 6, 0x0A12); Put(data, 8, 0x0001); Put(data, 10, 0x0105);
                    break;
                case 9: data = new byte[6]; Put(data, 0, 0x0B); Put(data, 2, 1000); Put(data, 4, 1023); break;   // GETFUNCT
            }
            byte[] reply = new byte[4 + data.Length];
            Put(reply, 2, (ushort)data.Length);
            data.CopyTo(reply, 4);
            return reply;
        }

        void Send(bool reliable, int channel, int ack, byte[] payload)
        {
            byte[] packet = new byte[payload.Length + 6];
            packet[0] = (byte)(0x40 | (ack << 3) | (reliable ? 0x80 | m_txSeq : 0));
            if (reliable) m_txSeq = (m_txSeq + 1) & 7;
            packet[1] = (byte)(((payload.Length & 0x0F) << 4) | channel);
            packet[2] = (byte)(payload.Length >> 4);
            packet[3] = (byte)~(packet[0] + packet[1] + packet[2]);
            payload.CopyTo(packet, 4);
            ushort crc = BcspCrc(packet, payload.Length + 4);
            packet[payload.Length + 4] = (byte)(crc >> 8);
            packet[payload.Length + 5] = (byte)crc;

            var slip = new List<byte> { 0xC0 };
            foreach (byte b in packet)
            {
                if (b == 0xC0) slip.AddRange(new byte[] { 0xDB, 0xDC });
                else if (b == 0xDB) slip.AddRange(new byte[] { 0xDB, 0xDD });
                else slip.Add(b);
            }
            slip.Add(0xC0);
            m_pty.Write(slip.ToArray());
        }

        /// <summary>BCSP CRC: CRC-CCITT computed least significant bit first from 0xFFFF, sent bit-reversed.</summary>
        static ushort BcspCrc(byte[] data, int count)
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

        static ushort U16(byte[] b, int i) { return i + 1 < b.Length ? (ushort)(b[i] | (b[i + 1] << 8)) : (ushort)0; }
        static void Put(byte[] b, int i, ushort v) { b[i] = (byte)v; b[i + 1] = (byte)(v >> 8); }

        static bool Same(byte[] a, byte[] b)
        {
            if (a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++) if (a[i] != b[i]) return false;
            return true;
        }
    }
}
