using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Detector_Tools;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Tordarix.DetectorTools.Resources;
using Tordarix.SerialLibrary;
using Xunit;
using static DetectorTools.Tests.SerialRecordTests;

namespace DetectorTools.Tests
{
    /// <summary>Every job of the main window against a stand-in PASSPORT 8500ci Plus International.</summary>
    public class SerialJobsTests : IClassFixture<SerialPP8500ciIntlUnit>
    {
        readonly SerialUnitForm m_form;

        public SerialJobsTests(SerialPP8500ciIntlUnit form) { m_form = form; }

        // A TrueLock, a red light and a speed camera the driver marked, a database speed camera, a database average speed camera.
        static readonly byte[][] Records = { Location(0, 0, 1), Location(1, 0xF5, 2), Location(1, 0xF6, 3), Location(2, 0xF6, 4), Location(2, 0xF4, 5) };

        /// <summary>Puts records on the unit as the record jobs write them: ten to each half of a 528-byte page, in both banks.</summary>
        void LoadRecords(params byte[][] records)
        {
            byte[] page = Enumerable.Repeat((byte)0xFF, 528).ToArray();
            for (int i = 0; i < records.Length; i++)
                records[i].CopyTo(page, i / 10 * 264 + i % 10 * 24);
            Assert.Equal(0, m_form.Unit.EraseXFlash(null));
            Assert.Equal(0, m_form.Unit.UpdateDatabase(page, null));
        }

        /// <summary>The records on the unit's first pages (bank 1).</summary>
        string[] UnitRecords(int pages = 1)
        {
            byte[] page = m_form.XFlash(0, pages * 528);
            return Enumerable.Range(0, pages * 20).Select(i => BitConverter.ToString(page, i / 10 * 264 + i % 10 * 24, 24)).Where(r => r.Replace("FF-", "") != "FF").ToArray();
        }

        static string[] Hex(params byte[][] records) => records.Select(r => BitConverter.ToString(r)).ToArray();

        [Fact]
        public void UnitIsShownWithItsBandControlAndItsSerialIsChecked()
        {
            Assert.Equal("S/N: 21460007", m_form.Control<Control>("serialNumberLabel").Text);
            Assert.Equal("8500ci Plus", m_form.Ui(() => ((ConnectForm)m_form.Field("ConnectForm")).deviceInfoLabel.Text));
            Assert.IsType<Band8500ciPlusIntl>(m_form.Control<Control>("bandsGroupBox").Controls[0]);
            // The subscription check at the start finds no account for the serial.
            for (int i = 0; i < 50 && !m_form.Dialogs.Contains(nameof(ValidationForm)); i++)
                System.Threading.Thread.Sleep(200);
            Assert.Contains(nameof(ValidationForm), m_form.Dialogs);
            Assert.Equal(System.Drawing.Color.Red, m_form.Control<Control>("serialNumberLabel").BackColor);
        }

        [Fact]
        public void LocationsAreRestoredToHidUnitsOnly()
        {
            UltraTabControl tabs = m_form.Control<UltraTabControl>("mainTabPageControl");
            m_form.Ui(() => tabs.SelectedTab = tabs.Tabs["UserLocations"]);
            Assert.True(m_form.Ui(() => m_form.Control<Control>("downloadButton").Visible));
            Assert.False(m_form.Ui(() => m_form.Control<Control>("uploadButton").Visible));
        }

        [Fact]
        public void UpdateAndForceUpdateWriteTheServedParts()
        {
            string log = Path.Combine(m_form.DataDir, "versions.log");
            Assert.Contains(m_form.Job("updateButton_Click"), d => d.EndsWith("is up to date."));
            Assert.True(m_form.Unit.ReadFirmwareVersions(null));
            Assert.Equal("4.13", m_form.Unit.GetStringVersion((SerialResources.VERSION_INFO)m_form.Unit.DeviceVersions[SerialResources.PROCESSORS.MAIN]));
            Assert.Equal("2.08", m_form.Unit.GetStringVersion((SerialResources.VERSION_INFO)m_form.Unit.DeviceVersions[SerialResources.PROCESSORS.GPS]));

            // Everything is current now; the forced update sends it all again.
            Assert.Equal(0, m_form.Unit.EraseFlash(SerialUnitForm.NoProgress));
            Assert.Contains(m_form.Job("btnForceUpdates_Click"), d => d.EndsWith("is up to date."));
            byte[] version = new byte[0];
            Assert.Equal(0, m_form.Unit.DumpFlash(16, 0x3A10, ref version, SerialUnitForm.NoProgress));
            Assert.StartsWith("[0413 MAIN", System.Text.Encoding.ASCII.GetString(version));
            Assert.Equal(2, File.ReadAllLines(log).Count(l => l.Contains("\t21460007\tDBSW\t")));
        }

