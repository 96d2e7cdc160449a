using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Tordarix.SerialLibrary;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>ISerialDevice against the stand-in unit over a pseudo-terminal (tests/run preloads ptyshim.so).</summary>
    public class SerialUnitTests
    {
        [Fact]
        public void ConnectsReadsSerialAndVersionsAndReadsBackWrittenRecords()
        {
            string link = "/dev/ttyUSB_test" + Process.GetCurrentProcess().Id, ports = null;
            var started = new ManualResetEvent(false);
            var unit = new Process { StartInfo = new ProcessStartInfo("mono", "\"" + Repo.Stubs("SerialUnit/bin/Debug/SerialUnit.exe") + "\" PP8500ci --serial 31460002 --link " + link) { UseShellExecute = false, RedirectStandardOutput = true } };
            unit.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.StartsWith("TORDARIX_SERIAL_PORTS=")) { ports = e.Data.Substring(22); started.Set(); } };
            unit.Start();
            unit.BeginOutputReadLine();
            try
            {
                Assert.True(started.WaitOne(30000));
                Environment.SetEnvironmentVariable("TORDARIX_SERIAL_PORTS", ports);
                var serial = new ISerialDevice();
                serial.AllowableNames.Add(SerialResources.PORT_PP8500ciPlus, (int)SerialResources.PRODUCT_ID.PP8500ciPlus);

                Assert.Equal("8500ci Plus", serial.ConnectedDeviceName());
                Assert.True(serial.Connect());
                Assert.Equal("31460002", serial.GetSerialNumber());
                Assert.True(serial.UnlockDevice());
                foreach (var module in new[] { SerialResources.MODULES.FLASH, SerialResources.MODULES.XFLASH, SerialResources.MODULES.GPS, SerialResources.MODULES.DISPLAY, SerialResources.MODULES.ANTENNA })
                    serial.SetModuleCommand((int)module, new byte[] { 0x4D });
                Assert.True(serial.ReadFirmwareVersions(null));
                var processors = new[] { SerialResources.PROCESSORS.BOOT, SerialResources.PROCESSORS.MAIN, SerialResources.PROCESSORS.GPS, SerialResources.PROCESSORS.DISPLAY, SerialResources.PROCESSORS.ANTENNA };
                Assert.Equal(new[] { "3.01", "4.12", "2.07", "2.03", "2.05" }, processors.Select(p => serial.GetStringVersion((SerialResources.VERSION_INFO)serial.DeviceVersions[p])));

                byte[] records = new byte[3 * serial.XFlashInfo.PageSize], read = null;
                new Random(5).NextBytes(records);
                Assert.Equal(0, serial.WriteXFlash(records, null));
                Assert.Equal(0, serial.ReadXFlash(null, false, ref read));
                Assert.Equal(records, read.Take(records.Length));
                Assert.True(serial.Disconnect());
            }
            finally
            {
                unit.Kill();
                File.Delete(link);
            }
        }
    }
}
