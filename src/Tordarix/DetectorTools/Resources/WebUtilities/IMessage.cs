using System;
using System.IO;
using System.Diagnostics;
using System.Security.Permissions;

namespace Tordarix.DetectorTools.Resources.WebUtilities
{
    /// <summary>
    /// Writes dated log files into the tool's log directory. Any failure while logging goes to
    /// MessagingExceptions.txt, and if that also fails, to the system event log.
    /// </summary>
    public static class IMessage
    {
        public enum MESSAGE_TYPE { INFO, WARNING, ERROR }

        //--------------------------------------------------------------------------------------------------------
        //  Function: LogMessage
        //  Summary:  Log all messages to a file - opens and closes the file everytime, less efficient
        //  but with multiple threads active this is the better solution to share the file
        //--------------------------------------------------------------------------------------------------------
        public static void LogMessage(string strMessage, MESSAGE_TYPE eType)
        {
            StreamWriter srLog = null;

            try
            {
                string strDir = Constants.DETECTOR_TOOLS_LOG_DIRECTORY;

                if (Directory.Exists(strDir) == false)
                    Directory.CreateDirectory(strDir);

                string strFile = string.Empty;

                if (eType.Equals(MESSAGE_TYPE.ERROR))
                {
                    // Errors go to a separate Error_ file for each date, so on one day there can
                    // be two files.
                    strFile = strDir + @"\Error_" + Utilities.GetDateStamp() + ".txt";
                }
                else
                {
                    strFile = strDir + @"\" + Utilities.GetDateStamp() + ".txt";
                }

                bool bManageLogFiles = false;
                // Cleanup is considered only when today's file already exists and the directory
                // holds more than 31 files, which means the first write of a day never triggers
                // it.
                if (File.Exists(strFile) && Directory.GetFiles(strDir).Length > 31)
                {
                    bManageLogFiles = true;                                        
                }                

                srLog = File.AppendText(strFile);
                srLog.WriteLine(DateTime.Now.ToString() + " -- " + strMessage);
                srLog.Flush();
                srLog.Close();

                // Cleanup runs after the writer is closed, so today's file is not held open while
                // old files are deleted.
                if (bManageLogFiles)
                {
                    ManageDirectory(strDir);                    
                }

            }//try
            catch (Exception ex)
            {
                // A logging failure is redirected instead of rethrown, so callers never see an
                // exception from LogMessage itself.
                MessagingException(ex.Message, strMessage);
            }//end catch
            finally
            {
                if (srLog != null)
                {
                    srLog.Close();
                }
            }
        }//LogMessage
        //--------------------------------------------------------------------------------------------------------
        //  Function: ManageDirectory
        //  Summary:  Clean up directory, Delete 30 day old files        
        //--------------------------------------------------------------------------------------------------------
        private static void ManageDirectory(string strDirectory)
        {
            try
            {
                if (Directory.Exists(strDirectory))
                {
                    string[] arrsFiles = Directory.GetFiles(strDirectory);

                    if (arrsFiles != null)
                    {
                        foreach (string filename in arrsFiles)
                        {
                            FileInfo iFile = new FileInfo(filename);

                            if ((DateTime.Now - iFile.CreationTime).TotalDays > 30)
                            {
                                // Each delete is guarded on its own, so one locked file does not
                                // stop the rest from being removed.
                                try
                                {
                                    File.Delete(filename);
                                }
                                catch (Exception ex)
                                {
                                    MessagingException(ex.Message, "Could not delete file -> " + filename);
                                }
                            }
                        }//end foreach
                    }//end if
                }//end if
            }
            catch (Exception ex)
            {
                MessagingException(ex.Message, "ERROR in ManageDirectory() for " + strDirectory);
                //this is for internal use only - program will continue to run.
            }
        }
        //--------------------------------------------------------------------------------------------------------
        //  Function: MessagingException
        //  Summary:  Log errors with the messaging class here
        //--------------------------------------------------------------------------------------------------------
        private static void MessagingException(string strException, string strMessage)
        {
            StreamWriter srLog = null;

            try
            {
                string strDir = Constants.DETECTOR_TOOLS_LOG_DIRECTORY;

                if (Directory.Exists(strDir) == false)
                    Directory.CreateDirectory(strDir);

                string strFile = strDir + @"\" + "MessagingExceptions.txt";                

                srLog = File.AppendText(strFile);
                srLog.WriteLine(DateTime.Now.ToString() + " -- " + strException);
                srLog.Flush();

                if (!string.IsNullOrEmpty(strMessage))
                {
                    srLog.WriteLine("\t" + strMessage);
                    srLog.Flush();
                }

                srLog.Close();

            }//try
            catch (Exception ex)
            {
                //this class was made to handle the errors thrown by the class.
                //However, just in case this class throws an exception an attempt
                //to log it to the event viewer will be made before the function is exited.
                //Although Hopefully no more exceptions will be thrown by this class.

                EventLog elog = new EventLog();

                try
                {
                    // Writing to the event log can fail when the "DetectorTools" source is not
                    // registered and cannot be created. That failure is rethrown, so it reaches
                    // the caller of LogMessage.
                    elog.Source = "DetectorTools";

                    elog.WriteEntry(System.Reflection.Assembly.GetCallingAssembly().FullName + ": " + ex.Message, EventLogEntryType.Error);
                }
                catch (Exception ex1)
                {
                    throw ex1;
                }
                finally
                {
                    if (elog != null)
                        elog.Close();
                }
            }
            finally
            {
                // Closing again after the Close above is harmless, and it also covers a write that
                // threw before that Close.
                if (srLog != null)
                {
                    srLog.Close();
                }
            }
        }//MessagingException
        //--------------------------------------------------------------------------------------------------------
    }
}
