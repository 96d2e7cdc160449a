using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Detector_Tools;
using DetectorToolsWS;
using NavDarLibrary;
using NavDarLibrary.SQLite;
using Tordarix.DetectorTools.Resources;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>
    /// The main window's PASSPORT iQ jobs, each through the form's own worker, against the stand-in
    /// unit (NAVDAR_LINK, NAVDAR_UNIT) and the web-services stand-in on the program's port.
    /// </summary>
    public class NavDarJobsTests : IDisposable
    {
        readonly string unit = Path.Combine(Path.GetTempPath(), "navdar-form-" + Guid.NewGuid().ToString("N"));
        readonly StandInServer server = new StandInServer(8750);
        readonly ToolsMainForm form;
        readonly NavDarDevice iq;

        public NavDarJobsTests()
        {
            Environment.SetEnvironmentVariable("NAVDAR_LINK", Repo.Stubs("NavDarUnit/bin/Debug/NavDarUnit.dll"));
            Environment.SetEnvironmentVariable("NAVDAR_UNIT", unit);
            server.Start();
            form = new ToolsMainForm();
            iq = (NavDarDevice)Field("NavDar");
            Assert.True(iq.Connect());
            Call("IdentifyIQDevice");
            typeof(ToolsMainForm).GetField("backgroundWorker", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new BackgroundWorker { WorkerReportsProgress = true });
        }

        public void Dispose()
        {
            iq.Disconnect();
            form.Dispose();
            server.Dispose();
            Directory.Delete(unit, true);
            Environment.SetEnvironmentVariable("NAVDAR_LINK", null);
            Environment.SetEnvironmentVariable("NAVDAR_UNIT", null);
        }

        object Field(string name) => typeof(ToolsMainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        object Call(string name, params object[] args) => typeof(ToolsMainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

        object Work(string worker, object argument)
        {
            DoWorkEventArgs e = new DoWorkEventArgs(argument);
            Call(worker, null, e);
            return e.Result;
        }

        string UnitFile(params string[] parts) => Path.Combine(new[] { unit, "fs" }.Concat(parts).ToArray());

        [Fact]
        public void SoftwareUpdateWritesEachNewerPartOfTheServerToTheUnit()
        {
            Assert.True((bool)Call("GetCurrentIQVersions"));
            Assert.Equal("1.1.9.0.0", ((Hashtable)Field("m_htIQVer"))["NAVIGATION"]);
            ArrayList parts = new ArrayList(((Hashtable)Field("m_htCurrentIQVer")).Keys);
            Assert.Equal(3, Work("UpdateIQFiles", parts));

            Assert.Equal("1.2.0.3.1", File.ReadAllText(UnitFile("Storage Card", "WLNANavi480_272", "Version.txt")));
            Assert.True(File.Exists(UnitFile("Storage Card", "WLNANavi480_272", "Maps", "NA_roads.idx")));
            Assert.Equal("2.4", File.ReadAllText(UnitFile("Storage Card", "Loquendo", "Version.txt")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(server.DataDir, "navdar", "RECEIVER_0.42.bin")), File.ReadAllBytes(UnitFile("Storage Card", "iq_Receiver_Update.swu")));
            Assert.True((bool)Call("GetCurrentIQVersions"));
            Assert.Equal("2.4", ((Hashtable)Field("m_htIQVer"))["VOICE"]);
        }

        [Fact]
        public void SettingsSavedToAnEncryptedArchiveAreRestoredToTheUnit()
        {
            string archive = Path.Combine(unit, "iq.prf"), settings = UnitFile("Storage Card", "WLNANavi480_272", "Settings.ini");
            string original = File.ReadAllText(settings);
            Assert.Equal(new[] { "SAVE", "1" }, Work("NavDarSettings", new[] { "SAVE", archive }));
            File.WriteAllText(settings, "changed");

            Assert.Equal(new[] { "RESTORE", "1" }, Work("NavDarSettings", new[] { "RESTORE", archive }));
            Assert.Equal(original, File.ReadAllText(settings));
        }

        [Fact]
        public void RestoringAFileThatIsNoSettingsArchiveIsReported()
        {
            string file = Path.Combine(unit, "locks.loc");
            File.WriteAllBytes(file, new byte[64]);
            Exception error = Assert.ThrowsAny<Exception>(() => Work("NavDarSettings", new[] { "RESTORE", file })).InnerException;
            var shown = BulkJobsTests.Answering(() => Call("NavDarSettingsCompleted", null, new RunWorkerCompletedEventArgs(null, error, false)));
            Assert.Contains("Error working with your PASSPORTiQ settings file.", shown);
        }

        [Fact]
        public void LockoutsAreDownloadedToAFileAndErasedFromTheUnit()
        {
            string file = Path.Combine(unit, "locks.loc"), flash = Path.Combine(unit, "lockout-flash.bin");
            byte[] lockouts = File.ReadAllBytes(flash).Take(24).ToArray();
            Assert.Equal(3, Work("NavdarDownloadRecords", file));
            Assert.Equal(lockouts, IEncryption.Decrypt(File.ReadAllBytes(file), "ENCRYPTION_KEY_PLACEHOLDER").Take(24));

            Assert.Equal(0, Work("NavdarEraseRecords", null));
            Assert.True(File.ReadAllBytes(flash).All(b => b == 0xFF));
            Assert.Equal(0, Work("NavdarDownloadRecords", file));
        }

        [Fact]
        public void DefenderUpdateNeedsAPaidSubscriptionAndReplacesTheUnitsDatabase()
        {
            string serial = (string)Field("m_strCompleteSN");
            Call("ValidateSerialNumber");
            Assert.True((int)Field("m_nDBValidationType") < 1);
            Application.OpenForms.OfType<ValidationForm>().Single().Close();
            Assert.IsType<Exception>(Assert.Throws<TargetInvocationException>(() => Call("GetDatabaseFile")).InnerException);

            server.MarkPaid(serial);
            Call("ValidateSerialNumber");
            byte[] database = (byte[])Call("GetDatabaseFile");
            Assert.Equal(-5, Work("UpdateSQLiteDatabase", new byte[16]));
            Assert.Equal(database.Length / 8, Work("UpdateSQLiteDatabase", database));

            string copy = Path.Combine(unit, "copy.RMQ");
            uint size = 0;
            Assert.True(iq.FileCopyDBFromDevice(@"\Storage Card\Defender\NAM_Alerts.RMQ", copy, ref size));
            Assert.Equal("05-01-24", SQLiteMgt.GetDBVersion(copy, serial));
        }
    }
}
