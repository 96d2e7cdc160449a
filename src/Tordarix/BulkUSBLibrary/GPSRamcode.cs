using System;

namespace Tordarix.BulkUSBLibrary
{
    /// <summary>
    /// The two programs the GPS receiver runs while its flash is written: the starter, loaded
    /// first to answer the chip queries, and the burner, which serves the flash commands. They are
    /// binaries of the receiver's maker and are not in the sources; they are supplied here at run
    /// time, and until both are, a GPS flash session cannot open.
    /// </summary>
    public static class GPSRamcode
    {
        public static byte[] Starter { get; set; }

        public static byte[] Burner { get; set; }
    }

    public partial class GPS
    {
        /// <summary>
        /// Loads the starter into the receiver's RAM in LOAD_RAM packets of up to 1 KB, each
        /// offset counted from the start of the program, and starts it at 0, as LoadBurner does
        /// for the burner.
        /// </summary>
        private bool LoadStarter()
        {
            if (GPSRamcode.Starter == null || GPSRamcode.Starter.Length == 0 || GPSRamcode.Burner == null)
                return false;

            byte[] starter = GPSRamcode.Starter;
            int offset = 0;
            while (offset < starter.Length)
            {
                int count = Math.Min(starter.Length - offset, GPS.MAX_PACKET_SIZE);
                byte[] command = new byte[4 + count];
                PackDword((UInt32)offset, command, 0);
                Array.Copy(starter, offset, command, 4, count);

                byte[] buffer;
                int length;
                if (!SendPacket(CommandCode.LOAD_RAM, command) || !ReceivePacket(out buffer, out length) || buffer[0] != (byte)CommandCode.CONFIRM_LOAD_RAM)
                    return false;
                offset += count;
            }

            byte[] recBuffer;
            int recLength;
            return SendPacket(CommandCode.START_PROGRAM, new byte[4])
                && ReceivePacket(out recBuffer, out recLength) && recBuffer[0] == (byte)CommandCode.CONFIRM_START_PROGRAM;
        }
    }
}
