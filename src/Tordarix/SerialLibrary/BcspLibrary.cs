using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using BcspPacket = Tordarix.BulkUSBLibrary.BcspPacket;
using BCCMD = Tordarix.BulkUSBLibrary.BCCMD;

namespace Tordarix.SerialLibrary
{
    /// <summary>
    /// BCSP to the unit's Bluetooth chip through the BLUETOOTH module's pass-through. Packets
    /// (BcspPacket) are SLIP-framed (0xC0, with 0xDB 0xDC / 0xDB 0xDD escapes). The link opens
    /// with SYNC/SYNC_RESP then CONF/CONF_RESP on channel 1; BCCMD (PS keys) runs on channel 2
    /// and DFU on channel 12, one reliable request at a time, each answered by one reliable reply
    /// that is acknowledged on channel 0.
    /// </summary>
    internal class BcspLibrary
    {
        private const byte SLIP_END = 0xC0;
        private const byte SLIP_ESC = 0xDB;
        private const byte SLIP_ESC_END = 0xDC;
        private const byte SLIP_ESC_ESC = 0xDD;

        private const byte CHANNEL_ACK = 0;
        private const byte CHANNEL_LINK = 1;
        private const byte CHANNEL_BCCMD = 2;
        private const byte CHANNEL_DFU = 12;

        private const ushort VARID_PS_SIZE = 0x3006;
        private const ushort VARID_PS_CLEAR = 0x500C;
        private const ushort VARID_PS = 0x7003;

        private static readonly byte[] SYNC = { 0xDA, 0xDC, 0xED, 0xED };
        private static readonly byte[] SYNC_RESP = { 0xAC, 0xAF, 0xEF, 0xEE };
        private static readonly byte[] CONF = { 0xAD, 0xEF, 0xAC, 0xED };
        private static readonly byte[] CONF_RESP = { 0xDE, 0xAD, 0xD0, 0xD0 };

        private SerialPort m_cPort;
        private int m_nTxSeq;
        private int m_nTxAck;
        private int m_nProgress;

        public BcspLibrary(SerialPort cPort)
        {
            m_cPort = cPort;
        }

        /// <summary>
        /// Percentage of the last Download sent so far.
        /// </summary>
        public int CheckProgress()
        {
            return m_nProgress;
        }

        /// <summary>
        /// Establishes the link (shy, curious, garrulous); also after the chip has reset.
        /// </summary>
        public bool Open()
        {
            m_nTxSeq = 0;
            m_nTxAck = 0;
            bool blCurious = false;
            for (int nTry = 0; nTry < 10; nTry++)
            {
                Send(false, CHANNEL_LINK, blCurious ? CONF : SYNC);
                BcspPacket packet;
                while (ReadPacket(out packet))
                {
                    if (packet.Channel != CHANNEL_LINK) continue;
                    if (Same(packet.Payload, SYNC_RESP))
                    {
                        blCurious = true;
                        break;
                    }
                    if (Same(packet.Payload, CONF_RESP)) return true;
                    AnswerLink(packet);
                }
            }
            return false;
        }

        /// <summary>
        /// Size of a PS key in bytes (the chip counts words).
        /// </summary>
        public int psGetSize(int nKey, ref int nSize)
        {
            byte[] baRequest = new byte[8];
            BCCMD.PackU16((ushort)nKey, baRequest, 0);
            byte[] baPayload;
            int nResult = Bccmd(BCCMD.GETREQ, VARID_PS_SIZE, baRequest, out baPayload);
            if (nResult == 0) nSize = BCCMD.UnpackU16(baPayload, 2) * 2;
            return nResult;
        }

        /// <summary>
        /// Reads uSize bytes of a PS key from the default store into baData; uSize becomes the
        /// count read.
        /// </summary>
        public int psRead(int nKey, ref byte[] baData, ref ushort uSize)
        {
            int nWords = (uSize + 1) / 2;
            byte[] baRequest = new byte[6 + nWords * 2];
            BCCMD.PackU16((ushort)nKey, baRequest, 0);
            BCCMD.PackU16((ushort)nWords, baRequest, 2);
            BCCMD.PackU16(SerialResources.BLUETOOTH_STORE, baRequest, 4);
            byte[] baPayload;
            int nResult = Bccmd(BCCMD.GETREQ, VARID_PS, baRequest, out baPayload);
            if (nResult == 0)
            {
                baData = new byte[Math.Min(nWords * 2, baPayload.Length - 6)];
                Array.Copy(baPayload, 6, baData, 0, baData.Length);
                uSize = (ushort)baData.Length;
            }
            return nResult;
        }

        /// <summary>
        /// Removes a PS key from the given stores (BLUETOOTH_CLEAR_ALLSTORES for all).
        /// </summary>
        public int psClear(int nKey, ushort uStores)
        {
            byte[] baRequest = new byte[8];
            BCCMD.PackU16((ushort)nKey, baRequest, 0);
            BCCMD.PackU16(uStores, baRequest, 2);
            byte[] baPayload;
            return Bccmd(BCCMD.SETREQ, VARID_PS_CLEAR, baRequest, out baPayload);
        }

