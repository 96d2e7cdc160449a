// Stand-in for a serial radar-detector unit (PASSPORT 8500ci Plus family, SmartCord family,
// SmartRadar), which cannot be had here. It answers, on the master side of a pseudo-terminal,
// the serial protocol described at the top of
// src/Tordarix/SerialLibrary/SerialDevice.cs, and keeps its main flash, XFlash
// (location records, audio), GPS, display and antenna memory, settings and Bluetooth keys in
// memory for as long as it runs. Versions and the serial number come from that memory.
//
//   mono SerialUnit.exe <model> [--link /dev/ttyUSB_unit] [--serial 21460001]
//
// <model> is a class name from SerialLibrary/Devices or its port name (SerialResources.PORT_*).
// The program finds the unit through TORDARIX_SERIAL_PORTS="<port name> (<link>)" (printed at
// start) and opens it with the LD_PRELOAD shim ptyshim.so.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace SerialUnit
{
    class Model
    {
        public string Name, PortName;
        public int Pages, PageSize, Sectors, PagesPerSector;   // XFlash: pages per bank, ...

        public Model(string name, string portName, int pages, int pageSize, int sectors, int pagesPerSector)
        {
            Name = name; PortName = portName; Pages = pages; PageSize = pageSize; Sectors = sectors; PagesPerSector = pagesPerSector;
        }

        public static readonly Model[] All =
        {
            new Model("PP8500ci", "PASSPORT 8500ci Plus", 2048, 528, 512, 8),
            new Model("PP8500ciIntl", "PASSPORT 8500ci Plus International", 2048, 528, 512, 8),
            new Model("PP8500ciESP", "PASSPORT 8500ci Plus International ESP", 2048, 528, 512, 8),
            new Model("PP8500ciAsia", "PASSPORT 8500ci Plus Asia", 4096, 1056, 1024, 8),
            new Model("SmartCord", "SmartCord Live", 8192, 256, 512, 16),
            new Model("SmartCordDroid", "SmartCord Live Android", 8192, 256, 512, 16),
            new Model("SmartCord_DW", "SmartCord DW", 8192, 256, 512, 16),
            new Model("SmartCord_DWDroid", "SmartCord DW Android", 8192, 256, 512, 16),
            new Model("SmartCord_Ci", "SmartCord DW 9500ci", 8192, 256, 512, 16),
            new Model("SmartCord_CiDroid", "SmartCord DW 9500ci Android", 8192, 256, 512, 16),
            new Model("SmartCordPowerLink", "SmartCord Live Power Link", 8192, 256, 512, 16),
            new Model("SmartCordPowerLinkDroid", "SmartCord Live Power Link Android", 8192, 256, 512, 16),
            new Model("SmartRadar", "SmartRadar", 8192, 256, 512, 16),
            new Model("SmartRadarDroid", "SmartRadar Android", 8192, 256, 512, 16),
        };
    }

    /// <summary>Thrown to drop a command the program did not finish sending.</summary>
    class AbortException : Exception { }

    class Unit
    {
        const int FLASH = 1, XFLASH = 2, ANTENNA = 4, ANTENNA_TEST = 5, DISPLAY = 6, GPS = 7, BLUETOOTH = 8;
        const byte SOH = 0x01, EOT = 0x04, ACK = 0x06, NAK = 0x15, CAN = 0x18, CR = 0x0D;
        const int XTEA_ROUNDS = 35, PACKET = 128, SECTOR = 1024;
        const int MAIN_POINTER = 0x39FC, DISPLAY_POINTER = 0xEFC0, ANTENNA_POINTER = 0x1D12, GPS_VERSION = 20;

        readonly Pty m_pty;
        readonly Model m_model;
        readonly string m_serial;
        readonly Bluetooth m_bt;
        readonly Random m_random = new Random();

        // Memory of the unit.
        readonly byte[] m_flash = Blank(0x20000), m_gps = Blank(248 * 256), m_display = Blank(0x10000), m_antenna = Blank(0x10000);
        readonly byte[] m_xflash;
        byte[] m_settings = { 1, 0, 1, 1, 0, 2, 1, 0, 3, 0, 0, 1, 0, 0, 0, 0 };
        string m_audioVersion = "0100";
        byte[] m_unlockCode;

        // Session.
        int m_module = -1, m_page, m_gpsAddress;
        bool m_unlocked;
        byte[] m_randomKey;
        uint[] m_key;

        public Unit(Pty pty, Model model, string serial)
        {
            m_pty = pty; m_model = model; m_serial = serial;
            m_bt = new Bluetooth(pty, serial);
            m_xflash = Blank(model.Sectors * model.PagesPerSector * model.PageSize);
            m_unlockCode = CodeFromSerial();
            // Version strings "[MMmm ..." and the pointers to them, where the program reads them.
            Array.Copy(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0x00, 0x00, 0x3A, 0x10 }, 0, m_flash, MAIN_POINTER, 8);
            Put(m_flash, 0x3A10, "[0412 MAIN      ");
            m_display[DISPLAY_POINTER] = 0xEF; m_display[DISPLAY_POINTER + 1] = 0x00;
            Put(m_display, 0xEF00, "[0203 DISPLAY   ");
            m_antenna[ANTENNA_POINTER] = 0x1C; m_antenna[ANTENNA_POINTER + 1] = 0x00;
            Put(m_antenna, 0x1C00, "[0205 ANTENNA   ");
            m_gps[GPS_VERSION] = 2; m_gps[GPS_VERSION + 1] = 0; m_gps[GPS_VERSION + 2] = 7;
        }

        static byte[] Blank(int size) { byte[] b = new byte[size]; for (int i = 0; i < size; i++) b[i] = 0xFF; return b; }
        static void Put(byte[] mem, int at, string text) { Encoding.ASCII.GetBytes(text).CopyTo(mem, at); }

        /// <summary>The manufacturer's unlock code: each serial character after a zero byte, neighbours swapped.</summary>
        byte[] CodeFromSerial()
        {
            byte[] code = new byte[16];
            for (int i = 0; i < 16; i++) code[i] = 0xFF;
            if (m_serial.Length == 8 && !m_serial.StartsWith("0"))
                for (int n = 0; n < 8; n++) { code[n * 2] = 0; code[n * 2 + 1] = (byte)m_serial[n % 2 == 0 ? n + 1 : n - 1]; }
            return code;
        }

        public void Run()
        {
            while (true)
            {
                try
                {
                    int b = m_pty.Read(Timeout.Infinite);
                    if (b == 'J' && m_module != BLUETOOTH) Bootloader();
                    else if (m_module < 0) BootCommand(b);
                    else ModuleCommand(b);
                }
                catch (HangupException)
                {
                    Console.WriteLine("port closed: session ends");
                    m_module = -1; m_unlocked = false; m_key = null; m_randomKey = null;
                }
                catch (AbortException) { }
            }
        }

        void Bootloader()
        {
            foreach (char c in "M Bldr") if (m_pty.Read(2000) != c) return;
            m_module = -1;
            Reply("", "01");
        }

        void BootCommand(int b)
        {
            switch (b)
            {
                case 's': Reply(m_serial, "01"); break;
                case 'v': Reply("0301", "01"); break;
                case '_':
                    m_randomKey = new byte[16];
                    m_random.NextBytes(m_randomKey);
                    Reply(Hex(m_randomKey), "01");
                    break;
                case 'u':
                    byte[] answer = Bytes(Field(32));
                    if (m_randomKey != null && Hex(Xtea(answer, Words(m_unlockCode))) == Hex(m_randomKey))
                    {
                        m_unlocked = true;
                        m_key = Words(m_randomKey);
                        Reply("", "01");
                    }
                    else Reply("", "0D");
                    break;
                case 'L':
                    if (m_unlocked) m_unlockCode = CodeFromSerial();
                    Reply("", m_unlocked ? "01" : "0F");
                    break;
                case 'X':
                    int module = Convert.ToInt32(Field(2), 16), length = Convert.ToInt32(Field(8), 16);
                    for (int i = 0; i < length; i++) if (m_pty.Read(2000) < 0) throw new AbortException();
                    if (!m_unlocked) { Reply("", "0F"); break; }
                    if (length == 0) { Reply("", "12"); break; }
                    m_module = module; m_page = 0; m_gpsAddress = 0;
                    Reply("", "00");
                    // Sign-on of the antenna modules; the test module's has neither '[' nor spaces.
                    if (module == ANTENNA) Reply("ANTENNA " + Version(m_antenna, Pointer(m_antenna, ANTENNA_POINTER)), "00");
                    if (module == ANTENNA_TEST) m_pty.Write("ANTENNA-TEST\r\n");
                    Console.WriteLine("module " + module + " runs");
                    break;
            }
        }

        void ModuleCommand(int b)
        {
            switch (m_module)
            {
                case FLASH: FlashCommand(b); break;
                case XFLASH: XFlashCommand(b); break;
                case GPS: GpsCommand(b); break;
                case DISPLAY: PeripheralCommand(b, m_display); break;
                case ANTENNA: PeripheralCommand(b, m_antenna); break;
                case ANTENNA_TEST:
                    if (b == 'Y') m_pty.Write("[" + Version(m_antenna, Pointer(m_antenna, ANTENNA_POINTER)) + " ANTENNA]");
                    break;
                case BLUETOOTH:
                    if (b == 0xC0) BluetoothFrame();
                    else if (b == 'J') Bootloader();
                    break;
            }
        }

        void FlashCommand(int b)
        {
            switch (b)
            {
                case 'r':
                    int address = Convert.ToInt32(Field(8), 16), length = Convert.ToInt32(Field(4), 16);
                    if (address + length > m_flash.Length) { Reply("", "16"); break; }
                    Reply(Hex(Xtea(Slice(m_flash, address, length), m_key)), "00");
                    break;
                case 'e':
                    int sector = Convert.ToInt32(Field(8), 16) / SECTOR * SECTOR;
                    if (sector >= m_flash.Length) { Reply("", "16"); break; }
                    Array.Copy(Blank(SECTOR), 0, m_flash, sector, SECTOR);
                    Reply("", "00");
                    break;
                case 'x':
                    int start = Convert.ToInt32(Field(8), 16);
                    byte[] image = Xtea(ReceiveXModem(), m_key);
                    if (start + image.Length > m_flash.Length) { Reply("", "16"); break; }
                    image.CopyTo(m_flash, start);
                    Reply("", "00");
                    break;
                case 'g': Reply(Hex(Xtea(m_settings, m_key)), "00"); break;
                case 'p':
                    m_settings = Xtea(Bytes(Field(32)), m_key);
                    Reply("", "00");
                    break;
                case 'v': Reply(HexVersion(Version(m_flash, MainVersionAddress())), "00"); break;
                default: Reply("", "17"); break;
            }
        }

        void XFlashCommand(int b)
        {
            switch (b)
            {
                case 'i':
                    Reply(string.Format("{0:X8}{1:X8}{2:X8}{3:X8}{4:X8}", m_model.Pages, m_model.PageSize, m_model.Sectors, m_model.PagesPerSector, PACKET), "00");
                    break;
                case 'A': m_page = Convert.ToInt32(Field(8), 16); Reply("", "00"); break;
                case 'w':
                    byte[] data = Xtea(ReceiveXModem(), m_key);
                    int at = m_page * m_model.PageSize;
                    m_page = 0;
                    if (at + data.Length > m_xflash.Length) { Reply("", "16"); break; }
                    data.CopyTo(m_xflash, at);
                    Reply("", "00");
                    break;
                case 'r':
                    int from = Convert.ToInt32(Field(8), 16) * m_model.PageSize, size = Convert.ToInt32(Field(8), 16);
                    for (int sent = 0; sent < size; )
                    {
                        byte[] block = Xtea(Slice(m_xflash, from + sent, PACKET), m_key);
                        ushort crc = Crc16(block);
                        m_pty.Write(block);
                        m_pty.Write(new[] { (byte)(crc >> 8), (byte)crc });
                        int answer = m_pty.Read(5000);
                        if (answer == ACK) sent += PACKET;
                        else if (answer != NAK) throw new AbortException();
                    }
                    Reply("", "00");
                    break;
                case 'c':
                    int page = Convert.ToInt32(Field(8), 16), count = Convert.ToInt32(Field(8), 16);
                    string crcHex = Field(4);
                    Reply("", Crc16(Slice(m_xflash, page * m_model.PageSize, count)).ToString("X4") == crcHex ? "00" : "0B");
                    break;
                case 'e':
                    Array.Copy(Blank(m_xflash.Length), m_xflash, m_xflash.Length);
                    for (int i = 0; i < m_model.Sectors / 16; i++) m_pty.Write((byte)'.');
                    Reply("", "00");
                    break;
                case 'v': Reply(HexVersion(m_audioVersion), "00"); break;
                default: Reply("", "17"); break;
            }
        }

        void GpsCommand(int b)
        {
            switch (b)
            {
                case 'E': Array.Copy(Blank(m_gps.Length), m_gps, m_gps.Length); m_pty.Write(CR); break;
                case 'A': m_gpsAddress = (Byte() | (Byte() << 8)) * 2; m_pty.Write(CR); break;
                case 'P':
                    for (int i = 0; i < 256; i++) { int d = Byte(); if (m_gpsAddress < m_gps.Length) m_gps[m_gpsAddress++] = (byte)d; }
                    m_pty.Write(CR);
                    break;
                case 'n': m_pty.Write(m_gps[m_gpsAddress++ % m_gps.Length]); break;
            }
        }

        void PeripheralCommand(int b, byte[] memory)
        {
            switch (b)
            {
                case '#':
                    string first = Field(4);
                    int start = Convert.ToInt32(first, 16), last = Convert.ToInt32(Field(4), 16);
                    var text = new StringBuilder("[" + first + ":");
                    for (int a = start; a <= last && a < memory.Length; a++) text.Append(memory[a].ToString("X2")).Append(a < last ? " " : "");
                    m_pty.Write(text.Append("]").ToString());
                    break;
                case 'c':
                    Array.Copy(Blank(memory.Length), memory, memory.Length);
                    for (int i = 0; i < memory.Length / SECTOR; i++) m_pty.Write((byte)'.');
                    m_pty.Write((byte)'!');
                    break;
                case 'l':
                    Reply("DOWNLOAD", "00");
                    Reply("", LoadIntelHex(memory) ? "00" : "16");
                    break;
            }
        }

        /// <summary>Programs Intel HEX records (data and end) sent as plain text; true at a good end record.</summary>
        bool LoadIntelHex(byte[] memory)
        {
            while (true)
            {
                int c;
                do { c = m_pty.Read(5000); if (c < 0) throw new AbortException(); } while (c != ':');
                byte[] head = Bytes(Field(8));
                byte[] record = new byte[4 + head[0] + 1];
                head.CopyTo(record, 0);
                Bytes(Field(record.Length * 2 - 8)).CopyTo(record, 4);
                int sum = 0;
                foreach (byte r in record) sum += r;
                if ((sum & 0xFF) != 0) return false;
                if (record[3] == 1) return true;
                if (record[3] == 0)
                    for (int i = 0; i < head[0]; i++) memory[((record[1] << 8) + record[2] + i) & 0xFFFF] = record[4 + i];
            }
        }

        void BluetoothFrame()
        {
            var frame = new List<byte>();
            while (true)
            {
                int b = m_pty.Read(2000);
                if (b < 0) throw new AbortException();
                if (b == 0xC0) break;
                if (b == 0xDB) b = m_pty.Read(2000) == 0xDC ? 0xC0 : 0xDB;
                frame.Add((byte)b);
            }
            if (frame.Count > 0) m_bt.Frame(frame.ToArray());
        }

        /// <summary>XMODEM receiver (CRC mode, 128-byte blocks).</summary>
        byte[] ReceiveXModem()
        {
            var data = new List<byte>();
            byte expected = 1;
            int waits = 0;
            m_pty.Write((byte)'C');
            while (true)
            {
                int c = m_pty.Read(3000);
                if (c < 0)
                {
                    if (data.Count > 0 || ++waits > 10) throw new AbortException();
                    m_pty.Write((byte)'C');
                    continue;
                }
                if (c == EOT) { m_pty.Write(ACK); return data.ToArray(); }
                if (c == CAN) throw new AbortException();
                if (c != SOH)
                {
                    // The program gave up on the transfer and is sending a command.
                    m_pty.Unread(c);
                    throw new AbortException();
                }
                byte[] block = new byte[PACKET + 4];
                for (int i = 0; i < block.Length; i++) block[i] = (byte)Byte();
                byte[] payload = Slice(block, 2, PACKET);
                if ((byte)~block[0] != block[1] || Crc16(payload) != ((block[PACKET + 2] << 8) | block[PACKET + 3])) { m_pty.Write(NAK); continue; }
                if (block[0] == expected) { data.AddRange(payload); expected++; }
                else if (block[0] != (byte)(expected - 1)) { m_pty.Write(new[] { CAN, CAN }); throw new AbortException(); }
                m_pty.Write(ACK);
            }
        }

        #region Helpers

        void Reply(string payload, string status) { m_pty.Write(payload + "[" + status + "]*"); }

        int Byte()
        {
            int b = m_pty.Read(2000);
            if (b < 0) throw new AbortException();
            return b;
        }

        string Field(int length)
        {
            var sb = new StringBuilder();
            while (sb.Length < length) sb.Append((char)Byte());
            return sb.ToString();
        }

        /// <summary>The 4 digits after '[' of the version string at address ("0412" for 4.12).</summary>
        static string Version(byte[] memory, int address)
        {
            var sb = new StringBuilder();
            for (int i = address; i < memory.Length && memory[i] != ' '; i++) if (memory[i] != '[') sb.Append((char)memory[i]);
            return sb.ToString();
        }

        static int Pointer(byte[] memory, int at) { return (memory[at] << 8) | memory[at + 1]; }

        int MainVersionAddress() { return (m_flash[MAIN_POINTER + 6] << 8) | m_flash[MAIN_POINTER + 7] | (m_flash[MAIN_POINTER + 5] << 16); }

        /// <summary>"0412" as the FLASH/XFLASH v reply: major and minor as 4 hex digits each.</summary>
        static string HexVersion(string version)
        {
            int major, minor;
            if (version.Length < 4 || !int.TryParse(version.Substring(0, 2), out major) || !int.TryParse(version.Substring(2, 2), out minor)) major = minor = 0;
            return major.ToString("X4") + minor.ToString("X4");
        }

        static byte[] Slice(byte[] data, int start, int length)
        {
            byte[] part = Blank(length);
            if (start < data.Length) Array.Copy(data, start, part, 0, Math.Min(length, data.Length - start));
            return part;
        }

        static string Hex(byte[] data) { return BitConverter.ToString(data).Replace("-", ""); }

        static byte[] Bytes(string hex)
        {
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++) data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return data;
        }

        static uint[] Words(byte[] data)
        {
            uint[] words = new uint[data.Length / 4];
            for (int i = 0; i < words.Length; i++) words[i] = (uint)(data[i * 4] << 24 | data[i * 4 + 1] << 16 | data[i * 4 + 2] << 8 | data[i * 4 + 3]);
            return words;
        }

        /// <summary>XTEA enciphering of each 8-byte block (big-endian words); a shorter tail stays as it is.</summary>
        static byte[] Xtea(byte[] data, uint[] key)
        {
            byte[] result = (byte[])data.Clone();
            for (int n = 0; n + 8 <= result.Length; n += 8)
            {
                uint[] v = Words(Slice(result, n, 8));
                uint sum = 0;
                for (int i = 0; i < XTEA_ROUNDS; i++)
                {
                    v[0] += (((v[1] << 4) ^ (v[1] >> 5)) + v[1]) ^ (sum + key[sum & 3]);
                    sum += 0x9E3779B9;
                    v[1] += (((v[0] << 4) ^ (v[0] >> 5)) + v[0]) ^ (sum + key[(sum >> 11) & 3]);
                }
                for (int i = 0; i < 8; i++) result[n + i] = (byte)(v[i / 4] >> (24 - 8 * (i % 4)));
            }
            return result;
        }

        /// <summary>CRC-16/XMODEM.</summary>
        static ushort Crc16(byte[] data)
        {
            ushort crc = 0;
            foreach (byte b in data)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++) crc = (ushort)((crc & 0x8000) != 0 ? (crc << 1) ^ 0x1021 : crc << 1);
            }
            return crc;
        }

        #endregion
    }

    static class Program
    {
        static int Main(string[] args)
        {
            string link = "/dev/ttyUSB_unit", serial = "21460001", name = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--link" && i + 1 < args.Length) link = args[++i];
                else if (args[i] == "--serial" && i + 1 < args.Length) serial = args[++i];
                else name = args[i];
            }
            Model model = Array.Find(Model.All, m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(m.PortName, name, StringComparison.OrdinalIgnoreCase));
            if (model == null)
            {
                Console.Error.WriteLine("usage: SerialUnit.exe <model> [--link /dev/ttyUSB_unit] [--serial 21460001]; models: "
                    + string.Join(", ", Array.ConvertAll(Model.All, m => m.Name)));
                return 2;
            }
            if (!link.StartsWith("/dev/ttyUSB") && !link.StartsWith("/dev/ttyACM") && !link.StartsWith("/dev/ttyS"))
            {
                Console.Error.WriteLine("--link must start with /dev/ttyUSB, /dev/ttyACM or /dev/ttyS, the names Mono lists as ports");
                return 2;
            }

            Pty pty = new Pty(link);
            Console.CancelKeyPress += (s, e) => pty.RemoveLink();
            Console.WriteLine("stand-in serial unit " + model.Name + " (serial " + serial + ") on " + pty.SlavePath + " as " + link);
            Console.WriteLine("TORDARIX_SERIAL_PORTS=" + model.PortName + " (" + link + ")");
            try
            {
                new Unit(pty, model, serial).Run();
            }
            finally
            {
                pty.RemoveLink();
            }
            return 0;
        }
    }
}
