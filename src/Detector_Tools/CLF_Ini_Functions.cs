namespace Detector_Tools
{
    using System;
    using System.IO;
    using System.Diagnostics;
    /// <summary>
    /// Container for the .ini file info
    /// </summary>
    public class IniDetectInfo
    {
        public string MeterType;
        /// <summary>
        /// FuelFigure Detector
        /// </summary>
        public string FuelFigureDetectorType;
        public string DetectorType;
        public string MFGFormat;
        /// <summary>
        /// GOLD or NAVDAR
        /// </summary>
        public string FuelSystemBoard;
    }

    public class CLF_Ini_Functions
    {
        LogFile CLFLog = new LogFile(DT_CLFTools.strCLF_LOG_PATH, "DT_CLFTools.cs: ");

        /// <summary>
        /// Fields whose key never appears keep their earlier values. Returns false when the file is
        /// missing or unreadable, or when IDInfo is null and a key matches.
        /// </summary>
        public bool ReadCLFIniFile(String iniPath, ref IniDetectInfo IDInfo)
        {
            try
            {
                using (FileStream fs = new FileStream(iniPath, FileMode.Open))
                using (StreamReader sr = new StreamReader(fs))
                {
                    string strCurrentString;
                    while (sr.Peek() > -1)
                    {
                        strCurrentString = sr.ReadLine();
                        if (strCurrentString == null)
                            continue;

                        // Keys match anywhere in the line, ignoring case, and the checks are not
                        // exclusive. A line containing two key texts sets both fields, and a later
                        // line with the same key overwrites an earlier one.
                        if (strCurrentString.IndexOf("Meter Type", StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            string[] arrString = strCurrentString.Split('=');

                            // Takes the text after the last '=', untrimmed. "Meter Type = A=B"
                            // yields "B". A line with no '=' yields the whole line.
                            IDInfo.MeterType = arrString[arrString.Length-1];
                        }

                        if (strCurrentString.IndexOf("Manufacture Format", StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            string[] arrString = strCurrentString.Split('=');

                            IDInfo.MFGFormat = arrString[arrString.Length - 1];
                        }

                        if (strCurrentString.IndexOf("Detector Type", StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            string[] arrString = strCurrentString.Split('=');

                            IDInfo.DetectorType = arrString[arrString.Length - 1];
                        }

                        if (strCurrentString.IndexOf("FuelFigure Detector", StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            string[] arrString = strCurrentString.Split('=');

                            IDInfo.FuelFigureDetectorType = arrString[arrString.Length - 1];
                        }

                        if (strCurrentString.IndexOf("Fuel System Board", StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            string[] arrString = strCurrentString.Split('=');

                            IDInfo.FuelSystemBoard = arrString[arrString.Length - 1];
                        }

                    }
                }
            }
            catch(Exception e)
            {
                CLFLog.log(LogFile.LOG_ERROR, "Unable to read CLF .ini file.");
                // The line number is 0 when no debug symbols are present.
                CLFLog.log(LogFile.LOG_ERROR, e.Message + " Line number: " + new StackTrace(e, true).GetFrame(0).GetFileLineNumber());
                return false;
            }

            return true;
        }
    }
}
