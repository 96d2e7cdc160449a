using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Detector_Tools;
using Xunit;

namespace DetectorTools.Tests
{
    /// <summary>The location and police record format (ToolsMainForm.SerialLink.cs) the record jobs rest on.</summary>
    public class SerialRecordTests
    {
        static readonly object Form = FormatterServices.GetUninitializedObject(typeof(ToolsMainForm));

        static object Call(string name, Type[] types, object[] args) =>
            typeof(ToolsMainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, types, null).Invoke(Form, args);

        /// <summary>A record as a unit stores it: the plain bytes, their check byte, enciphered from the end.</summary>
        internal static byte[] Pack(params byte[] plain)
        {
            byte[] record = plain.Concat(new[] { (byte)plain.Sum(b => b) }).ToArray();
            int key = (record[record.Length - 1] << 8) | 0x55;
            record[record.Length - 1] ^= 0xBA;
            for (int i = record.Length - 2; i >= 0; i--)
            {
                for (int n = 0; n < 4; n++)
                {
                    int high = key >> 8;
                    key = ((key + 1) & 0xFFFF) | ((((high << 3) ^ high) & 0x80) != 0 ? 1 : 0);
                }
                record[i] ^= (byte)key;
            }
            return record;
        }

        /// <summary>A 24-byte location record of a kind and marker at a place.</summary>
        internal static byte[] Location(byte kind, byte marker, int place) =>
            Pack(new byte[] { kind, marker }.Concat(BitConverter.GetBytes(place)).Concat(BitConverter.GetBytes(-place)).Concat(new byte[13]).ToArray());

        static byte Decrypt(byte[] data, int offset, out byte[] record)
        {
            object[] args = { data, offset, new byte[0] };
            byte kind = (byte)Call("DecryptRecord", new[] { typeof(byte[]).MakeByRefType(), typeof(int), typeof(byte[]).MakeByRefType() }, args);
            record = (byte[])args[2];
            return kind;
        }

        [Fact]
        public void LocationRecordsGiveTheirKindAndMarker()
        {
            byte[] broken = Location(1, 0xF5, 7);
            broken[5] ^= 0x10;
            byte[][] records = { Location(0, 0, 1), Location(1, 0xF6, 2), Location(2, 0xF4, 3), Location(4, 0, 4), Location(5, 0, 5),
                Enumerable.Repeat((byte)0xFF, 24).ToArray(), new byte[24], broken };
            byte[] page = records.SelectMany(r => r).ToArray();

            Assert.Equal(new byte[] { 0, 1, 2, 4, 3, 5, 3, 3 }, records.Select((r, i) => Decrypt(page, i * 24, out _)));
            Assert.Equal((byte)0xF6, Call("GetMarkerType", new[] { typeof(byte[]).MakeByRefType(), typeof(int) }, new object[] { page, 24 }));
            Decrypt(page, 48, out byte[] plain);
            Assert.Equal(3, BitConverter.ToInt32(plain, 2));
            Assert.Equal(-3, BitConverter.ToInt32(plain, 6));
        }

        [Fact]
        public void LocationFileCheckCountsTheDriversRecordsOnly()
        {
            Func<byte[][], int> verify = records => (int)Call("VerifyRecordData", new[] { typeof(byte[]).MakeByRefType() },
                new object[] { records.SelectMany(r => r).ToArray() });
            Assert.Equal(2, verify(new[] { Location(0, 0, 1), Location(1, 0xFE, 2) }));
            Assert.Equal(0, verify(new byte[0][]));
            Assert.Equal(-1, verify(new[] { Location(0, 0, 1), Location(2, 0xF6, 2) }));
            Assert.Equal(-1, verify(new[] { Location(0, 0, 1), Enumerable.Repeat((byte)0xFF, 24).ToArray() }));
        }

        [Fact]
        public void PoliceRecordsUnpackToSignedCoordinates()
        {
            // Latitude -2 and longitude 0x012345 (24-bit), then heading 90 and the rest of version 2's fields.
            byte[] police = Pack(new byte[] { 0xFE, 0xFF, 0xFF, 0x45, 0x23, 0x01, 90 }.Concat(Enumerable.Range(1, 14).Select(i => (byte)i)).ToArray());
            object[] args = { (byte)2, police, 0, new byte[0] };
            Type[] types = { typeof(byte), typeof(byte[]).MakeByRefType(), typeof(int), typeof(byte[]).MakeByRefType() };

            Assert.Equal((byte)7, Call("DecryptRecord", types, args));
            byte[] record = (byte[])args[3];
            Assert.Equal(new[] { -2, 0x012345 }, new[] { BitConverter.ToInt32(record, 0), BitConverter.ToInt32(record, 4) });
            Assert.Equal(new byte[] { 90, 1 }, record.Skip(8).Take(2));
            Assert.Equal((byte)14, record[22]);
            args[0] = (byte)1;
            Assert.Equal((byte)3, Call("DecryptRecord", types, args));
            args[0] = (byte)2;
            args[1] = Enumerable.Repeat((byte)0xFF, 22).ToArray();
            Assert.Equal((byte)5, Call("DecryptRecord", types, args));
        }
    }
}
