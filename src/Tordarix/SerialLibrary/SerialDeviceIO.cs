using System;
using System.Collections.Generic;

using System.IO.Ports;
using System.Threading;
using Tordarix.SerialLibrary;

namespace Tordarix.SerialLibrary
{
    /// <summary>
    /// Static serial helpers. Most return false instead of throwing and write any error to the
    /// console; callers must check the return value.
    /// </summary>
    class SerialDeviceIO
    {
        //-- Writes to Port ------


        /// <summary>
        /// Configures a Serial Port
        /// </summary>
        /// <param name="cPort">SerialPort</param>
        public static void ConfigurePort(ref SerialPort cPort)
        {
            cPort.BaudRate = 9600;
            cPort.DataBits = 8;
            cPort.Parity = Parity.None;
            cPort.StopBits = StopBits.One;
            // DTR and RTS are raised even though handshaking is off, so the lines are driven high
            // on every open.
            cPort.DtrEnable = true;
            cPort.RtsEnable = true;
            cPort.Handshake = System.IO.Ports.Handshake.None;
            // DiscardNull keeps its default (false): Mono's setter throws NotImplementedException.
            // These timeouts bound each retry loop below: ReadByte gives up after at most 3 x 750
            // ms, WriteByte after at most 10 x 500 ms.
            cPort.ReadTimeout = 750;
            cPort.WriteTimeout = 500;
        }

