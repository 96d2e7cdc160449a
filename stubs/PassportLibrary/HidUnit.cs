// STAND-IN for the HID unit itself (a radar detector on USB HID, with an M3 bridge to its
// display, receiver and antenna), behind the PassportDevice stand-in. Not the real unit: it keeps
// its memories and answers the reports the form sends, in this build's own protocol below.
//
// PASSPORT_HID_UNIT names the unit: a model name (stirPlus, GX65) gives a unit whose memories live
// as long as the process; a folder path gives a unit of the folder's model (its last name) whose
// memories are kept in files there (eeprom.bin, flash.bin, audio.bin, image-<type>.bin,
// antenna-eeprom.bin), seeded on first use.
//
// Memories: location flash (528-byte pages: the first quarter holds the record pages, the second
// their copies, the upper half police data), audio flash, a 2 KB EEPROM (settings from byte 2, the
// interface version, the serial number where the model keeps it), one image per processor, and
// the antenna's EEPROM (calibration block 17..260 with its marker 0x55 at 19 and its sum at 505,
// version minor at 259, major at 1021). A processor's version is its image's bytes 2..4 (major,
// minor low byte first); the interface's is in the EEPROM, where the form patches it.
//
// Command reports (64 bytes): byte 0 names the chip, byte 1 the command. A reply is one input
// report; a command clears replies not read.
// - 0x87 interface processor, 0x88 second processor (audio or GPS), their loaders: 'E' 0x45
//   erase, 'A' 0x41 back to address 0, 'P' 0x50 program the block of the next data report (bytes
//   4-5: block length + 2; the block's byte total follows it, low byte first), 'e' 0x65 resync.
//   Each answers 0x0D, 'P' with a wrong sum '?' 0x3F.
// - 0x88 'd' 0x64 / 'r' 0x72: the M3 bridge to the display / to the radio section; 0x0D.
// - 0x87 M3 bridge: 'M' 0x4D mode: 0x44 bridges to the antenna, 0x46 to an M3 receiver, and
//   answers the mode (0 when that processor is not there); 'W' 0x57: the unit's M3 wiring
//   (Tordarix.HID.M3M_MODE); 'T' 0x54 c, length (2 bytes), inline flag, bytes: sends c and length
//   bytes to the bridged processor, inline or from the next data report; 'R' 0x52: count and the
//   bytes the processor sent; 'F' 0x46 drops them; 's' 0x73 type: the processor's 3 signature
//   bytes; 'V' 0x56: count, then type, major, minor (low byte first) of each processor; the
//   interface does not know the antenna's version and gives 0.0.
// - 0x8E: the radio section's receiver loader answers 0x0D when the receiver is not an M3 one;
//   0x8F: it takes the receiver image from the data reports that follow, each a count (2 bytes),
//   up to 260 bytes and at 262 the byte total of the first 262 bytes; 0x0D each; a count of 0 or
//   a short chunk ends the image.
// Processors behind the bridge (loader commands): 'A' 0x41 word address (2 bytes) 0x0D; 'E' 0x45
// erase (the display all, the others the 128-byte page at the address); 'X' 0x58 / '0' 0x30 64
// bytes and their sum into half the page buffer, 'y' 0x79; 'm' 0x6D write the page buffer at the
// address; 'P' 0x50 (display) program 64 bytes and their sum at the address, which advances; 'e'
// 0x65 resync; 'd' 0x64 the EEPROM byte at the address (advancing); 'S' 0x53 loader id (this
// loader has no fast-load function and echoes 'S'); 0x7E sync. The antenna echoes 'E' and 'm'
// before their 0x0D. When the antenna's page 0 is written, it copies its new version into its
// EEPROM and corrects the calibration sum, as its firmware does when it starts.
using System;
using System.Collections.Generic;
using System.IO;

namespace PassportLibrary
{
    internal sealed class HidUnit
    {
        public const int PAGE_SIZE = 528;
        public const int REPORT_SIZE = 64;
        private const byte OK = 0x0D, BAD = 0x3F;

