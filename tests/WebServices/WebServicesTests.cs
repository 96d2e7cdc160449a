using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Detector_Tools.DT_WS;
using DetectorToolsWS;
using Ionic.Zip;
using Tordarix.DetectorTools;
using Tordarix.DetectorTools.Resources;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>The web-services stand-in, called through the program's own clients (DTInterim, and DTUpdates as IUpdateForm uses it).</summary>
    public class WebServicesTests : IDisposable
    {
        readonly StandInServer m_server;
        readonly DTInterim m_ws;

        public WebServicesTests()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            m_server = new StandInServer(port);
            m_server.Start();
            m_ws = new DTInterim { Url = m_server.BaseUrl + "DTInterim.asmx" };
        }

        public void Dispose() => m_server.Dispose();

        static string Enc(string text) => IEncryption.EncryptString(text, Constants.STRING_PASSWORD);
        static string Dec(string text) => IEncryption.DecryptString(text, Constants.STRING_PASSWORD);
        static byte[] DecFile(byte[] data) => IEncryption.DecryptFile(data, Constants.FIRMWARE_PASSWORD);
        static string DataFile(string name) => Path.Combine(m_dataDir, name);
        static readonly string m_dataDir = Path.Combine(Path.GetDirectoryName(typeof(StandInServer).Assembly.Location), "data");

        [Fact]
        public void ValidationAnswersUnpaidUnlessTheTestMarksTheSerialPaid()
        {
            int type = 5;
            Assert.Equal("", m_ws.ValidateSerialNumber(Enc("NOACCOUNT01"), ref type));
            Assert.Equal(-1, type);
            Assert.Equal("", m_ws.ValidateSerialNumber(Enc("EXPIRED0001"), ref type));
            Assert.Equal(0, type);
            m_server.MarkPaid("NOACCOUNT01", 2);
            m_ws.ValidateSerialNumber(Enc("NOACCOUNT01"), ref type);
            Assert.Equal(2, type);
        }

        [Fact]
        public void VersionReportIsRecorded()
        {
            int records = 0;
            Assert.Equal("", m_ws.UpdateVersions(Enc("SN12345"), Enc("DB"), Enc("2024-05-01"), ref records));
            Assert.Equal(1, records);
            Assert.EndsWith("\tSN12345\tDB\t2024-05-01", File.ReadAllLines(DataFile("versions.log")).Last());
        }

        [Fact]
        public void SoftwareVersionsAndFilesPerUnitComeFromTheDataFolder()
        {
            string csv = null, master = null;
            Assert.Equal("", m_ws.GetDistributedSoftwareVersions("SmartCord", ref csv));
            Assert.Equal("GPS=2.3,MAIN=1.12", csv);
            byte[] file = null;
            Assert.Equal("", m_ws.GetDistributedSoftwareFilesByType(30, "MAIN", 3, ref file));
            Assert.Equal(File.ReadAllBytes(DataFile("software/30/MAIN_3.12.s19")), DecFile(file));
            Assert.Equal("", m_ws.GetMasterVersionsByType(30, ref master));
            Assert.Equal("3.12", master);
            // A unit the data doesn't serve gets the program's encrypted error string.
            Assert.Contains("NoSuchUnit", Dec(m_ws.GetDistributedSoftwareVersions("NoSuchUnit", ref csv)));
        }

        [Fact]
        public void DatabaseIsRefusedForAnUnpaidTypeAndServedForAPaidOne()
        {
            byte[] db = null;
            string date = null;
            Assert.Contains("subscription", Dec(m_ws.GetDatabaseFile(0, ref db, ref date)));
            Assert.Equal("", m_ws.GetDatabaseFile(1, ref db, ref date));
            Assert.Equal("2024-05-01", Dec(date));
            Assert.Equal(File.ReadAllBytes(DataFile("database/1/2024-05-01.lcb")), DecFile(db));
        }

        [Fact]
        public void ProgramUpdateIsOfferedToAnOlderVersionAndItsPackageDecrypts()
        {
            string url = m_server.BaseUrl + "DTUpdates.asmx";
            NetworkCredential creds = new NetworkCredential("WS_USER_PLACEHOLDER", "WS_PASSWORD_PLACEHOLDER");
            using (IUpdateForm older = new IUpdateForm("Detector Tools", 1, "1.0.0.0"))
            using (IUpdateForm newest = new IUpdateForm("Detector Tools", 1, "1.1.0.0"))
            using (IUpdateForm unknown = new IUpdateForm("No Such Program", 1, "1.0.0.0"))
            {
                older.CheckForUpdates(url, creds);
                newest.CheckForUpdates(url, creds);
                Assert.True(older.UpdatesAvailable);
                Assert.False(newest.UpdatesAvailable);
                // The service's encrypted error text comes out decrypted in the exception.
                Assert.Contains("NoSuchProgram", Assert.ThrowsAny<Exception>(() => unknown.CheckForUpdates(url, creds)).Message);
                using (ZipFile zip = ZipFile.Read(new MemoryStream(older.ObtainUpdates(url, creds))))
                    Assert.Contains(zip.Entries, e => e.FileName == "Release/Update.ini");
            }
        }
    }
}
