using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Detector_Tools;
using DetectorToolsWS;
using Infragistics.Win.UltraWinEditors;
using PassportLibrary;
using Tordarix.DetectorTools.Resources;
using Xunit;
using ProcessorInfo = Detector_Tools.ProcessorInfo;

namespace DetectorTools.Tests
{
    /// <summary>
    /// The HID link's jobs, each through the form's own worker against the stand-in unit
    /// (stubs/PassportLibrary) that PASSPORT_HID_UNIT names, with the web services in-process.
    /// </summary>
    public class HidTests
    {
        const string LocKey = "ENCRYPTION_KEY_PLACEHOLDER";
        const int Page = 528, RecordPages = 64;

        /// <summary>A unit of the model in a folder of its own, the main window connected to it, the web services on a free port.</summary>
        sealed class Bench : IDisposable
        {
            public readonly string Dir;
            public readonly StandInServer Server;
            public readonly ToolsMainForm Form;
            readonly FieldInfo m_resources = typeof(ToolsMainForm).Assembly.GetType("Detector_Tools.Properties.Resources")
                .GetField("resourceMan", BindingFlags.Static | BindingFlags.NonPublic);
            readonly object m_savedResources;
            readonly string m_cwd = Environment.CurrentDirectory;

            public Bench(string model, Action<StandInServer> before = null)
            {
                Dir = Path.Combine(Path.GetTempPath(), "hid-" + Guid.NewGuid().ToString("N"), model);
                Directory.CreateDirectory(Dir);
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                Server = new StandInServer(((IPEndPoint)free.LocalEndpoint).Port);
                free.Stop();
                Server.Start();
                before?.Invoke(Server);
                m_savedResources = m_resources.GetValue(null);
                m_resources.SetValue(null, new Urls(Server.BaseUrl));
                Environment.SetEnvironmentVariable("PASSPORT_HID_UNIT", Dir);
                Environment.CurrentDirectory = Path.GetDirectoryName(Dir);
                Form = new ToolsMainForm();
                Call("DeviceArrived", Form, EventArgs.Empty);
                typeof(ToolsMainForm).GetField("backgroundWorker", BindingFlags.Static | BindingFlags.NonPublic)
                    .SetValue(null, new BackgroundWorker { WorkerReportsProgress = true });
            }

            public object Call(string name, params object[] args) =>
                typeof(ToolsMainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null)
                    .Invoke(Form, args);

            public T Field<T>(string name) => (T)typeof(ToolsMainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);

            /// <summary>Runs a job's worker on this thread; its result.</summary>
            public int Run(string worker, object argument = null)
            {
                DoWorkEventArgs e = new DoWorkEventArgs(argument);
                Call(worker, Form, e);
                return (int)e.Result;
            }

            public byte[] Memory(string file) => File.ReadAllBytes(Path.Combine(Dir, file));

            /// <summary>Writes records to a flash page and its copy, the rest of the page erased.</summary>
            public void Records(int page, params byte[][] records)
            {
                byte[] data = Enumerable.Repeat((byte)0xFF, Page).ToArray();
                for (int i = 0; i < records.Length; i++)
                    records[i].CopyTo(data, i / 10 * 264 + i % 10 * 24);
                PassportLibrary.PassportDevice unit = Field<PassportLibrary.PassportDevice>("Passport");
                unit.WriteFlashPage(page, data);
                if (page < RecordPages)
                    unit.WriteFlashPage(page + RecordPages, data);
            }

