// Stand-in part: the Bluetooth chip behind the unit's BLUETOOTH module, the bulk unit's CSR chip
// (stubs/BulkUnit/CsrChip.cs: BCSP link set-up, BCCMD persistent-store keys, DFU) with its
// packets framed in SLIP on the serial line.
using System.Collections.Generic;
using BulkUnit;

namespace SerialUnit
{
    class Bluetooth
    {
        readonly Pty m_pty;
        readonly CsrChip m_chip;

        public Bluetooth(Pty pty, string serial)
        {
            m_pty = pty;
            m_chip = new CsrChip(serial, "Tordarix Unit", 5);
        }

        /// <summary>Handles one SLIP frame (without its 0xC0 delimiters) and sends the chip's answers framed.</summary>
        public void Frame(byte[] frame)
        {
            m_chip.Receive(frame);
            for (byte[] packet; (packet = m_chip.Take(int.MaxValue)).Length > 0; )
            {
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
        }
    }
}
