using System;
using System.ComponentModel;
using System.Windows.Forms;
using Tordarix.DetectorTools.Resources;

namespace Detector_Tools
{
    /// <summary>
    /// The parts of the main window's jobs that can only work through a unit's link or the web
    /// services. Each link's part is in ToolsMainForm.SerialLink.cs, .BulkLink.cs, .HidLink.cs and
    /// .IQLink.cs; a worker's exception reaches its completed handler, which reports it.
    /// </summary>
    public partial class ToolsMainForm : Form
    {
        /// <summary>
        /// Reads the connected unit's device type, serial number, processor versions and record
        /// geometry into DeviceType, m_strCompleteSN, CurrentVersion, Processors and the record sizes,
        /// and shows its picture.
        /// </summary>
        private void IdentifyDevice()
        {
            if (cSerial.Connected)
                IdentifySerialDevice();
            else if (cBulkUSB.Connected)
                IdentifyBulkUSBDevice();
            else if (NavDar.Connected)
                IdentifyIQDevice();
            else
                IdentifyHidDevice();
        }

        /// <summary>Writes the settings page to the unit: a bulk unit takes its preferences.</summary>
        private void SetUnitSettings()
        {
            if (cBulkUSB.Connected)
            {
                SetBulkUSBSettings();
                return;
            }
            if (cSerial.Connected)
                SetSerialUnitSettings();
            else
                SetHidUnitSettings();
        }

        /// <summary>
        /// The newest location database for the unit's subscription (m_nDBValidationType); its
        /// date goes to m_strCurrentDBDate. The service refuses a subscription that is not paid.
        /// </summary>
        private byte[] GetDatabaseFile()
        {
            byte[] encFile = new byte[0];
            string encDate = string.Empty;
            string result = GetWSConnection.GetDatabaseFile(m_nDBValidationType, ref encFile, ref encDate);
            if (!string.IsNullOrEmpty(result))
                throw new Exception(DecryptString(result));
            m_strCurrentDBDate = DecryptString(encDate);
            return IEncryption.DecryptFile(encFile, Tordarix.DetectorTools.Constants.FIRMWARE_PASSWORD);
        }
    }
}
