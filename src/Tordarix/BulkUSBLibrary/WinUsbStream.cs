using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace Tordarix.BulkUSBLibrary
{
    /// <summary>
    /// The device end of a WinUsbStream: the bulk pipes and vendor control requests of one opened
    /// USB device.
    /// </summary>
    public interface IWinUsbTransport : IDisposable
    {
        /// <summary>
        /// Bulk pipe ids: [0] the main in pipe, [1] the main out pipe, then any others.
        /// </summary>
        byte[] PipeIds { get; }

        /// <summary>
        /// The device's USB serial number string, or empty.
        /// </summary>
        string SerialNumber { get; }

        void SetPipeTimeout(byte pipeId, int milliseconds);

        void Write(byte pipeId, byte[] buffer, int offset, int count);

        /// <summary>
        /// Reads one transfer into buffer and returns its length; 0 when nothing came in time.
        /// </summary>
        int Read(byte pipeId, byte[] buffer);

        bool ControlTransfer(WinUsbStream.WINUSB_SETUP_PACKET setupPacket, byte[] buffer, uint bufferLength, ref uint lengthTransferred);
    }

    /// <summary>
    /// Finds and opens the bulk USB devices of a device interface class.
    /// </summary>
    public interface IWinUsbProvider
    {
        string[] FindDevices(Guid interfaceGuid);

        IWinUsbTransport Open(string devicePath);
    }

    /// <summary>
    /// A bulk USB device opened by its device path. Every transfer goes through the transport that
    /// Provider opened for the path.
    /// </summary>
    public class WinUsbStream : IDisposable
    {
        /// <summary>
        /// The plug point of the device link. By default the Windows WinUSB driver, which finds no
        /// device and opens none elsewhere; another link is plugged in by assigning this before
        /// devices are searched for or opened, or named by PROVIDER_VARIABLE.
        /// </summary>
        public static IWinUsbProvider Provider = PluggedProvider() ?? new WinUsbNative();

        /// <summary>
        /// Path of an assembly whose IWinUsbProvider class is the device link (e.g. a stand-in).
        /// </summary>
        public const string PROVIDER_VARIABLE = "TORDARIX_WINUSB_PROVIDER";

        /// <summary>
        /// A new instance of the provider class in the assembly PROVIDER_VARIABLE names; null when
        /// it names none.
        /// </summary>
        public static IWinUsbProvider PluggedProvider()
        {
            string path = Environment.GetEnvironmentVariable(PROVIDER_VARIABLE);
            if (string.IsNullOrEmpty(path))
                return null;
            Type type = Assembly.LoadFrom(path).GetTypes().First(t => typeof(IWinUsbProvider).IsAssignableFrom(t) && !t.IsAbstract);
            return (IWinUsbProvider)Activator.CreateInstance(type);
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct WINUSB_SETUP_PACKET
        {
            public byte RequestType;
            public byte Request;
            public ushort Value;
            public ushort Index;
            public ushort Length;
        }

        /// <summary>
        /// The WinUSB interface handle of a device opened by the Windows driver, else zero; the
        /// transport keeps its own.
        /// </summary>
        protected IntPtr winUsbHandle;

        private IWinUsbTransport transport;

        public WinUsbStream(string devicePath)
        {
            transport = Provider.Open(devicePath);
            if (transport is WinUsbNative.Device)
                winUsbHandle = ((WinUsbNative.Device)transport).Handle;
        }

        public byte[] PipeIds { get { return transport.PipeIds; } }

        public string SerialNumber { get { return transport.SerialNumber; } }

        public void SetReadTimeOut(byte pipeId, int milliseconds)
        {
            transport.SetPipeTimeout(pipeId, milliseconds);
        }

        public void SetWriteTimeOut(byte pipeId, int milliseconds)
        {
            transport.SetPipeTimeout(pipeId, milliseconds);
        }

        public void Write(byte pipeId, byte[] buffer, int offset, int count)
        {
            transport.Write(pipeId, buffer, offset, count);
        }

        public int Read(byte pipeId, byte[] buffer)
        {
            return transport.Read(pipeId, buffer);
        }

        protected bool WinUsb_ControlTransfer(IntPtr interfaceHandle, WINUSB_SETUP_PACKET setupPacket, byte[] buffer, uint bufferLength, ref uint lengthTransferred, IntPtr overlapped)
        {
            return transport.ControlTransfer(setupPacket, buffer, bufferLength, ref lengthTransferred);
        }

        public void Dispose()
        {
            if (transport != null)
                transport.Dispose();
            transport = null;
            winUsbHandle = IntPtr.Zero;
        }
    }

    /// <summary>
    /// The Windows WinUSB driver (winusb.dll over the device file, setupapi.dll to list devices).
    /// On other systems it lists no device and refuses to open one.
    /// </summary>
    internal class WinUsbNative : IWinUsbProvider
    {
        private static bool IsWindows { get { return Environment.OSVersion.Platform == PlatformID.Win32NT; } }

        public string[] FindDevices(Guid interfaceGuid)
        {
            return IsWindows ? SetupAPI.GetDevicePaths(interfaceGuid) : new string[0];
        }

        public IWinUsbTransport Open(string devicePath)
        {
            if (!IsWindows)
                throw new IOException("WinUSB devices can be opened only on Windows: " + devicePath);
            return new Device(devicePath);
        }

        internal class Device : IWinUsbTransport
        {
            private SafeFileHandle file;
            internal IntPtr Handle;

            public byte[] PipeIds { get; private set; }
            public string SerialNumber { get; private set; }

            public Device(string devicePath)
            {
                file = CreateFile(devicePath, GENERIC_READ | GENERIC_WRITE, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero,
                    OPEN_EXISTING, FILE_ATTRIBUTE_NORMAL | FILE_FLAG_OVERLAPPED, IntPtr.Zero);
                if (file.IsInvalid || !WinUsb_Initialize(file, out Handle))
                {
                    int error = Marshal.GetLastWin32Error();
                    file.Dispose();
                    throw new IOException(string.Format("Cannot open {0} (error {1})", devicePath, error));
                }

                // The first in and the first out pipe carry the packets; further pipes follow them.
                USB_INTERFACE_DESCRIPTOR desc;
                WinUsb_QueryInterfaceSettings(Handle, 0, out desc);
                List<byte> inPipes = new List<byte>(), outPipes = new List<byte>();
                for (byte i = 0; i < desc.bNumEndpoints; i++)
                {
                    WINUSB_PIPE_INFORMATION pipe;
                    if (WinUsb_QueryPipe(Handle, 0, i, out pipe))
                        ((pipe.PipeId & 0x80) != 0 ? inPipes : outPipes).Add(pipe.PipeId);
                }
                if (inPipes.Count < 1 || outPipes.Count < 1)
                {
                    Dispose();
                    throw new IOException(devicePath + " has no bulk in and out pipes");
                }
                List<byte> ids = new List<byte> { inPipes[0], outPipes[0] };
                ids.AddRange(inPipes.GetRange(1, inPipes.Count - 1));
                ids.AddRange(outPipes.GetRange(1, outPipes.Count - 1));
                PipeIds = ids.ToArray();

                SerialNumber = ReadSerialNumber();
            }

            /// <summary>
            /// The string descriptor named by the device descriptor's iSerialNumber, in US English.
            /// </summary>
            private string ReadSerialNumber()
            {
                byte[] buffer = new byte[256];
                uint length;
                if (!WinUsb_GetDescriptor(Handle, USB_DEVICE_DESCRIPTOR_TYPE, 0, 0, buffer, 18, out length) || length < 18 || buffer[16] == 0)
                    return string.Empty;
                if (!WinUsb_GetDescriptor(Handle, USB_STRING_DESCRIPTOR_TYPE, buffer[16], 0x0409, buffer, (uint)buffer.Length, out length) || length < 2)
                    return string.Empty;
                return System.Text.Encoding.Unicode.GetString(buffer, 2, Math.Min(buffer[0], (int)length) - 2);
            }

            public void SetPipeTimeout(byte pipeId, int milliseconds)
            {
                uint value = (uint)milliseconds;
                WinUsb_SetPipePolicy(Handle, pipeId, PIPE_TRANSFER_TIMEOUT, 4, ref value);
            }

            public void Write(byte pipeId, byte[] buffer, int offset, int count)
            {
                byte[] data = new byte[count];
                Array.Copy(buffer, offset, data, 0, count);
                uint written;
                if (!WinUsb_WritePipe(Handle, pipeId, data, (uint)count, out written, IntPtr.Zero))
                    throw new IOException(string.Format("Write to pipe 0x{0:X2} failed (error {1})", pipeId, Marshal.GetLastWin32Error()));
            }

            public int Read(byte pipeId, byte[] buffer)
            {
                uint read;
                // A timed out or failed read gives 0, as no packet.
                if (!WinUsb_ReadPipe(Handle, pipeId, buffer, (uint)buffer.Length, out read, IntPtr.Zero))
                    return 0;
                return (int)read;
            }

            public bool ControlTransfer(WinUsbStream.WINUSB_SETUP_PACKET setupPacket, byte[] buffer, uint bufferLength, ref uint lengthTransferred)
            {
                return WinUsb_ControlTransfer(Handle, setupPacket, buffer, bufferLength, ref lengthTransferred, IntPtr.Zero);
            }

            public void Dispose()
            {
                if (Handle != IntPtr.Zero)
                    WinUsb_Free(Handle);
                Handle = IntPtr.Zero;
                file.Dispose();
            }
        }

        #region Windows declarations

        private const uint GENERIC_READ = 0x80000000;
        private const uint GENERIC_WRITE = 0x40000000;
        private const uint FILE_SHARE_READ = 0x00000001;
        private const uint FILE_SHARE_WRITE = 0x00000002;
        private const uint OPEN_EXISTING = 3;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;
        private const uint FILE_FLAG_OVERLAPPED = 0x40000000;
        private const uint PIPE_TRANSFER_TIMEOUT = 0x03;
        private const byte USB_DEVICE_DESCRIPTOR_TYPE = 0x01;
        private const byte USB_STRING_DESCRIPTOR_TYPE = 0x03;

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct USB_INTERFACE_DESCRIPTOR
        {
            public byte bLength;
            public byte bDescriptorType;
            public byte bInterfaceNumber;
            public byte bAlternateSetting;
            public byte bNumEndpoints;
            public byte bInterfaceClass;
            public byte bInterfaceSubClass;
            public byte bInterfaceProtocol;
            public byte iInterface;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct WINUSB_PIPE_INFORMATION
        {
            public int PipeType;
            public byte PipeId;
            public ushort MaximumPacketSize;
            public byte Interval;
        }

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern SafeFileHandle CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes,
            uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("winusb.dll", SetLastError = true)]
        private static extern bool WinUsb_Initialize(SafeFileHandle DeviceHandle, out IntPtr InterfaceHandle);

        [DllImport("winusb.dll", SetLastError = true)]
        private static extern bool WinUsb_Free(IntPtr InterfaceHandle);

        [DllImport("winusb.dll", SetLastError = true)]
        private static extern bool WinUsb_QueryInterfaceSettings(IntPtr InterfaceHandle, byte AlternateInterfaceNumber, out USB_INTERFACE_DESCRIPTOR UsbAltInterfaceDescriptor);

        [DllImport("winusb.dll", SetLastError = true)]
        private static extern bool WinUsb_QueryPipe(IntPtr InterfaceHandle, byte AlternateInterfaceNumber, byte PipeIndex, out WINUSB_PIPE_INFORMATION PipeInformation);

        [DllImport("winusb.dll", SetLastError = true)]
        private static extern bool WinUsb_SetPipePolicy(IntPtr InterfaceHandle, byte PipeID, uint PolicyType, uint ValueLength, ref uint Value);

        [DllImport("winusb.dll", SetLastError = true)]
        private static extern bool WinUsb_WritePipe(IntPtr InterfaceHandle, byte PipeID, byte[] Buffer, uint BufferLength, out uint LengthTransferred, IntPtr Overlapped);

        [DllImport("winusb.dll", SetLastError = true)]
        private static extern bool WinUsb_ReadPipe(IntPtr InterfaceHandle, byte PipeID, byte[] Buffer, uint BufferLength, out uint LengthTransferred, IntPtr Overlapped);

        [DllImport("winusb.dll", SetLastError = true)]
        private static extern bool WinUsb_ControlTransfer(IntPtr InterfaceHandle, WinUsbStream.WINUSB_SETUP_PACKET SetupPacket, byte[] Buffer, uint BufferLength, ref uint LengthTransferred, IntPtr Overlapped);

        [DllImport("winusb.dll", SetLastError = true)]
        private static extern bool WinUsb_GetDescriptor(IntPtr InterfaceHandle, byte DescriptorType, byte Index, ushort LanguageID, byte[] Buffer, uint BufferLength, out uint LengthTransferred);

        #endregion
    }
}
