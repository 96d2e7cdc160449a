using System;
using System.IO;
using System.Linq;
using System.Text;
using Tordarix.BulkUSBLibrary;
using Xunit;

namespace DetectorTools.Tests
{
    public class BulkUSBTests : IDisposable
    {
        readonly IWinUsbProvider saved = WinUsbStream.Provider;
        public void Dispose() { WinUsbStream.Provider = saved; }

        [Fact]
        public void PassportPacketIsFramedEncryptedAndReadBack()
        {
            var link = LoopbackTransport.Install("68000001");
            var stream = new PassportStream("loop");
            Assert.True(stream.Open());

            stream.WritePacket(0x05, new byte[] { 1, 2, 3 });
            byte[] wire = link.Written.Single();
            Assert.Equal(PassportStream.SOH, wire[0]);
            Assert.Equal(8, (wire[1] << 8) | wire[2]);                        // one XTEA block
            Assert.Equal(CRC16_Boot.CalculateCRC(wire, 3, 8), (ushort)((wire[11] << 8) | wire[12]));
            Assert.NotEqual(new byte[] { 5, 1, 2, 3 }, wire.Skip(3).Take(4));  // sent encrypted

            byte[] response = null;
            Assert.True(stream.ReceiveResponsePacket(ref response));
            Assert.Equal(new byte[] { 5, 1, 2, 3, 0, 0, 0, 0 }, response);

            link.Written.Clear();
            stream.WritePacket(0x05, null);
            link.Written[0][12] ^= 0xFF;                                      // damage the CRC
            Assert.False(stream.ReceiveResponsePacket(ref response));
        }

        [Fact]
        public void CrcIsCcittFalse()
        {
            Assert.Equal(0x29B1, CRC16_Boot.CalculateCRC(Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void XteaMatchesTheStandardVectorAndRoundTrips()
        {
            uint[] key = { 0x00010203, 0x04050607, 0x08090A0B, 0x0C0D0E0F };
            uint[] v = { 0x41424344, 0x45464748 };
            XTEA.Encrypt(32, ref v, key);
            Assert.Equal(new uint[] { 0x497DF3D0, 0x72612CB5 }, v);

            XTEA.Encrypt(35, ref v, key);
            uint[] wrong = (uint[])v.Clone();
            XTEA.Decrypt(35, ref wrong, new uint[] { 1, 2, 3, 4 });
            XTEA.Decrypt(35, ref v, key);
            XTEA.Decrypt(32, ref v, key);
            Assert.Equal(new uint[] { 0x41424344, 0x45464748 }, v);
            Assert.NotEqual(new uint[] { 0x41424344, 0x45464748 }, wrong);
        }

        [Fact]
        public void S19ImageFillsGapsAndRefusesBadChecksum()
        {
            string good = "S0030000FC\r\nS1050010AABB85\r\nS1040014CC1B\r\nS9030000FC\r\n";
            FilteredDataSet image = new S19File(Encoding.ASCII.GetBytes(good)).FilteredData(0, 0x100);
            Assert.Equal(0x10u, image.baseAddress);
            Assert.Equal(new byte[] { 0xAA, 0xBB, 0xFF, 0xFF, 0xCC }, image.data);

            var bad = new S19File(Encoding.ASCII.GetBytes(good.Replace("AABB85", "AABB84")));
            Assert.Throws<Exception>(() => bad.FilteredData(0, 0x100));

            // 24-bit records end with a type 8 record.
            Assert.Equal(new byte[] { 0xAA, 0xBB }, new S19File(Encoding.ASCII.GetBytes("S206000010AABB84\r\nS804000000FB\r\n")).FilteredData(0, 0x100).data);
        }

        [Fact]
        public void IntelHexImageRefusesABadChecksumLine()
        {
            string hex = ":020000040001F9\n:0400100001020304E2\n:02001400AABB85\n:00000001FF\n";
            var ih = new IntelHex();
            ih.Parse(new MemoryStream(Encoding.ASCII.GetBytes(hex)));
            Assert.Equal(0x10010u, ih.MinAddress);
            Assert.Equal(0x10016u, ih.MaxAddress);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 0xAA, 0xBB, 0xFF }, ih.GetData(0x10010, 0x10017));
            string bad = hex.Replace(":00000001FF", ":02001600CCDD00\n:00000001FF");
            Assert.ThrowsAny<Exception>(() => new IntelHex().Parse(new MemoryStream(Encoding.ASCII.GetBytes(bad))));
        }

        [Fact]
        public void BcspPacketRoundTrips()
        {
            var sent = new BcspPacket { Channel = 2, Ack = 3, Seq = 5, Payload = new byte[] { 1, 2, 3, 4, 5 }, ProtocolTypeReliable = true, CrcPresent = true };
            byte[] bytes = sent.ToByteArray();
            var got = new BcspPacket();
            Assert.True(got.Parse(bytes, bytes.Length));
            Assert.Equal(sent.Payload, got.Payload);
            Assert.Equal(new byte[] { 2, 3, 5 }, new[] { got.Channel, got.Ack, got.Seq });
            bytes[5] ^= 1;
            Assert.False(new BcspPacket().Parse(bytes, bytes.Length));

            sent.CrcPresent = false;
            bytes = sent.ToByteArray();
            got = new BcspPacket();
            Assert.True(got.Parse(bytes, bytes.Length - 2));                 // header and payload, no CRC
            Assert.Equal(sent.Payload, got.Payload);
        }

        [Fact]
        public void BulkUnitVersionIsCurrentOnlyForTheSameMajor()
        {
            LoopbackTransport.Install("68000001");
            var unit = new IBulkUSBDevice();
            Assert.True(unit.Connect());
            Assert.Null(unit.IsVersionCurrent(BulkUSBProcessors.MAIN, new VERSION_INFO { Major = 1, Minor = 5 }));

            unit.DeviceVersions[BulkUSBProcessors.MAIN] = new VERSION_INFO { Major = 1, Minor = 5 };
            Assert.True(unit.IsVersionCurrent(BulkUSBProcessors.MAIN, new VERSION_INFO { Major = 1, Minor = 5 }));
            Assert.False(unit.IsVersionCurrent(BulkUSBProcessors.MAIN, new VERSION_INFO { Major = 1, Minor = 6 }));
            Assert.Null(unit.IsVersionCurrent(BulkUSBProcessors.MAIN, new VERSION_INFO { Major = 2, Minor = 0 }));
        }
    }
}
