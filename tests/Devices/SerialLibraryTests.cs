using System.Linq;
using System.Text;
using Tordarix.SerialLibrary;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>The serial library's own rules the firmware, unlock and database jobs rest on.</summary>
    public class SerialLibraryTests
    {
        static SerialResources.VERSION_INFO Version(byte major, ushort minor) => new SerialResources.VERSION_INFO { Major = major, Minor = minor };

        // The update job asks, per processor, whether the unit's version is at least the served one.
        [Fact]
        public void IsVersionCurrentComparesMajorThenMinor()
        {
            var unit = new ISerialDevice();
            unit.DeviceVersions[SerialResources.PROCESSORS.MAIN] = Version(4, 12);

            Assert.True(unit.IsVersionCurrent(SerialResources.PROCESSORS.MAIN, "4.12"));
            Assert.True(unit.IsVersionCurrent(SerialResources.PROCESSORS.MAIN, "4.9"));
            Assert.False(unit.IsVersionCurrent(SerialResources.PROCESSORS.MAIN, "4.13"));
            Assert.False(unit.IsVersionCurrent(SerialResources.PROCESSORS.MAIN, "5.0"));
            Assert.Null(unit.IsVersionCurrent(SerialResources.PROCESSORS.MAIN, "3.99"));
            Assert.Null(unit.IsVersionCurrent(SerialResources.PROCESSORS.MAIN, "4.x"));
            Assert.Null(unit.IsVersionCurrent(SerialResources.PROCESSORS.GPS, "4.12"));

            Assert.False(unit.IsVersionCurrent(SerialResources.PROCESSORS.MAIN, Version(4, 20)));
            Assert.Null(unit.IsVersionCurrent(SerialResources.PROCESSORS.MAIN, Version(5, 0)));
        }

        // The main flash image is parsed from the served S19 file before it is written.
        [Fact]
        public void S19ParserFillsTheImageAndRefusesABadChecksum()
        {
            string lines = "S30900004000AABBCCDDA8\nS70500000000FA\n";
            var parser = new S19Parser(Encoding.ASCII.GetBytes(lines), 8, 0x4000);
            Assert.True(parser.ParseFile());
            Assert.Equal(new byte[] { 0xAA, 0xBB, 0xCC, 0xDD, 0xFF, 0xFF, 0xFF, 0xFF }, parser.ParsedData);
            Assert.False(new S19Parser(Encoding.ASCII.GetBytes(lines.Replace("DDA8", "DDA9")), 8, 0x4000).ParseFile());
        }

        // Boot versions, the unlock's random key and the XFlash geometry come as these strings.
        [Fact]
        public void SerialResourcesParseTheUnitsReplies()
        {
            Assert.Equal("3.01", new ISerialDevice().GetStringVersion(SerialResources.ProcessVersionString("0301")));
            Assert.Equal(12, SerialResources.ProcessVersionString("0412").Minor);

            uint[] words = SerialResources.ParseHexString("0123456789ABCDEF00000800000002");
            Assert.Equal(new uint[] { 0x01234567, 0x89ABCDEF, 0x00000800, 0x00000200 }, words);
            Assert.Equal("0123456789ABCDEF0000080000000200", SerialResources.CombineToHexnumber(words));

            Assert.Equal("00", SerialResources.ClearBrackets("[00]*"));
        }

        // The unit checks database images with the same CRC, and enciphers back what the host deciphers.
        [Fact]
        public void Crc16AndXteaMatchTheirStandards()
        {
            Assert.Equal(0x31C3, CRC16.CalculateCRC(Encoding.ASCII.GetBytes("123456789")));

            uint[] key = { 0x00010203, 0x04050607, 0x08090A0B, 0x0C0D0E0F };
            byte[] plain = XTEA.Decrypt(32, new byte[] { 0x49, 0x7D, 0xF3, 0xD0, 0x72, 0x61, 0x2C, 0xB5, 0xAA }, key);
            Assert.Equal("ABCDEFGH", Encoding.ASCII.GetString(plain, 0, 8));
            Assert.Equal(0xAA, plain[8]);
        }
    }
}