        private sealed class Model
        {
            public string Name, Serial;
            public byte ProductID, InterfaceChip, SecondChip, M3Mode;
            public int MajorAt, MinorAt;
            public bool M3Receiver;
            public string Processors;   // type=version of each processor
        }

        // Chips as the form's PROCESSOR_TYPE numbers them (3 K1016_256, 6 K5_512, 1 K1014_128).
        private static readonly Model[] Models =
        {
            new Model { Name = "stirPlus", ProductID = 5, Serial = "05120042", InterfaceChip = 3, SecondChip = 1, MajorAt = 19, MinorAt = 20,
                M3Mode = 2, M3Receiver = true, Processors = "0=1.30,2=1.5,3=2.60,4=4.40,6=1.2,7=1.1" },
            new Model { Name = "GX65", ProductID = 3, Serial = "03120042", InterfaceChip = 6, SecondChip = 0, MajorAt = 17, MinorAt = 21,
                M3Mode = 2, M3Receiver = false, Processors = "0=2.10,3=1.4,7=1.0" },
        };

        private static readonly Dictionary<string, HidUnit> s_units = new Dictionary<string, HidUnit>();

        /// <summary>The unit PASSPORT_HID_UNIT names, the same one each time; null when none is named.</summary>
        public static HidUnit Plugged()
        {
            string name = Environment.GetEnvironmentVariable("PASSPORT_HID_UNIT");
            if (string.IsNullOrEmpty(name))
                return null;
            lock (s_units)
            {
                HidUnit unit;
                if (!s_units.TryGetValue(name, out unit))
                {
                    bool folder = name.IndexOfAny(new[] { '/', '\\' }) >= 0;
                    string modelName = folder ? Path.GetFileName(name.TrimEnd('/', '\\')) : name;
                    Model model = Array.Find(Models, m => string.Equals(m.Name, modelName, StringComparison.OrdinalIgnoreCase));
                    if (model == null)
                        return null;
                    if (folder)
                        Directory.CreateDirectory(name);
                    s_units[name] = unit = new HidUnit(model, folder ? name : null);
                }
                return unit;
            }
        }

        private readonly Model m_model;
        public readonly Memory Flash, Audio, Eeprom;
        private readonly Dictionary<byte, Processor> m_processors = new Dictionary<byte, Processor>();
        private readonly Queue<byte[]> m_replies = new Queue<byte[]>();
        private readonly List<byte> m_bridgeOut = new List<byte>();
        private Processor m_bridged;
        private Action<byte[]> m_data;   // what takes the data reports after the last command

        private HidUnit(Model model, string folder)
        {
            m_model = model;
            Flash = new Memory(folder, "flash.bin", 256 * PAGE_SIZE, null);
            bool fresh = folder == null || !File.Exists(Path.Combine(folder, "eeprom.bin"));
            Eeprom = new Memory(folder, "eeprom.bin", 2048, null);
            foreach (string entry in model.Processors.Split(','))
            {
                byte type = byte.Parse(entry.Split('=')[0]);
                string[] version = entry.Split('=')[1].Split('.');
                byte[] seed = { byte.Parse(version[0]), (byte)short.Parse(version[1]), (byte)(short.Parse(version[1]) >> 8) };
                if (type == 0 && fresh)
                {
                    Eeprom.Write(model.MajorAt, seed, 1);
                    Eeprom.Write(model.MinorAt, new[] { seed[1], seed[2] }, 2);
                }
                if (type == 7)
                {
                    Audio = new Memory(folder, "audio.bin", 128 * PAGE_SIZE, data => Array.Copy(seed, 0, data, 2, 3));
                    continue;
                }
                Processor processor = new Processor(type, new Memory(folder, "image-" + type + ".bin", 0x10000, data => Array.Copy(seed, 0, data, 2, 3)));
                if (type == 4)
                    processor.Eeprom = new Memory(folder, "antenna-eeprom.bin", 1024, data => SeedCalibration(data, seed));
                m_processors[type] = processor;
            }
            if (Audio == null)
                Audio = new Memory(folder, "audio.bin", 0, null);
        }

