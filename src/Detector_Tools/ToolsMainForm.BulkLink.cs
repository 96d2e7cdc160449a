using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Tordarix.BulkUSBLibrary;
using Tordarix.DetectorTools.Resources;
using Tordarix.Messaging;

namespace Detector_Tools
{
    /// <summary>The bulk USB link's part of the main window's jobs.</summary>
    public partial class ToolsMainForm : Form
    {
        /// <summary>
        /// The connected bulk unit: its serial number, its device type (the number its serial
        /// prefix gives, by which the web services know its model), and the ramcode of each of its
        /// modules from the web service, by which the unit's processor versions are read. A module
        /// the service has no ramcode for stays without; its jobs report failure.
        /// </summary>
        private void IdentifyBulkUSBDevice()
        {
            m_strCompleteSN = cBulkUSB.SerialNumber;
            DeviceType = byte.Parse(m_strCompleteSN.Substring(0, 2));
            string bootVersion = cBulkUSB.BootVersion;
            foreach (M5_RamcodeModule module in cBulkUSB.RamcodeModules)
            {
                try
                {
                    byte[] encFile = new byte[0];
                    string result = GetWSConnection.GetRamCodeFile(cBulkUSB.DeviceName + "_" + module, bootVersion, ref encFile);
                    if (!string.IsNullOrEmpty(result))
                        throw new Exception(DecryptString(result));
                    cBulkUSB.SetRamcodeModule(module, IEncryption.DecryptFile(encFile, Tordarix.DetectorTools.Constants.FIRMWARE_PASSWORD));
                }
                catch (Exception exc)
                {
                    IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, ModuleName, exc), true);
                }
            }
        }

        /// <summary>
        /// The newest version of each part for the unit's device type, from the web service's
        /// "PART=M.m,…" list, into m_htCurrentBulkUSBVer (part → VERSION_INFO).
        /// </summary>
        private bool GetCurrentBulkUSBVersions()
        {
            string versions = string.Empty;
            string result = GetWSConnection.GetDistributedSoftwareVersionsByType(DeviceType, ref versions);
            if (!string.IsNullOrEmpty(result))
                throw new Exception(DecryptString(result));

            m_htCurrentBulkUSBVer = new Hashtable();
            foreach (string entry in versions.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] part = entry.Split('=');
                string[] version = part[1].Split('.');
                BulkUSBProcessors processor = (BulkUSBProcessors)Enum.Parse(typeof(BulkUSBProcessors), part[0].Trim().ToUpper());
                m_htCurrentBulkUSBVer[processor] = new VERSION_INFO { Major = uint.Parse(version[0]), Minor = uint.Parse(version[1]) };
            }
            return true;
        }

        /// <summary>The newest firmware of a part, of the major version m_htCurrentBulkUSBVer gives it.</summary>
        private byte[] GetCurrentBulkUSBFiles(BulkUSBProcessors Processor)
        {
            byte[] encFile = new byte[0];
            VERSION_INFO newest = (VERSION_INFO)m_htCurrentBulkUSBVer[Processor];
            string result = GetWSConnection.GetDistributedSoftwareFilesByType(DeviceType, Processor.ToString(), (byte)newest.Major, ref encFile);
            if (!string.IsNullOrEmpty(result))
                throw new Exception(DecryptString(result));
            return IEncryption.DecryptFile(encFile, Tordarix.DetectorTools.Constants.FIRMWARE_PASSWORD);
        }

        /// <summary>
        /// Erases the kinds of user locations in the worker's list. ALL erases the user area;
        /// otherwise the area is read, the chosen kinds are taken out of it, and it is erased,
        /// written back and read again to verify. e.Result: 0, or -1 erasing, -2 reading, -3 writing
        /// and -4 verifying failed (BulkUSBEraseCompleted).
        /// </summary>
        private void BulkUSBEraseRecords(object sender, DoWorkEventArgs e)
        {
            List<CEnumerator.ERASE_OPTIONS> options = (List<CEnumerator.ERASE_OPTIONS>)e.Argument;
            BulkUSBProgressDG progress = new BulkUSBProgressDG(BulkUSBProgress);
            byte[] data = new byte[0];
            progressBar.Step = 1;
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;

            e.Result = -2;
            bool all = options.Contains(CEnumerator.ERASE_OPTIONS.ALL);
            if (!all)
            {
                m_stProgress.Status = GetResourceValue("LocationErase_Download");
                if (cBulkUSB.ReadUserLocations(ref data, progress, false, true) != 0)
                    return;
                foreach (CEnumerator.ERASE_OPTIONS option in options)
                {
                    data = CLocationManagement.RemoveRecordsByType(CEnumerator.DB_FILE_TYPE.lcb, true, data, option);
                    if (data == null)
                        return;
                }
            }

            e.Result = -1;
            m_stProgress.Status = GetResourceValue("LocationErase_Erasing");
            if (cBulkUSB.EraseUserLocations(progress) != 0)
                return;
            if (all)
            {
                e.Result = 0;
                return;
            }

            e.Result = -3;
            m_stProgress.Status = GetResourceValue("LocationErase_Upload");
            if (cBulkUSB.LoadUserLocations(data, progress) != 0)
                return;
            byte[] written = new byte[0];
            e.Result = cBulkUSB.ReadUserLocations(ref written, progress, false, true) == 0 && written.SequenceEqual(data) ? 0 : -4;
        }

        private void BulkUSBEraseCompleted(object sender, RunWorkerCompletedEventArgs e) { QiEraseCompleted(sender, e); }

        /// <summary>
        /// The unit's preferences, or one empty slot (nothing to show or set) when they can't be
        /// read; the reason is logged.
        /// </summary>
        private BulkPreference[] GetBulkUSBPreferences()
        {
            try
            {
                BulkPreference[] preferences = cBulkUSB.GetPreferences();
                return preferences.Length > 0 ? preferences : new BulkPreference[1];
            }
            catch (Exception exc)
            {
                IMessage.SendToDesktop(IMessage.HandleException(m_strCompleteSN, ModuleName, exc), true);
                return new BulkPreference[1];
            }
        }
    }
}
