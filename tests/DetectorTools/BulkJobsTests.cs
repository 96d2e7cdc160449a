using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Detector_Tools;
using DetectorToolsWS;
using Infragistics.Win.UltraWinEditors;
using Tordarix.BulkUSBLibrary;
using Tordarix.DetectorTools.Resources;
using Xunit;
using UPDATE_CODES = Tordarix.SerialLibrary.Constants.UPDATE_CODES;

namespace DetectorTools.Tests
{
    /// <summary>
    /// The main window's bulk USB jobs against the stand-in unit (stubs/BulkUnit) and the
    /// web-services stand-in: the window connects the unit when it loads, as at the program's
    /// start, and each job's worker runs as its BackgroundWorker runs it.
    /// </summary>
    public class BulkJobsTests : IDisposable
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        readonly IWinUsbProvider saved = WinUsbStream.Provider;
        readonly StandInServer server = new StandInServer(8750);
        ToolsMainForm form;
        object unit;
        Control posts;

        public BulkJobsTests() { server.Start(); }

        public void Dispose()
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                open.Close();
            form?.Dispose();
            if (posts != null)
                SerialUnitForm.PostHere(posts);
            server.Dispose();
            WinUsbStream.Provider = saved;
        }

        static object Get(object o, string name) => (o as Type ?? o.GetType()).GetField(name, All).GetValue(o is Type ? null : o);
        static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, All).Invoke(o, args);
        byte[] Memory(string flash, long address, int length) => (byte[])Call(Get(unit, flash), "Read", address, length);
        void Store(string flash, long address, byte[] data) =>
            Get(unit, flash).GetType().GetMethod("Write", new[] { typeof(long), typeof(byte[]) }).Invoke(Get(unit, flash), new object[] { address, data });

        /// <summary>The main window loaded with a stand-in unit plugged in.</summary>
        void Open(string unitConfig)
        {
            BulkUnitTests.Plug(unitConfig);
            unit = Get(WinUsbStream.Provider, "Unit");
            posts = SerialUnitForm.PostHere();     // the workers' completions come back to this thread
            typeof(ToolsMainForm).GetField("backgroundWorker", All).SetValue(null, null);   // an earlier window's may still count as busy
            form = new ToolsMainForm();
            Call(form, "ToolsMainForm_Load", form, EventArgs.Empty);
        }

        /// <summary>Runs a worker of the window on this thread, as its BackgroundWorker would; returns e.Result.</summary>
        object Work(string worker, object argument)
        {
            typeof(ToolsMainForm).GetField("backgroundWorker", All).SetValue(null, new BackgroundWorker { WorkerReportsProgress = true });
            DoWorkEventArgs e = new DoWorkEventArgs(argument);
            Call(form, worker, null, e);
            return e.Result;
        }

        /// <summary>Runs an action on this thread and closes the message boxes it shows; returns their texts.</summary>
        internal static List<string> Answering(Action action)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    shown.AddRange(box.GetType().GetFields(All).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)).Where(t => !string.IsNullOrEmpty(t)));
                    box.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return shown;
        }

        [Fact]
        public void FirmwareUpdateWritesTheNewerPartsAndThenTheMasterVersion()
        {
            Open("PassportMaxBT 67000011");
            Assert.Equal((byte)67, Get(form, "DeviceType"));
            Assert.True((bool)Call(form, "GetCurrentBulkUSBVersions"));
            Assert.Equal(0, Work("UpdateBulkUSBFiles", new ArrayList { "MAIN", "AUDIO_FLASH" }));
            List<string> shown = Answering(() => Call(form, "UpdateBulkUSBFilesCompleted", null, new RunWorkerCompletedEventArgs(0, null, false)));

            Assert.Equal(new byte[] { 1, 0, 0, 0, 31, 0, 0, 0 }, Memory("MainFlash", 0x4100, 8));       // main program 1.31
            Assert.Equal(new byte[] { 1, 0, 0, 0, 3, 0, 0, 0 }, Memory("AudioFlash", 0, 8));          // audio 1.3
            byte[] eeprom = (byte[])Get(unit, "Eeprom");
            Assert.Equal(new[] { 3, 12 }, new[] { BitConverter.ToInt32(eeprom, 8), BitConverter.ToInt32(eeprom, 12) });   // master 3.12
            Assert.Contains(shown, t => t.Contains("is up to date"));
            Assert.Contains("67000011\tDBSW", File.ReadAllText(Path.Combine(server.DataDir, "versions.log")));
        }

        [Fact]
        public void ForceUpdateWritesTheMainProgramOfAUnitThatIsCurrent()
        {
            Open("Passport360 78000012");
            // The unit has 1.31 already (the newest), and a byte the main program's erase clears.
            Call(Get(unit, "MainFlash"), "Erase", 0x4000L, 0x800L);
            Store("MainFlash", 0x4020, BitConverter.GetBytes(0x4100));
            Store("MainFlash", 0x4100, new byte[] { 1, 0, 0, 0, 31, 0, 0, 0 });
            Store("MainFlash", 0x5000, new byte[] { 0 });

            List<string> shown = Answering(() =>
            {
                Call(form, "btnForceUpdates_Click", null, EventArgs.Empty);
                DateTime end = DateTime.Now.AddSeconds(60);
                while (((BackgroundWorker)Get(typeof(ToolsMainForm), "backgroundWorker")).IsBusy || (bool)Get(form, "PassportBusy"))
                {
                    Assert.True(DateTime.Now < end, "the update did not end");
                    Application.DoEvents();
                }
            });
            Assert.Equal(new byte[] { 0xFF }, Memory("MainFlash", 0x5000, 1));
            Assert.Equal(new byte[] { 1, 0, 0, 0, 31, 0, 0, 0 }, Memory("MainFlash", 0x4100, 8));
            Assert.Contains(shown, t => t.Contains("is up to date"));
        }

        [Fact]
        public void DownloadWritesTheUserLocationsToAnEncryptedFile()
        {
            Open("Passport360 78000013");   // the unit holds five user locations
            string file = Path.GetTempFileName();
            try
            {
                Assert.Equal(5, Work("BulkUSBDownloadRecords", file));
                byte[] plain = new IEncryption.FileEncryption().Decrypt(file, "ENCRYPTION_KEY_PLACEHOLDER", false);
                Assert.Equal(Memory("LocationFlash", 0, 0x20000), plain.Take(0x20000));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void EraseTakesOutOnlyTheChosenKindOfUserLocation()
        {
            Open("PassportMaxBT 67000014");   // a red light, a speed camera, a speed trap, a speed camera, an other
            byte[] locations = Memory("LocationFlash", 0, 40);

            Assert.Equal(0, Work("BulkUSBEraseRecords", new List<CEnumerator.ERASE_OPTIONS> { CEnumerator.ERASE_OPTIONS.SPEED_TRAP }));
            Array.Clear(locations, 16, 8);
            Assert.Equal(locations, Memory("LocationFlash", 0, 40));
            Assert.Equal(0, Work("BulkUSBEraseRecords", new List<CEnumerator.ERASE_OPTIONS> { CEnumerator.ERASE_OPTIONS.ALL }));
            Assert.True(Memory("LocationFlash", 0, 40).All(b => b == 0xFF));
        }

        [Fact]
        public void DatabaseUpdateNeedsAPaidSubscriptionThenLoadsTheDatabase()
        {
            Open("PassportMaxBT 67000015");
            Assert.Equal(-1, Get(form, "m_nDBValidationType"));                            // no account: the service refuses the database
            Assert.ThrowsAny<Exception>(() => Call(form, "GetDatabaseFile"));

            server.MarkPaid("67000015");
            Call(form, "ValidateSerialNumber");
            byte[] database = (byte[])Call(form, "GetDatabaseFile");
            Assert.Equal((int)UPDATE_CODES.UPDATE_SUCCESSFUL, Work("UpdateBulkUSBDatabase", database));
            Assert.Equal(database, Memory("LocationFlash", 0x1F80000, database.Length));
            Assert.Equal((int)UPDATE_CODES.ERROR_DATABASE_INVALID, Work("UpdateBulkUSBDatabase", new byte[0]));
        }

        [Fact]
        public void PreferencesPageShowsTheUnitsSettingsAndWritesExportsAndImportsThem()
        {
            Open("Passport360 78000016");
            UltraOptionSet sensitivity = (UltraOptionSet)Get(form, "sensitivityOptions");
            Assert.Contains(Get(form, "sensitivityGroupBox"), (object[])Get(form, "Options_BulkUSB"));
            Assert.Equal((byte)1, ((UltraOptionSet)Get(form, "meterOptions")).Value);     // the unit's meter mode: Full
            ((byte[])Get(unit, "Eeprom"))[0x24] = 5;                                      // sensitivity: Highway
            Assert.True((bool)Call(form, "GetUnitSettings"));
            Assert.Equal((byte)2, sensitivity.Value);

            sensitivity.Value = (byte)1;                                                  // AutoNoX
            Call(form, "SetUnitSettings");
            Assert.Equal(1, ((byte[])Get(unit, "Eeprom"))[0x24]);

            IBulkUSBDevice device = (IBulkUSBDevice)Get(form, "cBulkUSB");
            string file = Path.GetTempFileName();
            try
            {
                device.BackupPreferences(file, 78);
                ((byte[])Get(unit, "Eeprom"))[0x24] = 0;
                device.RestorePreferences(file, 78);
                Assert.Equal(1, ((byte[])Get(unit, "Eeprom"))[0x24]);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void ClearTrustedBluetoothRemovesThePairedDevices()
        {
            Open("PassportMaxBT 67000017");
            Dictionary<ushort, byte[]> keys = (Dictionary<ushort, byte[]>)Get(Get(unit, "Bluetooth"), "PsKeys");
            Assert.Contains((ushort)691, keys.Keys);
            Assert.Equal(0, Work("ClearTrustedBluetooth", null));
            Assert.DoesNotContain(keys.Keys, k => (k >= 691 && k <= 699) || (k >= 9783 && k <= 9791));
            Assert.Contains((ushort)0x028C, keys.Keys);                                   // its own serial number stays
        }

        [Fact]
        public void AJobsErrorIsReportedAndLoggedOnTheDesktop()
        {
            Open("PassportMaxBT 67000018");
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop), log = Path.Combine(desktop, "Detector Tools_ErrorLogs.txt");
            Directory.CreateDirectory(desktop);
            File.Delete(log);
            List<string> shown = Answering(() => Call(form, "ClearTrustedBluetoothCompleted", null,
                new RunWorkerCompletedEventArgs(null, new IOException("the unit went away"), false)));
            Assert.Contains(shown, t => t.Contains("Unexpected Error"));
            string text = File.ReadAllText(log);
            Assert.Contains("ERROR Clearing Trusted-> Detector Tools Exception: Module:Detector Tools", text);
            Assert.Contains("Serial Number: 67000018", text);
            Assert.Contains("Message: the unit went away", text);
        }
    }
}
