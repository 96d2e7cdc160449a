using System;
using System.Collections.Generic;
using Tordarix.BulkUSBLibrary;

namespace DetectorTools.Tests
{
    /// <summary>
    /// A bulk USB link whose in pipe returns what was written to its out pipe, and whose control
    /// requests unlock it; Install plugs it in as WinUsbStream's provider.
    /// </summary>
    class LoopbackTransport : IWinUsbTransport, IWinUsbProvider
    {
        public readonly List<byte[]> Written = new List<byte[]>();
        readonly Queue<byte[]> pending = new Queue<byte[]>();
        bool unlocked;

        public LoopbackTransport(string serialNumber) { SerialNumber = serialNumber; }

        public static LoopbackTransport Install(string serialNumber)
        {
            var link = new LoopbackTransport(serialNumber);
            WinUsbStream.Provider = link;
            return link;
        }

        public string[] FindDevices(Guid interfaceGuid) => new[] { @"\\?\USB#VID_22E3&PID_0030#loop" };
        public IWinUsbTransport Open(string devicePath) => this;

        public byte[] PipeIds => new byte[] { 0x81, 0x01 };
        public string SerialNumber { get; }
        public void SetPipeTimeout(byte pipeId, int milliseconds) { }

        public void Write(byte pipeId, byte[] buffer, int offset, int count)
        {
            var packet = new byte[count];
            Array.Copy(buffer, offset, packet, 0, count);
            Written.Add(packet);
            pending.Enqueue(packet);
        }

        public int Read(byte pipeId, byte[] buffer)
        {
            if (pending.Count == 0) return 0;
            byte[] packet = pending.Dequeue();
            packet.CopyTo(buffer, 0);
            return packet.Length;
        }

        public bool ControlTransfer(WinUsbStream.WINUSB_SETUP_PACKET setup, byte[] buffer, uint length, ref uint transferred)
        {
            if (setup.Request == 3) buffer[0] = (byte)(unlocked ? 1 : 0);      // unlocked?
            if (setup.Request == 1) for (int i = 0; i < 8; i++) buffer[i] = (byte)(0x10 + i);   // challenge
            if (setup.Request == 2) unlocked = true;                             // response
            transferred = length;
            return true;
        }

        public void Dispose() { }
    }
}
