using System;
using System.IO;
using System.Linq;
using NavDarLibrary;
using NavDarLibrary.SQLite;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>NavDarDevice against the stand-in Passport IQ, plugged in as the program does: NAVDAR_LINK and NAVDAR_UNIT.</summary>
    public class NavDarTests : IDisposable
    {
        readonly string unit = Path.Combine(Path.GetTempPath(), "navdar-unit-" + Guid.NewGuid().ToString("N"));
        readonly NavDarDevice iq;
        readonly string serial;

        public NavDarTests()
        {
            Environment.SetEnvironmentVariable("NAVDAR_LINK", Repo.Stubs("NavDarUnit/bin/Debug/NavDarUnit.dll"));
            Environment.SetEnvironmentVariable("NAVDAR_UNIT", unit);
            iq = new NavDarDevice();
            Assert.True(iq.Connect());
            byte[] sn = null;
            DateTime date = DateTime.MinValue;
            Assert.True(iq.GetSerialNumber(ref sn, ref date));
            serial = string.Concat(sn.Select(b => (char)('0' + b)));
            Assert.True(iq.UnlockDevice(NavDarDevice.StringToByteArray(serial, false)));
        }

        public void Dispose()
        {
            iq.Disconnect();
            Directory.Delete(unit, true);
            Environment.SetEnvironmentVariable("NAVDAR_LINK", null);
            Environment.SetEnvironmentVariable("NAVDAR_UNIT", null);
        }

        [Fact]
        public void ReadsTheVersionsOfEveryPart()
        {
            string backscreen = null, navigation = null, voice = null;
            Assert.True(iq.GetVersionFileSystem(NavDarConstants.BACKSCREEN, ref backscreen));
            Assert.True(iq.GetVersionFileSystem(NavDarConstants.NAVIGATION, ref navigation));
            Assert.True(iq.GetVersionFileSystem(NavDarConstants.VOICE, ref voice));
            Assert.Equal(new[] { "3.2.105", "1.1.9.0.0", "2.1" }, new[] { backscreen, navigation, voice });
            NavDarDevice.VERSION_INFO app = iq.GetVersionProcessor(NavDarConstants.PROCESSOR1), lockout = iq.GetVersionProcessor(NavDarConstants.PROCESSOR2);
            Assert.Equal("2.14 1.9 5", $"{app.Major}.{app.Minor} {lockout.Major}.{lockout.Minor} {iq.GeVersionReceiver()}");
            Assert.False(iq.IsVersionCurrent("3.3", NavDarConstants.BACKSCREEN));
            Assert.True(iq.IsVersionCurrent("1.1.8.0.0", NavDarConstants.NAVIGATION));
            Assert.True(iq.IsVersionCurrent("1.0.9.9.9", NavDarConstants.NAVIGATION));
        }

        [Fact]
        public void CopiesFilesBothWaysAndMakesDirectories()
        {
            byte[] settings = { 1, 2, 3, 4, 5 }, back = null;
            uint written = 0, read = 0;
            Assert.True(iq.FileCopyToDevice(@"\Storage Card\WLNANavi480_272\UserPOI.dat", settings, ref written));
            Assert.Equal(settings, File.ReadAllBytes(Path.Combine(unit, "fs", "Storage Card", "WLNANavi480_272", "UserPOI.dat")));
            Assert.True(iq.FileCopyFromDevice(@"\STORAGE CARD\wlnanavi480_272\userpoi.dat", ref back, ref read));
            Assert.Equal(settings, back);

            Assert.False(iq.DirectoryExists(@"\Storage Card\Backup"));
            Assert.True(iq.DirectoryCreate(@"\Storage Card\Backup"));
            Assert.True(iq.DirectoryExists(@"\Storage Card\Backup"));
            Assert.False(iq.FileExists(@"\Storage Card\Backup\none.txt"));
        }

        [Fact]
        public void ReadsTheProtectedDefenderDatabaseVersionThroughSQLite()
        {
            string host = Path.Combine(unit, "copy.RMQ"), version = null;
            uint size = 0;
            Assert.True(iq.FileCopyFromDevice(@"\Storage Card\Defender\NAM_Alerts.RMQ", host, ref size));
            Assert.False(iq.GetVersionDefender(host, serial, ref version));
            Assert.True(iq.FileCopyDBFromDevice(@"\Storage Card\Defender\NAM_Alerts.RMQ", host, ref size));
            Assert.True(iq.GetVersionDefender(host, serial, ref version));
            Assert.Equal("03-15-12", version);
            Assert.False(File.Exists(host));
        }
    }
}