            public void Dispose()
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is ValidationForm).ToArray())
                    form.Dispose();
                Form.Dispose();
                Environment.SetEnvironmentVariable("PASSPORT_HID_UNIT", null);
                Environment.CurrentDirectory = m_cwd;
                m_resources.SetValue(null, m_savedResources);
                Server.Dispose();
                Directory.Delete(Path.GetDirectoryName(Dir), true);
            }
        }

        /// <summary>The program's resources with the web services' URLs at the test's server.</summary>
        sealed class Urls : ResourceManager
        {
            readonly string m_url;
            public Urls(string url) : base("Detector_Tools.Properties.Resources", typeof(ToolsMainForm).Assembly) { m_url = url; }
            public override string GetString(string name, CultureInfo culture) => name.StartsWith("URL_Tool_WS") ? m_url : base.GetString(name, culture);
        }

        static byte[] Location(byte kind, byte marker, int place) => SerialRecordTests.Location(kind, marker, place);

        /// <summary>The records of a flash page, from the first erased one on left out.</summary>
        static byte[][] RecordsOf(byte[] flash, int page) =>
            Enumerable.Range(0, 20).Select(i => flash.Skip(page * Page + i / 10 * 264 + i % 10 * 24).Take(24).ToArray())
                .TakeWhile(r => r.Any(b => b != 0xFF)).ToArray();

        [Fact]
        public void FirmwareUpdateLoadsTheOutdatedProcessorsAndBacksUpTheCalibration()
        {
            using (Bench bench = new Bench("stirPlus"))
            {
                bench.Call("GetCurrentHidVersions");
                ProcessorInfo[] update = bench.Field<ProcessorInfo[]>("Processors").Where(p => p.Type == 2 || p.Type == 4 || p.Type == 7).ToArray();

                Assert.Equal(1, bench.Run("UpdateProcessors", update));

                bench.Call("GetVersionInfo");
                Assert.Equal(new[] { "0=1.30", "2=1.6", "3=2.60", "4=4.41", "6=1.2", "7=1.2" },
                    bench.Field<ProcessorInfo[]>("Processors").Select(p => p.Type + "=" + p.Version.Major + "." + p.Version.Minor).OrderBy(s => s));
                byte[] calibration = new byte[241];
                Assert.Equal(241, IEncryption.Decrypt(Path.Combine(Path.GetDirectoryName(bench.Dir), "CalData - 05120042.dat"), ref calibration,
                    calibration.Length, "CALIBRATION_FILE_KEY_PLACEHOLDER"));
                Assert.Equal(new byte[] { 4, 40, 0, 234, 0, 0, 0 }, calibration.Take(7));
            }
        }

        [Fact]
        public void IdentifyingAGX65WritesItsSerialNumberToTheEepromAndItsReceiverLoadsThroughTheRadioSection()
        {
            using (Bench bench = new Bench("GX65"))
            {
                Assert.Equal("03120042", Encoding.ASCII.GetString(bench.Memory("eeprom.bin"), 0x50, 8));

                bench.Call("GetCurrentHidVersions");
                Assert.Equal(1, bench.Run("UpdateProcessors", bench.Field<ProcessorInfo[]>("Processors").Where(p => p.Type == 3).ToArray()));
                Assert.Equal(new byte[] { 1, 5, 0 }, bench.Memory("image-3.bin").Skip(2).Take(3));
            }
        }

        [Fact]
        public void SettingsWrittenToTheEepromAreReadBackOntoThePage()
        {
            using (Bench bench = new Bench("stirPlus"))
            {
                bench.Field<UltraOptionSet>("pilotOptions").Value = (byte)3;
                bench.Field<UltraComboEditor>("cruiseAlertComboEditor").Value = 45u;
                bench.Field<UltraCheckEditor>("kaBandN7CheckBox").Checked = true;
                bench.Field<UltraCheckEditor>("speedTrapCheckEditor").Checked = false;
                bench.Field<UltraCheckEditor>("laserCheckBox").CheckState = CheckState.Indeterminate;
                bench.Call("SetUnitSettings");

                byte[] eeprom = bench.Memory("eeprom.bin");
                Assert.Equal(3, eeprom[2 + 1]);
                Assert.Equal(0x10, eeprom[2 + 12] & 0x10);
                Assert.Equal(0, eeprom[2 + 7] & 0x04);
                Assert.Equal(2, eeprom[2 + 15]);
                Assert.Equal(45, eeprom[2036]);

                bench.Field<UltraOptionSet>("pilotOptions").Value = (byte)0;
                bench.Field<UltraComboEditor>("cruiseAlertComboEditor").SelectedIndex = 0;
                bench.Field<UltraCheckEditor>("kaBandN7CheckBox").Checked = false;
                Assert.True((bool)bench.Call("GetUnitSettings"));
                Assert.Equal((byte)3, bench.Field<UltraOptionSet>("pilotOptions").Value);
                Assert.True(bench.Field<UltraCheckEditor>("kaBandN7CheckBox").Checked);
                Assert.False(bench.Field<UltraCheckEditor>("speedTrapCheckEditor").Checked);
                Assert.Equal(45u, bench.Field<UltraComboEditor>("cruiseAlertComboEditor").Value);

                // An interceptor cord's language byte, at 22, is shown.
                bench.Field<PassportDevice>("Passport").WriteEEPROM(0, new byte[] { 1 }, 22, 1);
                typeof(ToolsMainForm).GetField("DeviceType", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bench.Form, (byte)ProductCode.TordarixInterceptorCord);
                Assert.True((bool)bench.Call("GetUnitSettings"));
                Assert.Equal((byte)1, bench.Field<UltraOptionSet>("languageOptions").Value);
            }
        }

        [Fact]
        public void TheSensitivityListIsBuiltForTheModelAndItsHighwayIsKept()
        {
            using (Bench bench = new Bench("stirPlus"))
            {
                UltraOptionSet sensitivity = bench.Field<UltraOptionSet>("sensitivityOptions");
                Assert.Equal(new[] { "AutoScan", "City", "City NoX", "Highway" }, sensitivity.Items.Select(i => i.DisplayText));
                sensitivity.Value = (byte)3;
                bench.Call("SetUnitSettings");
                sensitivity.Value = (byte)0;
                Assert.True((bool)bench.Call("GetUnitSettings"));
                Assert.Equal((byte)3, sensitivity.Value);

                // The rows a Sabre relabels get their own texts back for the next model.
                bench.Call("InitPreferences", (byte)eRDDeviceTypes.Sabre_Extreme);
                Assert.Equal("K Narrow 1", bench.Field<UltraCheckEditor>("kaBandN5CheckBox").Text);
                bench.Call("InitPreferences", (byte)eRDDeviceTypes.STiR_Plus_Int);
                Assert.Equal(new[] { "TSR", "Ka Narrow 5" }, new[] { "tsrCheckBox", "kaBandN5CheckBox" }.Select(box => bench.Field<UltraCheckEditor>(box).Text));
            }
        }

        [Fact]
        public void AGX65InterfaceUpdateLeavesTheServedVersionOnTheUnit()
        {
            using (Bench bench = new Bench("GX65"))
            {
                bench.Call("GetCurrentHidVersions");
                Assert.Equal(1, bench.Run("UpdateProcessors", bench.Field<ProcessorInfo[]>("Processors").Where(p => p.Type == 0).ToArray()));
                bench.Call("GetVersionInfo");
                ProcessorInfo face = bench.Field<ProcessorInfo[]>("Processors").Single(p => p.Type == 0);
                Assert.Equal("2.11", face.Version.Major + "." + face.Version.Minor);
            }
        }

        [Fact]
        public void DownloadKeepsTheTrueLocksAndMarkedLocations()
        {
            using (Bench bench = new Bench("stirPlus"))
            {
                byte[][] records = { Location(0, 0, 1), Location(2, 0xF5, 2), Location(1, 0xF6, 3), Location(1, 0xF4, 4) };
                bench.Records(0, records);
                string file = Path.Combine(Path.GetDirectoryName(bench.Dir), "locks.loc");

                Assert.Equal(2, bench.Run("DownloadRecords", file));
                Assert.Equal(records[0].Concat(records[2]), new IEncryption.FileEncryption().Decrypt(file, LocKey, false));
            }
        }

        [Fact]
        public void SelectiveEraseKeepsTheOtherRecordsAndThePoliceData()
        {
            using (Bench bench = new Bench("stirPlus"))
            {
                byte[][] records = { Location(0, 0, 1), Location(1, 0xF5, 2), Location(0, 0, 3), Location(2, 0xF6, 4) };
                bench.Records(0, records);
                bench.Records(128, Location(0, 0, 9));
                bench.Field<UltraCheckEditor>("eraseTrueLocksCheckEditor").Checked = true;

                Assert.Equal(0, bench.Run("EraseRecords"));
                byte[] flash = bench.Memory("flash.bin");
                Assert.Equal(new[] { records[1], records[3] }, RecordsOf(flash, 0));
                Assert.Equal(RecordsOf(flash, 0), RecordsOf(flash, RecordPages));
                Assert.Single(RecordsOf(flash, 128));
            }
        }

        [Fact]
        public void UploadPutsTheFilesLocationsAfterTheUnitsDatabaseMarkers()
        {
            using (Bench bench = new Bench("stirPlus"))
            {
                byte[] database = Location(2, 0xF5, 1);
                bench.Records(0, database, Location(0, 0, 2));
                byte[][] file = Enumerable.Range(10, 21).Select(i => Location(0, 0, i)).ToArray();
                string name = Path.Combine(Path.GetDirectoryName(bench.Dir), "restore.loc");
                IEncryption.Encrypt(file.SelectMany(r => r).ToArray(), name, LocKey);

                Assert.Equal(21, bench.Run("UploadRecords", name));
                byte[] flash = bench.Memory("flash.bin");
                Assert.Equal(new[] { database }.Concat(file), RecordsOf(flash, 0).Concat(RecordsOf(flash, 1)));
                Assert.Equal(RecordsOf(flash, 1), RecordsOf(flash, RecordPages + 1));
            }
        }

        [Fact]
        public void DatabaseUpdateNeedsAPaidSubscriptionAndRejectsAFileOfOtherRecords()
        {
            using (Bench bench = new Bench("stirPlus"))
            {
                // Unpaid: the service refuses the database, which the button reports.
                Exception refused = Assert.Throws<TargetInvocationException>(() => bench.Call("GetDatabaseFile"));
                Assert.Contains("No subscription", refused.InnerException.Message);

                bench.Server.MarkPaid("05120042", 2);
                bench.Call("ValidateSerialNumber");
                byte[] database = (byte[])bench.Call("GetDatabaseFile");
                byte[] trueLock = Location(0, 0, 1);
                bench.Records(0, trueLock, Location(1, 0xF6, 2));

                Assert.Equal(-1, bench.Run("UpdateDatabase", new byte[0]));
                Assert.Equal(-1, bench.Run("UpdateDatabase", trueLock));
                // A database that fills the unit leaves no room for the kept record: the flash is not erased.
                int capacity = bench.Field<int>("NumRecordPages") * bench.Field<int>("RecordsPerPage");
                byte[] full = Enumerable.Repeat(database, capacity / 30 + 1).SelectMany(b => b).Take(capacity * 24).ToArray();
                Assert.Equal(-1, bench.Run("UpdateDatabase", full));
                Assert.Equal(trueLock, RecordsOf(bench.Memory("flash.bin"), 0).First());
                Assert.Equal(30, bench.Run("UpdateDatabase", database));
                byte[] flash = bench.Memory("flash.bin");
                byte[][] stored = RecordsOf(flash, 0).Concat(RecordsOf(flash, 1)).ToArray();
                Assert.Equal(new[] { trueLock }.Concat(Enumerable.Range(0, 30).Select(i => database.Skip(i * 24).Take(24).ToArray())), stored);
                Assert.Equal("2024-06-01", bench.Field<string>("m_strCurrentDBDate"));
            }
        }

        [Fact]
        public void PoliceDataGoesToCsvAndIsErased()
        {
            using (Bench bench = new Bench("stirPlus"))
            {
                // Latitude and longitude (24-bit), heading, day counter 20000 (10/6/2003), time 3661 s, speed, X, K, Ka slots, flags (laser).
                Func<int, byte[]> police = n => SerialRecordTests.Pack(new byte[] { 0x10, 0x27, (byte)n, 0xF0, 0xD8, 0xFF, 90, 0x20, 0x4E, 0x4D, 0x0E, 55,
                    1, 0, 0, 0, 0, 0, 0, 0, 0x01 });
                byte[] data = Enumerable.Repeat((byte)0xFF, Page).ToArray();
                police(0).CopyTo(data, 0);
                police(1).CopyTo(data, 22);
                new byte[22].CopyTo(data, 44);
                PassportLibrary.PassportDevice unit = bench.Field<PassportLibrary.PassportDevice>("Passport");
                unit.WriteFlashPage(200, data);
                bench.Records(0, Location(0, 0, 1));
                string csv = Path.Combine(Path.GetDirectoryName(bench.Dir), "police.csv");

                Assert.Equal(2, bench.Run("DownloadPoliceData", File.Create(csv)));
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("10/6/2003,01:01:01,", lines[1]);
                Assert.EndsWith(",90,55,10500,,,,,,,,,L", lines[1]);

                Assert.Equal(0, bench.Run("ErasePoliceData"));
                byte[] flash = bench.Memory("flash.bin");
                Assert.All(flash.Skip(128 * Page), b => Assert.Equal(0xFF, b));
                Assert.Single(RecordsOf(flash, 0));
            }
        }
    }
}