        /// <summary>
        /// Opens a Serial Port
        /// </summary>
        /// <param name="cPort">SerialPort</param> 
        /// <returns>True/False</returns>
        public static bool OpenPort(SerialPort cPort)
        {
            bool blPortActive = false;
            string[] strArrayPorts = SerialPort.GetPortNames();

            for (int i = 0; i < strArrayPorts.Length; i++)
            {
                String strTestPort = strArrayPorts[i];

                // Port names are matched without regard to case; a port that is not currently
                // listed is never opened.
                if (strTestPort.ToUpper().Equals(cPort.PortName.ToUpper()))
                {
                    blPortActive = true;
                    break;
                }
            }

            if (blPortActive)
            {
                // Open can still throw (for example when the port is busy); that exception reaches
                // the caller.
                cPort.Open();
                return cPort.IsOpen;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Closes a Serial Port
        /// </summary>
        /// <param name="cPort">Serial Port</param>
        /// <returns>True/False</returns>
        public static bool ClosePort(SerialPort cPort)
        {
            List<string> lstPorts = new List<string>(SerialPort.GetPortNames());

            // The match here is case-sensitive, unlike OpenPort. A port that is no longer listed,
            // such as an unplugged device, counts as closed.
            if (lstPorts.Contains(cPort.PortName))
            {
                if (cPort != null)
                {
                    if (cPort.IsOpen)
                    {
                        cPort.DiscardInBuffer();
                        cPort.DiscardOutBuffer();
                        cPort.Close();
                    }
                }
            }
            else
            {
                return true;
            }

            // Returns true while the port is still open, so false means closing worked; ResetPort
            // depends on this inverted meaning.
            return cPort.IsOpen;    // ...means that the port is still open.
            /// if it returns false, then we can continue.
        }

        /// <summary>
        /// Resets a Serial Port
        /// </summary>
        /// <param name="cPort">Serial Port</param>
        /// <returns>True/False</returns>
        public static bool ResetPort(ref SerialPort cPort)
        {
            if (cPort != null)
            {
                // The port is reconfigured and reopened only after a successful close; the 1 s
                // pauses give the device time to settle between close, configure and open.
                if (!ClosePort(cPort))
                {
                    Thread.Sleep(1000);
                    ConfigurePort(ref cPort);
                    Thread.Sleep(1000);
                    OpenPort(cPort);
                    return cPort.IsOpen;
                }
            }

            return false;
        }

        /// <summary>
        /// Clears a Serial Port
        /// </summary>
        /// <param name="cPort">Serial Port</param>
        public static void ClearCommPort(SerialPort cPort)
        {
            if (cPort.IsOpen)
            {
                cPort.DiscardInBuffer();
                cPort.DiscardOutBuffer();
            }
        }


        /// <summary>
        /// Writes a byte to a serial port
        /// </summary>
        /// <param name="cPort">Serial Port</param>
        /// <param name="b">byte</param>
        /// <returns>True/False</returns>
        public static bool WriteByte(SerialPort cPort, byte b)
        {
            bool blWritten = false;
            int nAttempts = 0;

            while (true)
            {
                
                try
                {
                    nAttempts++;
                    // Up to 10 attempts. Only timeouts are retried; any other exception reaches
                    // the caller.
                    if (nAttempts < 11)
                    {
                        string strData = string.Format("Write Byte Attempt: {0} \n", nAttempts);
                    }
                    else
                    {
                        return blWritten;
                    }
                    byte[] dataArray = new byte[1];
                    dataArray[0] = b;
                    cPort.Write(dataArray, 0, 1);
                    blWritten = true;
                    break;
                }
                catch (TimeoutException)
                {
                }
            }
            return blWritten;
        }

        /// <summary>
        /// Writes a set of Bytes to a Serial port
        /// </summary>
        /// <param name="cPort">Serial Port</param>
        /// <param name="ba">bytes</param>
        /// <param name="nSize">size in bytes</param>
        /// <returns>True/False</returns>
        public static bool WriteBytes(SerialPort cPort, byte[] ba, int nSize)
        {
            bool blWritten = false;

            try
            {
                // Writes nSize bytes in one call with no retry; nSize must not be larger than
                // ba.Length.
                cPort.Write(ba, 0, nSize);
                blWritten = true;
            }
            catch (Exception ex)
            {
                string str = "Write Bytes: " + ex.Message + "\n";
                System.Console.Write(str);
            }

            return blWritten;
        }

        /// <summary>
        /// Writes a Char to a serial port
        /// </summary>
        /// <param name="cPort">Serial Port</param>
        /// <param name="ch">char</param>
        /// <returns>True/False</returns>
        public static bool WriteChar(SerialPort cPort, char ch)
        {
            bool blWritten = false;

            try
            {
                // The cast keeps only the low 8 bits of the char.
                blWritten = WriteByte(cPort, (byte)ch);
            }
            catch (Exception ex)
            {
                string str = "Write Char: " + ex.Message;
                str += "\n";
                System.Console.Write(str);
            }

            return blWritten;
        }

        /// <summary>
        /// Writes a String to a serial port
        /// </summary>
        /// <param name="cPort">Serial Port</param>
        /// <param name="str">string</param>
        /// <returns>True/False</returns>
        public static bool WriteString(SerialPort cPort, string str)
        {
            bool blWritten = false;

            try
            {
                // Stops at the first NUL, so text after it is never sent. An empty string returns
                // false because nothing was written.
                for (int i = 0; (i < str.Length) && (str[i] != '\0'); i++)
                {
                    blWritten = WriteByte(cPort, (byte)str[i]);
                    if (!blWritten) break;
                }
                return blWritten;
            }
            catch (Exception ex)
            {
                string message = "Write String: " + ex.Message;
                message += "\n";
                System.Console.Write(message);
            }

            return blWritten;
        }

        //-- Reads From Port ------

        /// <summary>
        /// Reads a Byte from a Serial port
        /// </summary>
        /// <param name="cPort">Serial Port</param>
        /// <param name="b">byte to read</param>
        /// <returns>True/False</returns>
        public static bool ReadByte(SerialPort cPort, ref byte b)
        {
            bool blRead = false;
            int nAttempts = 0;

            while (true)
            {
                
                try
                {
                    nAttempts++;
                    // Up to 3 attempts, so a silent device blocks for about 3 x 750 ms before this
                    // returns false.
                    if (nAttempts < 4)
                    {
                        string strData = string.Format("Read Byte Attempt: {0} \n", nAttempts);
                    }
                    else
                    {
                        return blRead;
                    }
                    int i = cPort.ReadByte();
                    // SerialPort.ReadByte returns -1 at end of stream; that ends the loop at once
                    // with no retry.
                    if (i > -1)
                    {
                        b = (byte)i;
                        return true;
                    }
                    break;
                }
                catch (TimeoutException)
                {
                }
            }
            return blRead;
        }

        /// <summary>
        /// Reads a Bytes from a Serial port
        /// </summary>
        /// <param name="cPort">Serial Port</param>
        /// <param name="ba">bytes</param>
        /// <param name="nCount">count</param>
        /// <returns>True/False</returns>
        public static bool ReadBytes(SerialPort cPort, ref byte[] ba, int nCount)
        {
            bool blRead = false;

            try
            {
                int nWaitCount = 10;
                // This spins 10 times without sleeping, so it hardly waits; the Read below then
                // blocks until ReadTimeout.
                while ((cPort.BytesToRead < 1) && (nWaitCount > 0))
                {
                    nWaitCount--;
                }

                // Read can return fewer than nCount bytes, so it is repeated until nCount bytes
                // are in ba; a timeout ends with false.
                int nRead = 0;
                while (nRead < nCount)
                {
                    nRead += cPort.Read(ba, nRead, nCount - nRead);
                }
                return true;
            }
            catch (Exception ex)
            {
                string str = "Read Bytes Error: " + ex.Message + "\n";
                System.Console.Write(str);
            }

            return blRead;
        }

        /// <summary>
        /// Reads a Char from a Serial port
        /// </summary>
        /// <param name="cPort">Serial Port</param>
        /// <param name="ch">char to read</param>
        /// <returns>True/False</returns>
        public static bool ReadChar(SerialPort cPort, ref char ch)
        {
            bool blRead = false;

            try
            {
                byte b = 0;

                blRead = ReadByte(cPort, ref b);

                // 0xFF is treated as no data and gives false even though a byte was read.
                if (blRead && (b != 0xFF))
                {
                    ch = (char)b;
                    return blRead;
                }

                blRead = false;
            }
            catch (Exception ex)
            {
                string str = "Read Char Error: " + ex.Message;
                str += "\n";
                System.Console.Write(str);
            }

            return blRead;
        }

        /// <summary>
        /// Waits for a byte to be read
        /// </summary>
        /// <param name="cPort">Serial Port</param>
        /// <param name="b">byte to read</param>
        /// <returns>True/False</returns>
        public static bool WaitForAnyByte(SerialPort cPort, ref byte b)
        {
            int nTimeout = 10;

            try
            {
                // Up to 10 failed ReadByte calls, each up to 3 timeouts, so the worst case is
                // about 10 x 3 x 750 ms = 22.5 s.
                while (nTimeout > 0)
                {
                    if (ReadByte(cPort, ref b) == false)
                    {
                        nTimeout--;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                string str = "Wait For Any Byte Error: " + ex.Message;
                str += "\n";
                System.Console.Write(str);
            }

            return false;
        }

        /// <summary>
        /// Waits for a Char to be read
        /// </summary>
        /// <param name="cPort">Serial Port</param>
        /// <param name="ch">char to read</param>
        /// <returns>True/False</returns>
        public static bool WaitForAnyChar(SerialPort cPort, ref char ch)
        {
            byte b = 0;

            try
            {
                if (WaitForAnyByte(cPort, ref b))
                {
                    ch = (char)b;
                    return true;
                }
            }
            catch (Exception ex)
            {
                string str = "Wait For Any Char Error: " + ex.Message;
                str += "\n";
                System.Console.Write(str);
            }

            return false;
        }

        /// <summary>
        /// Waits for a byte response
        /// </summary>
        /// <param name="cPort">SerialPort</param>
        /// <param name="Response">Expected Response</param>
        /// <returns>True/False</returns>
        public static bool WaitForByteResponse(SerialPort cPort, byte[] Response)
        {
            try
            {
                int nCount = 0;
                int nTimeout = 10;
                byte bReceived = 0;

                // Bytes that are neither the expected byte nor zero are skipped without resetting
                // the match. Zero bytes use up nTimeout, and a matching byte refills it to 10.
                while ((nCount < Response.Length) && ReadByte(cPort, ref bReceived))
                {
                    if (bReceived == Response[nCount])
                    {
                        nCount++;
                        bReceived = 0;
                        nTimeout = 10;
                    }
                    else if (bReceived == 0)
                    {
                        if (nTimeout == 0)
                        {
                            return false;
                        }
                        nTimeout--;
                    }
                }

                // Anything left in the input buffer is dropped so the next command starts with
                // nothing stale.
                while (cPort.BytesToRead > 0)
                {
                    cPort.ReadByte();
                }

                if (nCount == Response.Length)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                string str = "Wait For Byte Response Error: " + ex.Message;
                str += "\n";
                System.Console.Write(str);
            }

            return false;
        }

        /// <summary>
        /// Waits for a Char to be read
        /// </summary>
        /// <param name="cPort">Serial Port</param>
        /// <param name="ch">Char to read</param>
        /// <returns>True/False</returns>
        public static bool WaitForChar(SerialPort cPort, char ch)
        {
            bool blRead = false;
            try
            {
                byte b = 0;
                int nTimeout = 10;
                int nMaxPacketSize = 1500;

                // Gives up after 10 failed reads or after 1500 bytes that did not match, so a
                // chattering device cannot keep this looping.
                while ((nTimeout > 0) && (nMaxPacketSize > 0))
                {
                    blRead = ReadByte(cPort, ref b);

                    if (blRead == false)
                    {
                        nTimeout--;
                    }
                    else
                    {
                        if (blRead && (b == (byte)ch))
                        {
                            return true;
                        }
                        else
                        {
                            nMaxPacketSize--;
                        }
                    }
                }

                blRead = false;
            }
            catch (Exception ex)
            {
                string str = "Wait For Char Error: " + ex.Message;
                str += "\n";
                System.Console.Write(str);
            }

            return blRead;
        }

        /// <summary>
        /// Waits for a Serial Response before timing out
        /// </summary>
        /// <param name="cPort">SerialPort</param>
        /// <param name="Response">string</param>
        /// <returns>True/False</returns>
        public static bool WaitForResponse(SerialPort cPort, ref string Response)
        {
            try
            {
                // A response is framed as [text]; everything before the '[' is thrown away.
                if (!WaitForChar(cPort, '['))
                {
                    return false;
                }

                Response = "";

                byte b = 0;
                // If the read times out before ']', the partial text is kept and true is still
                // returned.
                while (ReadByte(cPort, ref b))
                {
                    if (b == ']')
                    {
                        break;
                    }
                    Response += (char)b;
                }

                while (cPort.BytesToRead > 0)
                {
                    cPort.ReadByte();
                }

                // True means only that '[' was seen; a missing ']' is not reported.
                return true;
            }
            catch (Exception ex)
            {
                string str = "Wait For Response Error: " + ex.Message + "\n";
                System.Console.Write(str);
            }

            return false;
        }

        /// <summary>
        /// Waits for a Serial Response before timing out
        /// </summary>
        /// <param name="cPort">SerialPort</param>
        /// <param name="Response">string</param>
        /// <returns>True/False</returns>
        public static bool WaitForStarResponse(SerialPort cPort, ref string Response)
        {
            try
            {
                if (!WaitForChar(cPort, '['))
                {
                    return false;
                }

                Response = "";
                byte b = 0;
                bool blDone = false;
                // '*' ends the response; ']' is skipped, so a reply such as [ab]cd* comes back as
                // "abcd".
                while (!blDone && ReadByte(cPort, ref b))
                {
                    switch(b)
                    {
                        case (byte)'*':
                            {
                                blDone = true;
                                break;
                            }

                        case (byte)']':
                            {
                                break;
                            }

                        default:
                            {
                                Response += (char)b;
                                break;
                                    
                            }
                    }
                }

                while (cPort.BytesToRead > 0)
                {
                    cPort.ReadByte();
                }
                
                return true;
            }
            catch (Exception ex)
            {
                string str = "Wait For Star Response Error: " + ex.Message + "\n";
                System.Console.Write(str);
            }

            return false;
        }
    }
}