        public byte ProductID { get { return m_model.ProductID; } }
        public string SerialNumber { get { return m_model.Serial; } }

        public byte ProcessorType(byte register)
        {
            return register == 0x87 ? m_model.InterfaceChip : register == 0x88 ? m_model.SecondChip : (byte)0;
        }

        public byte[] Reply()
        {
            return m_replies.Count > 0 ? m_replies.Dequeue() : new byte[0];
        }

        private void Answer(params byte[] bytes)
        {
            byte[] report = new byte[REPORT_SIZE];
            Array.Copy(bytes, report, Math.Min(bytes.Length, REPORT_SIZE));
            m_replies.Enqueue(report);
        }

        public void Data(byte[] data, int length)
        {
            if (m_data != null)
                m_data(Slice(data, 0, Math.Min(length, data.Length)));
        }

        public void Command(byte[] c)
        {
            m_replies.Clear();
            m_data = null;
            Processor processor;
            if (c[0] == 0x8E)
            {
                Answer(!m_model.M3Receiver && m_processors.ContainsKey(3) ? OK : BAD);
                return;
            }
            if (c[0] == 0x8F && !m_model.M3Receiver && m_processors.TryGetValue(3, out processor))
            {
                processor.Image.Erase(0, processor.Image.Length);
                processor.Address = 0;
                m_data = frame => Answer(processor.Frame(frame));
                return;
            }
            if (c[0] != 0x87 && c[0] != 0x88)
                return;
            if (c[0] == 0x88 && (c[1] == 0x64 || c[1] == 0x72))
            {
                m_bridged = c[1] == 0x64 ? Find(2) : null;
                Answer(OK);
                return;
            }
            if (c[1] == 0x45 || c[1] == 0x41 || c[1] == 0x50 || c[1] == 0x65)
            {
                processor = c[0] == 0x87 ? Find(0) : Find(1) ?? Find(6);
                if (processor != null)
                    Loader(processor, c);
                return;
            }
            if (c[0] == 0x88)
                return;
            switch (c[1])
            {
                case 0x4D:
                    m_bridged = c[2] == 0x44 ? Find(4) : c[2] == 0x46 && m_model.M3Receiver ? Find(3) : null;
                    Answer(m_bridged != null ? c[2] : (byte)0);
                    break;
                case 0x57:
                    Answer(m_model.M3Mode);
                    break;
                case 0x54:
                    byte command = c[2];
                    int length = c[3] | c[4] << 8;
                    if (c[5] == 1)
                        Bridge(command, Slice(c, 6, length));
                    else
                        m_data = data => Bridge(command, Slice(data, 0, length));
                    break;
                case 0x52:
                    int count = Math.Min(m_bridgeOut.Count, REPORT_SIZE - 1);
                    List<byte> reply = new List<byte> { (byte)count };
                    reply.AddRange(m_bridgeOut.GetRange(0, count));
                    m_bridgeOut.RemoveRange(0, count);
                    Answer(reply.ToArray());
                    break;
                case 0x46:
                    m_bridgeOut.Clear();
                    break;
                case 0x73:
                    processor = Find(c[2]);
                    Answer(processor != null ? processor.Signature : new byte[3]);
                    break;
                case 0x56:
                    List<byte> versions = new List<byte> { (byte)(m_processors.Count + (Audio.Length > 0 ? 1 : 0)) };
                    foreach (Processor p in m_processors.Values)
                    {
                        byte[] version = p.Type == 0 ? new[] { Eeprom.Read(m_model.MajorAt, 1)[0], Eeprom.Read(m_model.MinorAt, 1)[0], Eeprom.Read(m_model.MinorAt + 1, 1)[0] }
                            : p.Type == 4 ? new byte[3] : p.Image.Read(2, 3);
                        versions.Add(p.Type);
                        versions.AddRange(version);
                    }
                    if (Audio.Length > 0)
                    {
                        versions.Add(7);
                        versions.AddRange(Audio.Read(2, 3));
                    }
                    Answer(versions.ToArray());
                    break;
            }
        }

