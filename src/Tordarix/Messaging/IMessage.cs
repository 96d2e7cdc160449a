using System;
using System.IO;

namespace Tordarix.Messaging
{
    /// <summary>
    /// Error reports of the program: HandleException turns an exception into one text entry, and
    /// SendToDesktop / SendToDocuments append such an entry to "Detector Tools_ErrorLogs.txt" on
    /// the user's desktop or in the documents folder. Writing never throws into the caller.
    /// </summary>
    public static class IMessage
    {
        private const string LOG_FILE = "Detector Tools_ErrorLogs.txt";

        public static string HandleException(string strModule, Exception e)
        {
            return HandleException(null, strModule, e);
        }

        /// <summary>
        /// Builds the entry from the unit's serial number (when given), the module, the failing
        /// method, the message and the inner message, skipping empty parts.
        /// </summary>
        public static string HandleException(string strSerialNumber, string strModule, Exception e)
        {
            string msg = "Detector Tools Exception: Module:" + strModule;

            if (!string.IsNullOrEmpty(strSerialNumber))
                msg += Environment.NewLine + "Serial Number: " + strSerialNumber;

            if (e != null)
            {
                if (e.TargetSite != null)
                    msg += Environment.NewLine + "Method: " + e.TargetSite.Name;

                if (!string.IsNullOrEmpty(e.Message))
                    msg += Environment.NewLine + "Message: " + e.Message;

                if (e.InnerException != null && !string.IsNullOrEmpty(e.InnerException.Message))
                    msg += Environment.NewLine + "Inner Exception: " + e.InnerException.Message;
            }
            return msg;
        }

        /// <summary>
        /// With blAppend the entry is added to the log; without it the log starts anew with it.
        /// </summary>
        public static void SendToDesktop(string strMessage, bool blAppend)
        {
            WriteLog(Environment.SpecialFolder.Desktop, strMessage, blAppend);
        }

        public static void SendToDocuments(string strMessage, bool blAppend)
        {
            WriteLog(Environment.SpecialFolder.MyDocuments, strMessage, blAppend);
        }

        private static void WriteLog(Environment.SpecialFolder folder, string strMessage, bool blAppend)
        {
            if (string.IsNullOrEmpty(strMessage))
                return;
            try
            {
                string strFile = Path.Combine(Environment.GetFolderPath(folder), LOG_FILE);
                using (StreamWriter log = new StreamWriter(strFile, blAppend))
                    log.WriteLine("*" + DateTime.Now.ToString() + " -- " + strMessage);
            }
            catch (Exception)
            {
            }
        }
    }
}
