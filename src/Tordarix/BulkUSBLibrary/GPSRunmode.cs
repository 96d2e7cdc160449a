using System;
using System.Text;

namespace Tordarix.BulkUSBLibrary
{
    /// <summary>
    /// Talks NMEA to the GPS receiver's running firmware through the UART passthrough: sentences
    /// out, sentence lines back.
    /// </summary>
    public class GPSRunmode : UARTPassthrough
    {
        private DataHandler onProgress;
        private System.IO.StreamWriter outStream;
        private StringBuilder received = new StringBuilder();

        public GPSRunmode(PassportStream bulkStream, DataHandler onProgress, System.IO.Stream outStr) : base(bulkStream)
        {
            this.onProgress = onProgress;
            this.outStream = new System.IO.StreamWriter(outStr ?? Console.OpenStandardOutput());
            this.outStream.AutoFlush = true;
        }

        /// <summary>
        /// Puts the passthrough in run mode (mode 1; flashing uses mode 0) at the given rate.
        /// </summary>
        public bool Open(uint baudrate)
        {
            if (this.onProgress != null)
                this.onProgress(ProcessMessages.Connecting, -1, -1);
            received.Length = 0;
            return UartSetMode(1) && UartSetBaudrate(baudrate);
        }

        /// <summary>
        /// Sends "$" + sentence + "*" + checksum + CRLF, the checksum being the XOR of the
        /// sentence's characters in two hex digits; for example "PESCVER,0" goes out as
        /// "$PESCVER,0*" followed by its checksum.
        /// </summary>
        public bool SendMessage(string sentence)
        {
            byte checksum = 0;
            foreach (char c in sentence)
                checksum ^= (byte)c;
            byte[] data = Encoding.ASCII.GetBytes(string.Format("${0}*{1:X2}\r\n", sentence, checksum));
            return UartWrite(data, data.Length) == data.Length;
        }

        /// <summary>
        /// Reads until a line that starts with prefix has come in, and returns that line without
        /// its line end. False when none came within the timeout.
        /// </summary>
        public bool WaitForResponse(string prefix, out string response, int timeout)
        {
            byte[] buffer = new byte[1024];
            int start = Environment.TickCount;
            do
            {
                int count = UartRead(buffer, 100);
                received.Append(Encoding.ASCII.GetString(buffer, 0, count));

                string text = received.ToString();
                int lineEnd;
                while ((lineEnd = text.IndexOf('\n')) >= 0)
                {
                    string line = text.Substring(0, lineEnd).Trim();
                    text = text.Substring(lineEnd + 1);
                    received.Remove(0, lineEnd + 1);
                    if (line.StartsWith(prefix))
                    {
                        response = line;
                        return true;
                    }
                }
            } while (Environment.TickCount - start < timeout);

            this.outStream.WriteLine("No " + prefix + " response from GPS");
            response = null;
            return false;
        }

        /// <summary>
        /// Drops what came in and was not asked for.
        /// </summary>
        public void Close()
        {
            received.Length = 0;
        }
    }
}
