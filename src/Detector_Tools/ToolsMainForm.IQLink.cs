using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using NavDarLibrary;
using NavDarLibrary.SQLite;
using Tordarix.DetectorTools.Resources;
using Tordarix.Messaging;

namespace Detector_Tools
{
    /// <summary>The PASSPORT iQ (NavDar) link's part of the main window's jobs.</summary>
    public partial class ToolsMainForm : Form
    {
        // Where the unit keeps its parts: the navigation and voice programs' folders, the
        // operating system image it takes at its next start, and the Defender database. The
        // sources name only the folders; the two files are this build's own.
        private const string IQ_NAVIGATION_FOLDER = @"\Storage Card\WLNANavi480_272\";
        private const string IQ_VOICE_FOLDER = @"\Storage Card\Loquendo\";
        private const string IQ_BACKSCREEN_FILE = @"\Storage Card\NK.bin";
        private const string IQ_DEFENDER_FILE = @"\Storage Card\Defender\NAM_Alerts.RMQ";
        // The user's lockouts in the lockout flash: 8-byte records from its start, ended by the
        // first erased one. Location databases come as 8-byte records too.
        private const int IQ_RECORD_SIZE = 8;

        /// <summary>
        /// Reads the PASSPORT iQ's serial number, unlocks the unit with it (its password) and reads
        /// the versions of its parts into m_htIQVer.
        /// </summary>
        private void IdentifyIQDevice()
        {
            byte[] serialNumber = new byte[0];
            DateTime serialDate = DateTime.MinValue;
            DeviceType = (byte)Tordarix.ETP.DEVICE_TYPES_SUPPORTED.PATRIOT;
            if (!NavDar.GetSerialNumber(ref serialNumber, ref serialDate))
                return;
            m_strCompleteSN = string.Concat(serialNumber.Select(b => (char)('0' + b)));
            NavDar.UnlockDevice(NavDarDevice.StringToByteArray(m_strCompleteSN, false));
            ReadIQVersions();
        }

        /// <summary>The unit's version of each of its parts, by NAVDAR_VERSION_TYPE name.</summary>
        private void ReadIQVersions()
        {
            m_htIQVer.Clear();
            foreach (int nType in new[] { NavDarConstants.BACKSCREEN, NavDarConstants.NAVIGATION, NavDarConstants.VOICE })
            {
                string strVersion = string.Empty;
                if (NavDar.GetVersionFileSystem(nType, ref strVersion))
                    m_htIQVer[((NavDarConstants.NAVDAR_VERSION_TYPE)nType).ToString()] = strVersion;
            }
            foreach (int nType in new[] { NavDarConstants.PROCESSOR1, NavDarConstants.PROCESSOR2 })
            {
                NavDarDevice.VERSION_INFO version = NavDar.GetVersionProcessor(nType);
                m_htIQVer[((NavDarConstants.NAVDAR_VERSION_TYPE)nType).ToString()] = version.Major + "." + version.Minor;
            }
            m_htIQVer[NavDarConstants.NAVDAR_VERSION_TYPE.RECEIVER.ToString()] = "0." + NavDar.GeVersionReceiver();
            string strDefender = string.Empty;
            if (InitializeIQDefender(false, ref strDefender))
                m_htIQVer[NavDarConstants.NAVDAR_VERSION_TYPE.DEFENDER.ToString()] = strDefender;
        }

