using System;
using System.IO;
using Daldano.DriverInstall;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>The installer as its Main joins it: frmInstall writes the package, runs dpinst through cmd, removes the package.</summary>
    public class DriverInstallTests
    {
        static string RunMain(string installType)
        {
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("CMD_STANDIN_LOG", log);
            string path = Environment.GetEnvironmentVariable("PATH");
            if (!path.StartsWith(Repo.Stubs("cmd")))
                Environment.SetEnvironmentVariable("PATH", Repo.Stubs("cmd") + ":" + path);
            typeof(frmInstall).Assembly.EntryPoint.Invoke(null, new object[] { new[] { installType } });
            string line = File.ReadAllText(log).Trim();
            File.Delete(log);
            return line;
        }

        static string PackageFolder => Path.Combine(Path.GetPathRoot(AppDomain.CurrentDomain.BaseDirectory), "DALDANO", "DriverInstallation");

        [Fact]
        public void InstallRunsDpinstOnTheWrittenPackageThenRemovesIt()
        {
            string line = RunMain("0");
            Assert.StartsWith("/c ", line);
            Assert.Contains("dpinst_x64.exe", line);
            Assert.EndsWith("/sw /f /path /daldano/driverinstallation/daldanoboot", line);
            Assert.False(Directory.Exists(PackageFolder));
        }

        [Fact]
        public void UninstallNamesTheInfFile()
        {
            string line = RunMain("1");
            Assert.Contains("dpinst_x64.exe /u ", line);
            Assert.EndsWith("daldanoboot.inf /d", line);
            Assert.False(Directory.Exists(PackageFolder));
        }
    }
}