        [Fact]
        public void DownloadSavesTheDriversLocations()
        {
            LoadRecords(Records);
            string file = Path.Combine(m_form.DataDir, "locks.loc");
            Assert.Contains("Download Locations: 3 locations were downloaded.", m_form.Job("downloadButton_Click", file));
            byte[] saved = new byte[0];
            IEncryption.Decrypt(file, "ENCRYPTION_KEY_PLACEHOLDER", false, ref saved);
            Assert.Equal(Records.Take(3).SelectMany(r => r), saved.Take(72));
        }

        [Fact]
        public void EraseRemovesTheChosenCategoriesOnly()
        {
            Assert.Contains(m_form.Job("eraseButton_Click"), d => d.StartsWith("No Location Types Selected"));
            LoadRecords(Records);
            m_form.Ui(() => m_form.Control<UltraCheckEditor>("eraseTrueLocksCheckEditor").Checked = m_form.Control<UltraCheckEditor>("eraseSpeedCamerasCheckEditor").Checked = true);
            Assert.Contains(m_form.Job("eraseButton_Click"), d => d.EndsWith("The selected locations were erased."));
            m_form.Ui(() => m_form.Control<UltraCheckEditor>("eraseTrueLocksCheckEditor").Checked = m_form.Control<UltraCheckEditor>("eraseSpeedCamerasCheckEditor").Checked = false);
            Assert.Equal(Hex(Records[1], Records[3], Records[4]), UnitRecords());

            // The average speed camera box erases those, and unchecked it keeps them when every other box is checked.
            UltraCheckEditor average = m_form.Control<UltraCheckEditor>("eraseAverageSpeedCamerasCheckEditor");
            m_form.Ui(() => average.Checked = true);
            m_form.Job("eraseButton_Click");
            m_form.Ui(() => average.Checked = false);
            Assert.Equal(Hex(Records[1], Records[3]), UnitRecords());
            LoadRecords(Records);
            UltraCheckEditor[] others = new[] { "Others", "RedLights", "RedLightsDB", "SpeedCameras", "SpeedCamerasDB", "SpeedTraps", "SpeedTrapsDB", "TrueLocks" }
                .Select(box => m_form.Control<UltraCheckEditor>("erase" + box + "CheckEditor")).ToArray();
            m_form.Ui(() => others.All(box => box.Checked = true));
            m_form.Job("eraseButton_Click");
            m_form.Ui(() => others.All(box => !(box.Checked = false)));
            Assert.Equal(Hex(Records[4]), UnitRecords());
        }

        [Fact]
        public void DatabaseUpdateNeedsAPaidSubscriptionAndAValidDatabase()
        {
            LoadRecords(Records);
            Assert.Contains(m_form.Job("updateDatabaseButton_Click"), d => d.Contains("An error occurred while downloading the database."));

            // The stand-in serves subscription type 2 a database of thirty records.
            byte[] database = File.ReadAllBytes(Path.Combine(m_form.DataDir, "database", "2", "2024-06-01.bin"));
            m_form.Server.MarkPaid(m_form.Serial, 2);
            m_form.Call("ValidateSerialNumber");
            Assert.Contains(m_form.Job("updateDatabaseButton_Click"), d => d.Contains("2024-06-01"));
            Assert.Equal(Hex(Records.Take(3).ToArray()).Concat(Enumerable.Range(0, 30).Select(i => BitConverter.ToString(database, i * 24, 24))), UnitRecords(2));
            Assert.Contains(File.ReadAllLines(Path.Combine(m_form.DataDir, "versions.log")), l => l.EndsWith("\t21460007\tDB\t2024-06-01"));

            // A database of TrueLocks is not one.
            Directory.CreateDirectory(Path.Combine(m_form.DataDir, "database", "9"));
            File.WriteAllBytes(Path.Combine(m_form.DataDir, "database", "9", "2024-07-01.lcb"), Location(0, 0, 13));
            m_form.Server.MarkPaid(m_form.Serial, 9);
            m_form.Call("ValidateSerialNumber");
            Assert.Contains(m_form.Job("updateDatabaseButton_Click"), d => d.Contains("The database is not valid."));
        }

