using System;
using System.Runtime.InteropServices;

namespace Tordarix.SerialLibrary
{
    public class DeviceException:ApplicationException
    {
        public DeviceException(String strMessage) :
            base(strMessage)
        {

        }

        /// <summary>
        /// Reads the thread's last Win32 error and formats it as 8 hex digits. Call this straight
        /// after the failing P/Invoke that set it, before any other call can overwrite it.
        /// </summary>
        public static DeviceException GenerateWithWinError(String strMessage)
        {
            return new DeviceException(string.Format("Msg:{0} WinErr:{1:X8}", strMessage, Marshal.GetLastWin32Error()));
        }

        public static DeviceException GenerateError(String strMessage)
        {
            return new DeviceException(string.Format("Msg:{0}", strMessage));
        }
    }
}