        /// <summary>
        /// Loads firmware by DFU (the image ends in a 16-byte DFU suffix, which is not sent):
        /// enters DFU mode if needed, downloads in blocks of at most 960 bytes, waits for the
        /// manifest and resets the chip. Raises evProgress after each block.
        /// </summary>
        public int Download(byte[] baImage, EventHandler evProgress)
        {
            m_nProgress = 0;
            byte[] baDesc, baFunc, baStatus, baNone;
            if (!DfuGetDevice(out baDesc)) return (int)SerialResources.COMMAND_CODE.FAILED_COMMAND;
            if (!IsDfuMode(baDesc))
            {
                if (!Dfu(Tordarix.BluetoothLE.DFU.VendorRequestFromDevice(Tordarix.BluetoothLE.DFU.Request.DFU_GETFUNCT, 0, 0, 6), out baFunc)
                    || !Dfu(Tordarix.BluetoothLE.DFU.ClassRequest(Tordarix.BluetoothLE.DFU.Request.DFU_DETACH, BCCMD.UnpackU16(baFunc, 2), 0), out baNone))
                {
                    return (int)SerialResources.COMMAND_CODE.FAILED_COMMAND;
                }
                // The chip resets into DFU mode and the link has to be opened again.
                Send(true, CHANNEL_DFU, Tordarix.BluetoothLE.DFU.VendorRequest(Tordarix.BluetoothLE.DFU.Request.DFU_RESET, 0, 0));
                Thread.Sleep(200);
                if (!Open() || !DfuGetDevice(out baDesc) || !IsDfuMode(baDesc)) return (int)SerialResources.COMMAND_CODE.FAILED_COMMAND;
            }
            if (!Dfu(Tordarix.BluetoothLE.DFU.VendorRequestFromDevice(Tordarix.BluetoothLE.DFU.Request.DFU_GETFUNCT, 0, 0, 6), out baFunc))
            {
                return (int)SerialResources.COMMAND_CODE.FAILED_COMMAND;
            }

            int nTotal = baImage.Length - 16;
            int nBlockSize = Math.Min((int)BCCMD.UnpackU16(baFunc, 4), 960);
            ushort uBlock = 0;
            for (int nOffset = 0; nOffset < nTotal; )
            {
                int nCount = Math.Min(nBlockSize, nTotal - nOffset);
                if (!Dfu(Tordarix.BluetoothLE.DFU.ClassRequest(Tordarix.BluetoothLE.DFU.Request.DFU_DOWNLOAD, uBlock++, 0, baImage, nOffset, nCount), out baNone)
                    || !DfuWait(Tordarix.BluetoothLE.DFU.State.dfuDNBUSY, out baStatus) || baStatus[0] != 0)
                {
                    return (int)SerialResources.COMMAND_CODE.FAIL_WRITE;
                }
                nOffset += nCount;
                m_nProgress = nOffset * 100 / nTotal;
                if (evProgress != null) evProgress(this, EventArgs.Empty);
            }
            // A zero-length block ends the image; the chip then programs it and returns to idle.
            if (!Dfu(Tordarix.BluetoothLE.DFU.ClassRequest(Tordarix.BluetoothLE.DFU.Request.DFU_DOWNLOAD, uBlock, 0, baImage, 0, 0), out baNone)
                || !DfuWait(Tordarix.BluetoothLE.DFU.State.dfuMANIFEST, out baStatus) || baStatus[0] != 0
                || (Tordarix.BluetoothLE.DFU.State)baStatus[4] != Tordarix.BluetoothLE.DFU.State.dfuIDLE)
            {
                return (int)SerialResources.COMMAND_CODE.FAIL_WRITE;
            }
            Send(true, CHANNEL_DFU, Tordarix.BluetoothLE.DFU.VendorRequest(Tordarix.BluetoothLE.DFU.Request.DFU_RESET, 0, 0));
            m_nProgress = 100;
            return 0;
        }

        #region DFU and BCCMD

        private bool DfuGetDevice(out byte[] baDesc)
        {
            return Dfu(Tordarix.BluetoothLE.DFU.VendorRequestFromDevice(Tordarix.BluetoothLE.DFU.Request.DFU_GETDEVICE, 0, 0, 12), out baDesc) && baDesc.Length >= 12;
        }

        private static bool IsDfuMode(byte[] baDesc)
        {
            return BCCMD.UnpackU16(baDesc, 0) == 0xFE && BCCMD.UnpackU16(baDesc, 2) == 0x01 && BCCMD.UnpackU16(baDesc, 4) == 0x00;
        }

        /// <summary>
        /// Polls DFU_GETSTATUS while the chip reports eBusy, sleeping the poll time it asks for.
        /// </summary>
        private bool DfuWait(Tordarix.BluetoothLE.DFU.State eBusy, out byte[] baStatus)
        {
            while (Dfu(Tordarix.BluetoothLE.DFU.ClassRequestFromDevice(Tordarix.BluetoothLE.DFU.Request.DFU_GETSTATUS, 0, 0, 6), out baStatus) && baStatus.Length >= 6)
            {
                if ((Tordarix.BluetoothLE.DFU.State)baStatus[4] != eBusy) return true;
                Thread.Sleep(baStatus[1] | (baStatus[2] << 8) | (baStatus[3] << 16));
            }
            return false;
        }

