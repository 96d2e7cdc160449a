using System;
using System.IO;

namespace Detector_Tools
{
    /// <summary>
    /// Appends time-stamped lines to a text log. Each line carries the level and the prefix given
    /// by the owner (its source file).
    /// </summary>
    public class LogFile
    {
        public const int LOG_ERROR = 1;

        private readonly string m_strPath;
        private readonly string m_strPrefix;

        public LogFile(string strPath, string strPrefix)
        {
            m_strPath = strPath;
            m_strPrefix = strPrefix;
        }

        public void log(int nLevel, string strMessage)
        {
            string strLevel = (nLevel == LOG_ERROR) ? "ERROR" : nLevel.ToString();
            try
            {
                File.AppendAllText(m_strPath, String.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}{4}",
                    DateTime.Now, strLevel, m_strPrefix, strMessage, Environment.NewLine));
            }
            catch (IOException)
            {
                // A log that can't be written must not break the caller's own error handling.
            }
        }
    }
}