        private Processor Find(byte type)
        {
            Processor processor;
            return m_processors.TryGetValue(type, out processor) ? processor : null;
        }

        /// <summary>The program loader of the interface and second processors.</summary>
        private void Loader(Processor processor, byte[] c)
        {
            switch (c[1])
            {
                case 0x45:
                    processor.Image.Erase(0, processor.Image.Length);
                    processor.Address = 0;
                    break;
                case 0x41:
                    processor.Address = 0;
                    break;
                case 0x50:
                    int length = c[4] | c[5] << 8;
                    if (length == 0)
                        length = (ProcessorType(c[0]) < 3 ? 128 : ProcessorType(c[0]) < 6 ? 256 : 512) + 2;
                    m_data = data =>
                    {
                        if (!SumOk(data, length - 2))
                        {
                            Answer(BAD);
                            return;
                        }
                        processor.Image.Write(processor.Address, data, length - 2);
                        processor.Address += length - 2;
                        Answer(OK);
                    };
                    return;
            }
            Answer(OK);
        }

        private void Bridge(byte command, byte[] arguments)
        {
            if (m_bridged != null)
                m_bridgeOut.AddRange(m_bridged.Take(command, arguments));
        }

        private static byte[] Slice(byte[] data, int offset, int count)
        {
            byte[] slice = new byte[Math.Max(0, Math.Min(count, data.Length - offset))];
            Array.Copy(data, offset, slice, 0, slice.Length);
            return slice;
        }

        private static bool SumOk(byte[] data, int count)
        {
            if (data.Length < count + 2)
                return false;
            int sum = 0;
            for (int i = 0; i < count; i++)
                sum += data[i];
            return (sum & 0xFFFF) == (data[count] | data[count + 1] << 8);
        }

        /// <summary>A calibrated antenna: its calibration bytes (from the unit's serial), marker, versions and sum.</summary>
        private void SeedCalibration(byte[] eeprom, byte[] version)
        {
            Random bytes = new Random(int.Parse(m_model.Serial));
            for (int i = 17; i <= 260; i++)
                eeprom[i] = (byte)bytes.Next(256);
            eeprom[19] = 0x55;
            eeprom[22] = 2;
            AntennaVersion(eeprom, version);
        }

        private static void AntennaVersion(byte[] eeprom, byte[] version)
        {
            eeprom[1021] = version[0];
            eeprom[259] = version[1];
            eeprom[260] = version[2];
            int sum = 0;
            for (int i = 17; i <= 260; i++)
                sum += eeprom[i];
            eeprom[505] = (byte)sum;
            eeprom[506] = (byte)(sum >> 8);
        }

        /// <summary>One processor: its image, loader state and, for the antenna, its EEPROM.</summary>
        private sealed class Processor
        {
            public readonly byte Type;
            public readonly Memory Image;
            public Memory Eeprom;
            public int Address;
            private readonly byte[] m_page = new byte[128];
            private int m_half, m_eeprom;

            public Processor(byte type, Memory image)
            {
                Type = type;
                Image = image;
            }

            // Display 8 KB, receiver and antenna 32 KB; the loaders of the interface side have none here.
            public byte[] Signature
            {
                get { return Type == 2 ? new byte[] { 0x1E, 0x93, 0x0A } : Type == 3 || Type == 4 ? new byte[] { 0x1E, 0x95, 0x0F } : new byte[3]; }
            }