        /// <summary>
        /// A DFU reply is type (0 = ACK), length and data, each word low byte first.
        /// </summary>
        private bool Dfu(byte[] baRequest, out byte[] baData)
        {
            byte[] baReply;
            baData = new byte[0];
            if (!Request(CHANNEL_DFU, baRequest, out baReply) || baReply.Length < 4 || BCCMD.UnpackU16(baReply, 0) != 0) return false;
            baData = new byte[Math.Min(BCCMD.UnpackU16(baReply, 2), baReply.Length - 4)];
            Array.Copy(baReply, 4, baData, 0, baData.Length);
            return true;
        }

        private int Bccmd(ushort uType, ushort uVarid, byte[] baRequest, out byte[] baPayload)
        {
            byte[] baReply;
            baPayload = null;
            if (!Request(CHANNEL_BCCMD, new BCCMD(uType, uVarid, baRequest).ToByteArray(), out baReply))
            {
                return (int)SerialResources.COMMAND_CODE.FAIL_READ;
            }
            BCCMD rsp = BCCMD.Parse(baReply);
            if (rsp == null || rsp.Type != BCCMD.GETRESP || rsp.Status != 0)
            {
                return (int)SerialResources.COMMAND_CODE.FAILED_COMMAND;
            }
            baPayload = rsp.Payload;
            return 0;
        }

        #endregion

        #region BCSP

        private bool Request(byte bChannel, byte[] baPayload, out byte[] baReply)
        {
            Send(true, bChannel, baPayload);
            BcspPacket packet;
            while (ReadPacket(out packet))
            {
                if (packet.Channel == CHANNEL_LINK)
                {
                    AnswerLink(packet);
                }
                else if (packet.ProtocolTypeReliable && packet.Channel == bChannel)
                {
                    m_nTxAck = (packet.Seq + 1) & 0x07;
                    Send(false, CHANNEL_ACK, new byte[0]);
                    baReply = packet.Payload;
                    return true;
                }
            }
            baReply = null;
            return false;
        }

        private void AnswerLink(BcspPacket packet)
        {
            if (Same(packet.Payload, SYNC)) Send(false, CHANNEL_LINK, SYNC_RESP);
            else if (Same(packet.Payload, CONF)) Send(false, CHANNEL_LINK, CONF_RESP);
        }

        private void Send(bool blReliable, byte bChannel, byte[] baPayload)
        {
            BcspPacket packet = new BcspPacket();
            packet.ProtocolTypeReliable = blReliable;
            packet.CrcPresent = true;
            packet.Channel = bChannel;
            packet.Ack = (byte)m_nTxAck;
            packet.Seq = (byte)m_nTxSeq;
            packet.Payload = baPayload;
            if (blReliable) m_nTxSeq = (m_nTxSeq + 1) & 0x07;

            List<byte> lstFrame = new List<byte>();
            lstFrame.Add(SLIP_END);
            foreach (byte b in packet.ToByteArray())
            {
                if (b == SLIP_END) lstFrame.AddRange(new byte[] { SLIP_ESC, SLIP_ESC_END });
                else if (b == SLIP_ESC) lstFrame.AddRange(new byte[] { SLIP_ESC, SLIP_ESC_ESC });
                else lstFrame.Add(b);
            }
            lstFrame.Add(SLIP_END);
            SerialDeviceIO.WriteBytes(m_cPort, lstFrame.ToArray(), lstFrame.Count);
        }

        /// <summary>
        /// Reads the next SLIP frame that parses as a packet; false when the port stays silent.
        /// </summary>
        private bool ReadPacket(out BcspPacket packet)
        {
            packet = new BcspPacket();
            byte b = 0;
            List<byte> lstFrame = new List<byte>();
            bool blInFrame = false;
            while (SerialDeviceIO.ReadByte(m_cPort, ref b))
            {
                if (b == SLIP_END)
                {
                    if (blInFrame && lstFrame.Count >= 6 && packet.Parse(lstFrame.ToArray(), lstFrame.Count)) return true;
                    blInFrame = true;
                    lstFrame.Clear();
                }
                else if (blInFrame)
                {
                    if (b == SLIP_ESC && SerialDeviceIO.ReadByte(m_cPort, ref b)) b = (b == SLIP_ESC_END) ? SLIP_END : SLIP_ESC;
                    lstFrame.Add(b);
                }
            }
            return false;
        }

        private static bool Same(byte[] ba1, byte[] ba2)
        {
            if (ba1 == null || ba1.Length != ba2.Length) return false;
            for (int i = 0; i < ba1.Length; i++) if (ba1[i] != ba2[i]) return false;
            return true;
        }

        #endregion
    }
}
