/*
 * Tunnels UART traffic through bootloader commands on a PassportStream. Writes are split into
 * chunks of at most 1024 bytes, each prefixed with a 32-bit little-endian length and acknowledged
 * before the next chunk goes out. A read sends a 32-bit device-side timeout and waits slightly
 * longer for the reply. A per-instance mutex serialises UartWrite and UartRead; the baud-rate and
 * mode commands do not take it.
 */
using System;
using System.Threading;

namespace Tordarix.BulkUSBLibrary
{
    /// <summary>
    /// Facilitates UART port passthrough via bulk USB to main processor
    /// </summary>
    public class UARTPassthrough
    {
        #region Member Variables

        // Bootloader commands
        const byte BOOT_UART_READ = 0x40;
        const byte BOOT_UART_WRITE = 0x41;
        const byte BOOT_UART_SET_BAUDRATE = 0x42;
        const byte BOOT_UART_SET_MODE = 0x43;

        protected PassportStream stream;
        /// <summary>
        /// Every exit path of UartWrite and UartRead releases this mutex, including exceptions,
        /// which are rethrown after the release.
        /// </summary>
        private System.Threading.Mutex portMutex;
        #endregion

        #region Constructors

        public UARTPassthrough(PassportStream stream)
        {
            this.stream = stream;
            this.portMutex = new Mutex();
        }

        #endregion

        #region Methods

        protected int UartWrite(byte[] data, int length)
        {
            int binLength = length;
            int copyIndex = 0;
            byte[] response = null;

            portMutex.WaitOne();
            try
            {
            // Example: 2500 bytes go out as chunks of 1024, 1024 and 452.
            while (binLength > 0)
            {
                int copyLength = Math.Min(binLength, 1024);
                byte[] buffer = new byte[4 + copyLength];

                // Length
                buffer[0] = (byte)copyLength;
                buffer[1] = (byte)(copyLength >> 8);
                buffer[2] = (byte)(copyLength >> 16);
                buffer[3] = (byte)(copyLength >> 24);

                Array.Copy(data, copyIndex, buffer, 4, copyLength);
                stream.WritePacket(BOOT_UART_WRITE, buffer, true);
                // A timeout or NACK on any chunk returns 0, even if earlier chunks were already
                // accepted.
                if (!stream.ReceiveResponsePacket(ref response, 3000) || response[0] != BulkUSBProtocol.RESPONSE_ACK) //time-out or NACK?
                {
                    portMutex.ReleaseMutex();
                    return 0;
                }
                binLength -= copyLength;
                copyIndex += copyLength;
            }
            }
            catch
            {
                portMutex.ReleaseMutex();
                throw;
            }
            portMutex.ReleaseMutex();
            return length;
        }

        protected int UartRead(byte[] buffer, int timeout)
        {
            byte[] response = null;
            byte[] data = new byte[4];

            // Timeout
            data[0] = (byte)timeout;
            data[1] = (byte)(timeout >> 8);
            data[2] = (byte)(timeout >> 16);
            data[3] = (byte)(timeout >> 24);

            portMutex.WaitOne();
            try
            {
            stream.WritePacket(BOOT_UART_READ, data, true);
            // The host waits 10 ms longer than the timeout sent to the device.
            if (stream.ReceiveResponsePacket(ref response, timeout + 10) && response[0] == BulkUSBProtocol.RESPONSE_ACK)
            {
                // Reply layout: ack byte, a 32-bit byte count at offset 1, then the data from
                // offset 5. The buffer must hold that many bytes, or Array.Copy throws and the
                // catch releases the mutex.
                UInt32 bytesRead = BitConverter.ToUInt32(response, 1);
                Array.Copy(response, 5, buffer, 0, bytesRead);
                portMutex.ReleaseMutex();
                return (int)bytesRead;
            }
            }
            catch
            {
                portMutex.ReleaseMutex();
                throw;
            }
            portMutex.ReleaseMutex();
            return 0;
        }

        protected bool UartSetBaudrate(uint baudrate)
        {
            byte[] data = new byte[4];
            byte[] response = null;

            // The baud rate is sent low byte first, the same packing used for lengths and
            // timeouts.
            data[0] = (byte)baudrate;
            data[1] = (byte)(baudrate >> 8);
            data[2] = (byte)(baudrate >> 16);
            data[3] = (byte)(baudrate >> 24);
            stream.WritePacket(BOOT_UART_SET_BAUDRATE, data, true);
            if (stream.ReceiveResponsePacket(ref response, 3000) && response[0] == BulkUSBProtocol.RESPONSE_ACK)
                return true;
            else
                return false;
        }

        protected bool UartSetMode(byte mode)
        {
            byte[] data = new byte[1];
            byte[] response = null;

            data[0] = mode;

            stream.WritePacket(BOOT_UART_SET_MODE, data, true);
            if (stream.ReceiveResponsePacket(ref response, 3000) && response[0] == BulkUSBProtocol.RESPONSE_ACK)
                return true;
            else
                return false;
        }

        #endregion
    }
}