        /// <summary>
        /// The newest version of each part from the web service (m_htCurrentIQVer) and the unit's
        /// own (m_htIQVer). False, after telling the user, when either can't be had.
        /// </summary>
        private bool GetCurrentIQVersions()
        {
            try
            {
                string strCSVVersions = string.Empty;
                string result = GetWSConnection.GetNavdarSoftwareVersions(ref strCSVVersions);
                if (!string.IsNullOrEmpty(result))
                    throw new Exception(DecryptString(result));

                m_htCurrentIQVer.Clear();
                foreach (string part in strCSVVersions.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] pair = part.Split('=');
                    if (pair.Length == 2)
                        m_htCurrentIQVer[pair[0].Trim()] = pair[1].Trim();
                }
                ReadIQVersions();
                if (m_htCurrentIQVer.Count > 0)
                    return true;
                MessageBox.Show(this, GetResourceValue("Firmware_None"), GetResourceValue("Update_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exc)
            {
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, ModuleName, exc), true);
                MessageBox.Show(this, string.Format(GetResourceValue("Update_Error"), GetUnitName(DeviceType)), GetResourceValue("Update_MessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Update worker: the argument lists the parts (NAVDAR_VERSION_TYPE names) to bring to
        /// their newest version in m_htCurrentIQVer. Result: the number of parts written, -1 for a
        /// file that can't be had or used, -3 for a part the unit did not take.
        /// </summary>
        private void UpdateIQFiles(object sender, DoWorkEventArgs e)
        {
            ArrayList parts = (ArrayList)e.Argument;
            int nWritten = 0;
            e.Result = 0;
            foreach (string part in parts)
            {
                int nType = (int)Enum.Parse(typeof(NavDarConstants.NAVDAR_VERSION_TYPE), part);
                backgroundWorker.ReportProgress(0, string.Format(GetResourceValue("Update_UpdatingXOfY"), nWritten + 1, parts.Count));
                byte[] data;
                try
                {
                    data = GetCurrentIQFile(nType, Convert.ToByte(m_htCurrentIQVer[part].ToString().Split('.')[0]));
                }
                catch (Exception exc)
                {
                    IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, ModuleName, exc), true);
                    e.Result = -1;
                    return;
                }
                if (data == null || data.Length == 0)
                {
                    e.Result = -1;
                    return;
                }
                bool? written = InstallIQPart(nType, data);
                if (written != true)
                {
                    e.Result = written == null ? -1 : -3;
                    return;
                }
                e.Result = ++nWritten;
            }
        }

        /// <summary>
        /// A part's newest file of the given major version from the web service. The navigation
        /// and voice programs, which are folders on the unit, come as a zip archive in sections.
        /// </summary>
        private byte[] GetCurrentIQFile(int nType, byte bMajor)
        {
            DT_WS.DTInterim ws = GetWSConnection;
            byte[] encFile = new byte[0];
            string result;
            if (nType != NavDarConstants.NAVIGATION && nType != NavDarConstants.VOICE)
            {
                result = ws.GetNavdarSoftwareFiles((byte)nType, bMajor, ref encFile);
                if (!string.IsNullOrEmpty(result))
                    throw new Exception(DecryptString(result));
                return IEncryption.DecryptFile(encFile, Tordarix.DetectorTools.Constants.FIRMWARE_PASSWORD);
            }

            MemoryStream archive = new MemoryStream();
            for (int nSection = 0; ; nSection++)
            {
                encFile = new byte[0];
                result = ws.GetNavdarSoftwareDirectory((byte)nType, bMajor, nSection, ref encFile);
                if (!string.IsNullOrEmpty(result))
                    throw new Exception(DecryptString(result));
                if (encFile == null || encFile.Length == 0)
                    return archive.ToArray();
                byte[] section = IEncryption.DecryptFile(encFile, Tordarix.DetectorTools.Constants.FIRMWARE_PASSWORD);
                archive.Write(section, 0, section.Length);
            }
        }

        /// <summary>
        /// Writes a part to the unit: a program folder's archive into its folder, the receiver's
        /// update file, the application processor's image into the boot flash, the operating
        /// system image for the next start. Null for a file that is not what the part takes, or a
        /// part that has no update here (the lockout processor's boot loader takes no image over
        /// this link; the Defender database has its own job).
        /// </summary>
        private bool? InstallIQPart(int nType, byte[] data)
        {
            Tordarix.SerialLibrary.ProgressDG progress = new Tordarix.SerialLibrary.ProgressDG(BackgroundProgress);
            uint nWritten = 0;
            switch (nType)
            {
                case NavDarConstants.NAVIGATION:
                    return CopyIQArchive(data, IQ_NAVIGATION_FOLDER);
                case NavDarConstants.VOICE:
                    return CopyIQArchive(data, IQ_VOICE_FOLDER);
                case NavDarConstants.RECEIVER:
                    return NavDar.ReceiverProcessorUpdate(data, progress);
                case NavDarConstants.PROCESSOR1:
                    NavDar.InitializeBootFlashInfo(true);
                    return NavDar.BootFlashUpdate(data, false, progress);
                case NavDarConstants.BACKSCREEN:
                    return NavDar.FileCopyToDevice(IQ_BACKSCREEN_FILE, data, ref nWritten);
            }
            return null;
        }

        /// <summary>Writes the files of a zip archive into a folder of the unit, making its folders.</summary>
        private bool? CopyIQArchive(byte[] data, string strFolder)
        {
            ZipFile zip;
            try
            {
                zip = ZipFile.Read(new MemoryStream(data));
            }
            catch (Exception)
            {
                return null;
            }
            using (zip)
            {
                if (zip.Entries.Count < 1)
                    return null;
                foreach (ZipEntry entry in zip.Entries)
                {
                    string strPath = strFolder + entry.FileName.Replace('/', '\\').TrimEnd('\\');
                    if (!MakeIQDirectory(entry.IsDirectory ? strPath : NavDar.ParentDirectory(strPath)))
                        return false;
                    if (entry.IsDirectory)
                        continue;
                    MemoryStream file = new MemoryStream();
                    entry.Extract(file);
                    uint nWritten = 0;
                    if (!NavDar.FileCopyToDevice(strPath, file.ToArray(), ref nWritten))
                        return false;
                    backgroundWorker.ReportProgress(0);
                }
            }
            return true;
        }

        /// <summary>Makes a folder of the unit and the folders above it that are missing.</summary>
        private bool MakeIQDirectory(string strPath)
        {
            string strDirectory = string.Empty;
            foreach (string part in strPath.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                strDirectory += @"\" + part;
                if (!NavDar.DirectoryExists(strDirectory) && !NavDar.DirectoryCreate(strDirectory))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Download worker: the user's lockouts from the lockout flash, encrypted into the file
        /// named by the argument. Result: the record count, 0 for none, -1 for no file name, -2
        /// when the flash can't be read, -3 when the file can't be written.
        /// </summary>
        private void NavdarDownloadRecords(object sender, DoWorkEventArgs e)
        {
            string fileName = (string)e.Argument;
            e.Result = -1;
            if (string.IsNullOrEmpty(fileName))
                return;
            backgroundWorker.ReportProgress(0, GetResourceValue("Download_Downloading"));
            NavDar.InitializeLockoutFlashInfo(true);
            uint nLength = (uint)(NavDar.LockoutFlashInfo.NumPages * NavDar.LockoutFlashInfo.PageSize);
            byte[] flash = NavDar.LockoutFlashRead(0, nLength);
            if (flash.Length < nLength)
            {
                e.Result = -2;
                return;
            }

            int nRecords = 0;
            while ((nRecords + 1) * IQ_RECORD_SIZE <= flash.Length && flash.Skip(nRecords * IQ_RECORD_SIZE).Take(IQ_RECORD_SIZE).Any(b => b != 0xFF))
                nRecords++;
            e.Result = nRecords;
            if (nRecords == 0)
                return;
            try
            {
                new FileEncryption().Encrypt(flash.Take(nRecords * IQ_RECORD_SIZE).ToArray(), fileName, "ENCRYPTION_KEY_PLACEHOLDER");
            }
            catch (Exception exc)
            {
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, ModuleName, exc), true);
                e.Result = -3;
            }
        }

        /// <summary>Erase worker: clears the lockout flash, which holds the user's lockouts. Result 0, or -1 when it is not erased.</summary>
        private void NavdarEraseRecords(object sender, DoWorkEventArgs e)
        {
            backgroundWorker.ReportProgress(0, GetResourceValue("UpdateDatabase_Erasing"));
            NavDar.InitializeLockoutFlashInfo(true);
            e.Result = NavDar.LockoutFlashErase() ? 0 : -1;
        }

        private void UpdateIQFilesCompleted(object sender, RunWorkerCompletedEventArgs e) { UpdateQiFilesCompleted(sender, e); }
        private void NavdarDownloadCompleted(object sender, RunWorkerCompletedEventArgs e) { QiDownloadCompleted(sender, e); }
        private void NavdarEraseCompleted(object sender, RunWorkerCompletedEventArgs e) { QiEraseCompleted(sender, e); }
    }
}