            /// <summary>A loader command over the bridge; returns what the processor sends back.</summary>
            public byte[] Take(byte command, byte[] arguments)
            {
                switch (command)
                {
                    case 0x41:
                        if (arguments.Length < 2)
                            return new[] { BAD };
                        Address = m_eeprom = 2 * (arguments[0] | arguments[1] << 8);
                        m_half = 0;
                        return new[] { OK };
                    case 0x45:
                        if (Type == 2)
                        {
                            Image.Erase(0, Image.Length);
                            Address = 0;
                        }
                        else
                            Image.Erase(Address, m_page.Length);
                        return Echo(command);
                    case 0x58:
                    case 0x30:
                        if (!SumOk(arguments, 64))
                            return new[] { BAD };
                        Array.Copy(arguments, 0, m_page, m_half, 64);
                        m_half = (m_half + 64) % m_page.Length;
                        return new byte[] { 0x79 };
                    case 0x6D:
                        Image.Write(Address, m_page, m_page.Length);
                        if (Type == 4 && Address == 0)
                        {
                            byte[] eeprom = Eeprom.Read(0, Eeprom.Length);
                            AntennaVersion(eeprom, Image.Read(2, 3));
                            Eeprom.Write(0, eeprom, eeprom.Length);
                        }
                        return Echo(command);
                    case 0x50:
                        if (!SumOk(arguments, 64))
                            return new[] { BAD };
                        Image.Write(Address, arguments, 64);
                        Address += 64;
                        return new[] { OK };
                    case 0x64:
                        return Eeprom != null ? Eeprom.Read(m_eeprom++, 1) : new[] { BAD };
                    case 0x53:
                        return new[] { command };
                    case 0x65:
                    case 0x7E:
                        return new[] { OK };
                }
                return new[] { BAD };
            }

            private byte[] Echo(byte command)
            {
                return Type == 4 ? new[] { command, OK } : new[] { OK };
            }

            /// <summary>A chunk of the receiver image from the radio section's loader.</summary>
            public byte Frame(byte[] frame)
            {
                if (frame.Length < 264)
                    return BAD;
                int count = frame[0] | frame[1] << 8;
                if (count == 0)
                    return OK;
                if (count > 260 || !SumOk(frame, 262))
                    return BAD;
                Image.Write(Address, Slice(frame, 2, count), count);
                Address += count;
                return OK;
            }
        }
    }

    /// <summary>One memory of the unit, erased to 0xFF, kept in a file of the unit's folder when it has one.</summary>
    internal sealed class Memory
    {
        private readonly byte[] m_data;
        private readonly string m_file;

        public Memory(string folder, string name, int size, Action<byte[]> seed)
        {
            m_data = new byte[size];
            for (int i = 0; i < size; i++)
                m_data[i] = 0xFF;
            m_file = folder == null ? null : Path.Combine(folder, name);
            if (m_file != null && File.Exists(m_file))
            {
                byte[] kept = File.ReadAllBytes(m_file);
                Array.Copy(kept, m_data, Math.Min(kept.Length, size));
                return;
            }
            if (seed != null)
                seed(m_data);
            Save(0, size);
        }

        public int Length { get { return m_data.Length; } }

        public byte[] Read(int offset, int count)
        {
            if (offset < 0 || count < 0 || offset + count > m_data.Length)
                return new byte[0];
            byte[] data = new byte[count];
            Array.Copy(m_data, offset, data, 0, count);
            return data;
        }

        public bool Write(int offset, byte[] data, int count)
        {
            count = Math.Min(count, data.Length);
            if (offset < 0 || offset + count > m_data.Length)
                return false;
            Array.Copy(data, 0, m_data, offset, count);
            Save(offset, count);
            return true;
        }

        public bool Erase(int offset, int count)
        {
            if (offset < 0 || count < 0 || offset + count > m_data.Length)
                return false;
            for (int i = offset; i < offset + count; i++)
                m_data[i] = 0xFF;
            Save(offset, count);
            return true;
        }

        private void Save(int offset, int count)
        {
            if (m_file == null)
                return;
            using (FileStream file = new FileStream(m_file, FileMode.OpenOrCreate, FileAccess.Write))
            {
                file.Seek(offset, SeekOrigin.Begin);
                file.Write(m_data, offset, count);
            }
        }
    }
}
