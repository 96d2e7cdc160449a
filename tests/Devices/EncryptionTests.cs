using System.IO;
using System.Linq;
using Tordarix.DetectorTools.Resources;
using Xunit;

namespace DetectorTools.Tests
{
    public class EncryptionTests
    {
        [Fact]
        public void StringRoundTripsOnlyWithItsKey()
        {
            string enc = IEncryption.EncryptString("Update failed", "key one");
            Assert.Equal("Update failed", IEncryption.DecryptString(enc, "key one"));
            Assert.NotEqual("Update failed", IEncryption.DecryptString(enc, "key two"));
        }

        [Fact]
        public void RecordFileRoundTripsOnlyWithItsKey()
        {
            // As the record backup does it: Encrypt to a file, Decrypt(file, key, false) back.
            byte[] records = Enumerable.Range(0, 40).Select(i => (byte)i).ToArray();
            string file = Path.GetTempFileName();
            var fe = new IEncryption.FileEncryption();
            fe.Encrypt(records, file, "key one");

            byte[] back = fe.Decrypt(file, "key one", false);
            Assert.Equal(48, back.Length);                                   // zero padded to the block
            Assert.Equal(records, back.Take(40));
            Assert.NotEqual(records, fe.Decrypt(file, "key two", false).Take(40));
            File.Delete(file);
        }
    }
}
