using System;
using System.IO.Ports;

namespace Tordarix.SerialLibrary
{
    /// <summary>
    /// XMODEM sender with 128-byte blocks: SOH, block number, its complement, 128 data bytes
    /// (the last block padded with 0x1A), then CRC-16/XMODEM (high byte first) when the receiver
    /// starts with 'C', or an 8-bit sum when it starts with NAK. EOT ends the transfer.
    /// </summary>
    internal class XModem
    {
        private const byte SOH = 0x01;
        private const byte EOT = 0x04;
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;
        private const byte CAN = 0x18;
        private const byte CTRLZ = 0x1A;
        private const int BLOCK_SIZE = 128;
        private const int MAX_RETRANS = 25;

        private string m_strPort;

        // Raised once for every block the receiver acknowledged.
        public event EventHandler PacketSent;

        public XModem(string strPort)
        {
            m_strPort = strPort;
        }

        /// <summary>
        /// Returns the number of bytes sent, or -1 when the receiver cancelled, -2 when it never
        /// asked for the transfer, -4 when a block was refused MAX_RETRANS times, -5 when EOT was
        /// not acknowledged.
        /// </summary>
        public int XmodemTransmit(byte[] src, int srcsz, ref SerialPort cPort)
        {
            bool blCrc = false;
            byte b = 0;
            int nTry;

            // Each ReadByte waits up to 3 port timeouts, so the receiver has about half a minute
            // to ask for the first block.
            for (nTry = 0; nTry < 16; nTry++)
            {
                if (SerialDeviceIO.ReadByte(cPort, ref b))
                {
                    if (b == 'C' || b == NAK) { blCrc = (b == 'C'); break; }
                    if (b == CAN) return -1;
                }
            }
            if (nTry == 16)
            {
                Cancel(cPort);
                Console.Write("XModem " + m_strPort + ": no start from the receiver\n");
                return -2;
            }

            byte bPacket = 1;
            int nSent = 0;
            byte[] baBlock = new byte[BLOCK_SIZE];
            while (nSent < srcsz)
            {
                int nCount = Math.Min(BLOCK_SIZE, srcsz - nSent);
                for (int i = 0; i < BLOCK_SIZE; i++) baBlock[i] = (i < nCount) ? src[nSent + i] : CTRLZ;

                byte[] baFrame = new byte[3 + BLOCK_SIZE + (blCrc ? 2 : 1)];
                baFrame[0] = SOH;
                baFrame[1] = bPacket;
                baFrame[2] = (byte)~bPacket;
                Array.Copy(baBlock, 0, baFrame, 3, BLOCK_SIZE);
                if (blCrc)
                {
                    ushort usCrc = CRC16.CalculateCRC(baBlock);
                    baFrame[3 + BLOCK_SIZE] = (byte)(usCrc >> 8);
                    baFrame[4 + BLOCK_SIZE] = (byte)usCrc;
                }
                else
                {
                    byte bSum = 0;
                    foreach (byte bData in baBlock) bSum += bData;
                    baFrame[3 + BLOCK_SIZE] = bSum;
                }

                bool blAcked = false;
                for (nTry = 0; nTry < MAX_RETRANS && !blAcked; nTry++)
                {
                    if (!SerialDeviceIO.WriteBytes(cPort, baFrame, baFrame.Length)) continue;
                    if (SerialDeviceIO.ReadByte(cPort, ref b))
                    {
                        if (b == ACK) blAcked = true;
                        else if (b == CAN) return -1;
                    }
                }
                if (!blAcked)
                {
                    Cancel(cPort);
                    return -4;
                }

                bPacket++;
                nSent += nCount;
                if (PacketSent != null) PacketSent(this, EventArgs.Empty);
            }

            for (nTry = 0; nTry < 10; nTry++)
            {
                SerialDeviceIO.WriteByte(cPort, EOT);
                if (SerialDeviceIO.ReadByte(cPort, ref b) && b == ACK) return nSent;
            }
            return -5;
        }

        private void Cancel(SerialPort cPort)
        {
            for (int i = 0; i < 3; i++) SerialDeviceIO.WriteByte(cPort, CAN);
        }
    }
}