        [Fact]
        public void SettingsAreReadWrittenAndPutBackToDefaults()
        {
            byte[] settings = { 2, 1, 3, 2, 1, 0, 1, 1, 0, 0x1B, 0, 0x45, 0x51, 1, 0, 1 };
            Assert.Equal(0, m_form.Unit.SetSettings(settings));
            m_form.Job("downloadSettingsButton_Click");
            Assert.Equal((byte)2, m_form.Control<UltraOptionSet>("sensitivityOptions").Value);
            Assert.True(m_form.Control<RadioButton>("rdKPOP1").Checked);
            Assert.Equal(new[] { true, false, true, false, true, true, false, true }, new[] { "chkXBand", "chkKBand", "chkK1Band", "chkK2Band",
                "chkKa1Band", "chkKaPOP", "chkLaser", "chkRDR" }.Select(n => m_form.Control<CheckBox>(n).Checked));

            m_form.Ui(() => m_form.Control<CheckBox>("chkLaser").Checked = m_form.Control<RadioButton>("rdKPOP2").Checked = true);
            m_form.Job("uploadSettingsButton_Click");
            byte[] written = new byte[0];
            Assert.Equal(0, m_form.Unit.GetSettings(ref written));
            Assert.Equal(new byte[] { 0x65, 0x71 }, written.Skip(11).Take(2));

            Assert.Contains(m_form.Job("defaultsButton_Click"), d => d.Contains("factory"));
            Assert.Equal(0, m_form.Unit.GetSettings(ref written));
            Assert.Equal(new byte[] { 0, 0, 4, 0, 1, 0x1B }, new[] { 0, 1, 2, 3, 4, 9 }.Select(i => written[i]));
            // The band control's bold bands: K, K POP 2, Ka1 to Ka4 and laser.
            Assert.Equal(new byte[] { 0x62, 0x2F }, written.Skip(11).Take(2));
        }

        [Fact]
        public void SettingsFileIsExportedAndImportedBack()
        {
            string file = Path.Combine(m_form.DataDir, "unit.prf");
            m_form.Job("downloadSettingsButton_Click");
            m_form.Ui(() => m_form.Control<UltraOptionSet>("sensitivityOptions").Value = (byte)1);
            m_form.Ui(() => m_form.Control<UltraOptionSet>("brightnessOptions").Value = (byte)2);
            m_form.Job("exportSettingsButton_Click", file);
            Assert.Equal(new byte[] { 32, XenonParser.SETTINGS, 1, 2 }, File.ReadAllBytes(file).Take(4));

            m_form.Ui(() => m_form.Control<UltraOptionSet>("brightnessOptions").Value = (byte)4);
            m_form.Job("importSettingsButton_Click", file);
            Assert.Equal((byte)2, m_form.Control<UltraOptionSet>("brightnessOptions").Value);
        }
    }

    /// <summary>The jobs of a SmartCord Live, a Bluetooth unit without database or settings.</summary>
    public class SerialCordJobsTests : IClassFixture<SerialSmartCordUnit>
    {
        readonly SerialUnitForm m_form;

        public SerialCordJobsTests(SerialSmartCordUnit form) { m_form = form; }

        [Fact]
        public void AUnitWithoutDatabaseOrSettingsHasOnlyTheUpdateAndBluetoothPages()
        {
            UltraTabControl tabs = m_form.Control<UltraTabControl>("mainTabPageControl");
            Assert.Equal(new[] { "SoftwareUpdate", "Bluetooth" }, m_form.Ui(() => tabs.Tabs.Cast<UltraTab>().Where(t => t.Visible).Select(t => t.Key).ToArray()));
        }

        [Fact]
        public void UpdateWritesTheServedMainSoftware()
        {
            Assert.Contains(m_form.Job("updateButton_Click"), d => d.EndsWith("is up to date."));
            byte[] version = new byte[0];
            Assert.Equal(0, m_form.Unit.DumpFlash(16, 0x3A10, ref version, SerialUnitForm.NoProgress));
            Assert.StartsWith("[0413 MAIN", System.Text.Encoding.ASCII.GetString(version));
        }

        [Fact]
        public void ClearingTrustedDevicesForgetsThePairedPhones()
        {
            byte[] key = new byte[0];
            Assert.Equal(0, m_form.Unit.ReadBluetoothPSKeyRaw(691, ref key));
            Assert.Contains("Clearing Trusted Devices: Successfully Cleared all Trusted Devices.", m_form.Job("btnClearTrusted_Click"));
            Assert.NotEqual(0, m_form.Unit.ReadBluetoothPSKeyRaw(691, ref key));
        }
    }
}
