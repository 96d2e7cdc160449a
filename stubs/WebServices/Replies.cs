// The replies of the web-services stand-in (StandInServer.cs), each computed from the data folder.
//
// Reply formats, as the program's code consumes them (for the form methods that call them):
// - Every method returns "" on success, or an error text encrypted with
//   IEncryption.EncryptString(text, Constants.STRING_PASSWORD) that the caller decrypts and throws.
// - Strings the program encrypts (strEnc… arguments: serial number, version type, version, location
//   name) are IEncryption.EncryptString(…, Constants.STRING_PASSWORD); EncryptSerial the same.
//   strEnc… replies (database date, location version and name) are encrypted the same way.
// - Every file reply (byteEncFile, byteFile, baEncData, baEncZip) is
//   IEncryption.EncryptFile(file, Constants.FIRMWARE_PASSWORD); IEncryption.DecryptFile(…, same)
//   gives the file back.
// - GetDistributedSoftwareVersions(name) / …ByType(type): strCSVVersions "TYPE=M.m,TYPE=M.m", the
//   newest version of each part. For a serial unit TYPE is a SerialResources.PROCESSORS name
//   (m_htCurrentQiVer: key TYPE, value "M.m", compared by ISerialDevice.IsVersionCurrent); for a
//   bulk-USB unit a BulkUSBProcessors name (m_htCurrentBulkUSBVer: key the enum, value VERSION_INFO
//   from "M.m"). GetDistributedSoftwareFiles(name, TYPE, major) / …ByType(type, TYPE, major): the
//   newest file of that part with that major: S19 text for MAIN (WriteFlash / S19File parse it),
//   plain bytes for the other parts.
// - GetMasterVersionsByType(type): strVersion "M.m" (SetMasterVersion), "" when the type has none.
// - GetAssembledSoftwareFile(name): the HID unit's assembled file in DecryptedFileParser's layout
//   (device type, file version, count, 18-byte headers, images, 4-byte sum; numbers big-endian):
//   each header's processor type and unit version give CurrentVersion[type], its image the firmware.
// - GetNavdarSoftwareVersions: "TYPE=version,…", TYPE a NAVDAR_VERSION_TYPE name (m_htCurrentIQVer,
//   compared by NavDarDevice.IsVersionCurrent: "M.m", five parts for NAVIGATION).
//   GetNavdarSoftwareFiles(fileType, major): the newest file of that type and major;
//   GetNavdarSoftwareDirectory(fileType, major, n): file n (from 0) of a type kept as a folder of
//   sections, an empty array past the last. fileType is the NAVDAR_VERSION_TYPE value.
// - ValidateSerialNumber(serial): nDBType -1 no account, 0 paid subscription or 90-day trial ended
//   (listed in expired.txt); > 0 (the subscription's database type) only for a serial a test marked
//   paid with MarkPaid. Nothing in the data makes a serial paid.
// - GetDatabaseFile(nDBValidationType): refused (error string) for a type below 1; else the newest
//   database of that type (8-byte .lcb location records, CLocationManagement) and strEncCurrentDBDate,
//   its date "yyyy-mm-dd" (m_strCurrentDBDate, sent back with UpdateVersions "DB").
// - GetLocationsVersionByType(nDBValidationType, nDBFileType): refused below 1; strEncVersion and
//   strEncName of the newest location file; GetLocationFile(strEncName) returns that file.
// - GetRamCodeFile(name, bootVersion): the ramcode module for that boot version (SetRamcodeModule).
// - UpdateVersions(serial, type, version): appends "time serial type version" to versions.log;
//   nRecords 1.
// - DTUpdates.CheckForUpdates(program, version): blCurrent true when the version is the newest
//   (Version= of updates/<program>/Release/Update.ini), false when older but not below Supported=,
//   null (no longer supported) below it. GetUpdates(program): a zip of that Release folder, entries
//   under Release\ (IUpdateForm.ExtractUpdates needs Release\Update.ini).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Tordarix.DetectorTools;
using Tordarix.DetectorTools.Resources;

namespace DetectorToolsWS
{
    public sealed partial class StandInServer
    {
        readonly Dictionary<string, int> m_paid = new Dictionary<string, int>();

        /// <summary>Marks a serial number as paid with the given database type. Only tests call it.</summary>
        public void MarkPaid(string serial, int dbType = 1)
        {
            lock (m_paid)
                m_paid[serial] = dbType;
        }

        static string EncryptString(string text) => IEncryption.EncryptString(text, Constants.STRING_PASSWORD);
        static string DecryptString(string text) => IEncryption.DecryptString(text ?? "", Constants.STRING_PASSWORD).Trim();
        static byte[] EncryptFile(string file) => IEncryption.EncryptFile(File.ReadAllBytes(file), Constants.FIRMWARE_PASSWORD);

        // DTInterim ---------------------------------------------------------------------------

        string GetDistributedSoftwareVersions(Args a, Reply r) => SoftwareVersions(Software(a.Text("strDeviceName")), r);
        string GetDistributedSoftwareVersionsByType(Args a, Reply r) => SoftwareVersions(Software(a.Int("nDeviceType").ToString()), r);
        string GetDistributedSoftwareFiles(Args a, Reply r) => SoftwareFile(Software(a.Text("strDeviceName")), a, r, "byteEncFile");
        string GetDistributedSoftwareFilesByType(Args a, Reply r) => SoftwareFile(Software(a.Int("nDeviceType").ToString()), a, r, "byteEncFile");
        string GetNavdarSoftwareVersions(Args a, Reply r) => SoftwareVersions(Data("navdar"), r);

        string GetNavdarSoftwareFiles(Args a, Reply r)
        {
            r["byteEncFile"] = EncryptFile(Newest(Entries(Data("navdar")), NavdarType(a), a.Int("bMajor")).Path);
            return "";
        }

        string GetNavdarSoftwareDirectory(Args a, Reply r)
        {
            string[] sections = Directory.GetFiles(Newest(Entries(Data("navdar")), NavdarType(a), a.Int("bMajor")).Path).OrderBy(f => f).ToArray();
            int n = a.Int("nSection");
            r["baEncData"] = n < sections.Length ? EncryptFile(sections[n]) : new byte[0];
            return "";
        }

        string GetAssembledSoftwareFile(Args a, Reply r)
        {
            r["byteFile"] = EncryptFile(Path.Combine(Software(a.Text("strDeviceName")), "assembled.bin"));
            return "";
        }

        string GetMasterVersionsByType(Args a, Reply r)
        {
            string file = Path.Combine(Software(a.Int("nDeviceType").ToString()), "master.txt");
            r["strVersion"] = File.Exists(file) ? File.ReadAllText(file).Trim() : "";
            return "";
        }

        string GetRamCodeFile(Args a, Reply r)
        {
            string boot = Name(a.Text("strBootVersion"));
            string file = Directory.GetFiles(Data("ramcode", Name(a.Text("strDeviceName")))).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == boot);
            r["byteEncFile"] = EncryptFile(file ?? throw new Exception("No ramcode for boot version " + boot + "."));
            return "";
        }

        string GetDatabaseFile(Args a, Reply r)
        {
            string file = NewestFile(Data("database", Subscribed(a.Int("nDBValidationType"))));
            r["byteEncFile"] = EncryptFile(file);
            r["strEncCurrentDBDate"] = EncryptString(Path.GetFileNameWithoutExtension(file));
            return "";
        }

        string GetLocationsVersionByType(Args a, Reply r)
        {
            string file = NewestFile(Data("locations", Subscribed(a.Int("nDBValidationType")), a.Int("nDBFileType").ToString()));
            r["strEncVersion"] = EncryptString(Path.GetFileNameWithoutExtension(file));
            r["strEncName"] = EncryptString(Path.GetFileName(file));
            return "";
        }

        string GetLocationFile(Args a, Reply r)
        {
            string name = Name(DecryptString(a.Text("strEncName")));
            string file = Directory.GetFiles(Data("locations"), "*", SearchOption.AllDirectories).FirstOrDefault(f => Path.GetFileName(f) == name);
            r["byteEncFile"] = EncryptFile(file ?? throw new Exception("No location file " + name + "."));
            return "";
        }

        string ValidateSerialNumber(Args a, Reply r)
        {
            string serial = Serial(a.Text("strEncSerialNum"));
            int type;
            lock (m_paid)
                if (!m_paid.TryGetValue(serial, out type))
                    type = Lines("expired.txt").Contains(serial) ? 0 : -1;
            r["nDBType"] = type;
            return "";
        }

        string UpdateVersions(Args a, Reply r)
        {
            string serial = Serial(a.Text("strEncSerialNum"));
            string type = DecryptString(a.Text("strEncVersionType")), version = DecryptString(a.Text("strEncVersion"));
            if (type == "" || version == "")
                throw new Exception("The version report is incomplete.");
            lock (m_paid)
                File.AppendAllText(Path.Combine(DataDir, "versions.log"), string.Join("\t", DateTime.Now.ToString("s"), serial, type, version) + Environment.NewLine);
            r["nRecords"] = 1;
            return "";
        }

        // DTUpdates ---------------------------------------------------------------------------

        string CheckForUpdates(Args a, Reply r)
        {
            Dictionary<string, string> ini = Lines(Path.Combine(Release(a.Text("strProgram")), "Update.ini"))
                .Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')).Trim(), l => l.Substring(l.IndexOf('=') + 1).Trim());
            Version version;
            if (!Version.TryParse(a.Text("strVersion") ?? "", out version))
                throw new Exception("Unknown version " + a.Text("strVersion") + ".");
            r["blCurrent"] = version >= Version.Parse(ini["Version"]) ? true : version >= Version.Parse(ini["Supported"]) ? false : (bool?)null;
            return "";
        }

        string GetUpdates(Args a, Reply r)
        {
            string zipFile = Path.GetTempFileName();
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    zip.AddDirectory(Release(a.Text("strProgram")), "Release");
                    zip.Save(zipFile);
                }
                r["baEncZip"] = EncryptFile(zipFile);
            }
            finally
            {
                File.Delete(zipFile);
            }
            return "";
        }

        // The data folder ---------------------------------------------------------------------

        /// <summary>A folder of the data; a missing one is an error the caller is told.</summary>
        string Data(params string[] parts)
        {
            string dir = Path.Combine(new[] { DataDir }.Concat(parts).ToArray());
            if (!Directory.Exists(dir))
                throw new Exception("Nothing is served for " + string.Join(" ", parts) + ".");
            return dir;
        }

        string Software(string unit) => Data("software", Name(unit));
        string Release(string program) => Data("updates", Name(program), "Release");

        /// <summary>The lines of a data file that aren't blank or # comments (none for a missing file).</summary>
        IEnumerable<string> Lines(string file)
        {
            file = Path.Combine(DataDir, file);
            return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith("#")) : new string[0];
        }

        /// <summary>Database and location files are served only for a paid or trial validation type (above 0).</summary>
        static string Subscribed(int validationType)
        {
            if (validationType < 1)
                throw new Exception("No subscription for database updates (validation type " + validationType + ").");
            return validationType.ToString();
        }

        static string Serial(string encrypted)
        {
            string serial = DecryptString(encrypted);
            if (serial == "")
                throw new Exception("The serial number could not be read.");
            return serial;
        }

        /// <summary>A name used as a folder or file name: no path in it.</summary>
        static string Name(string name)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(new[] { '/', '\\', '*' }) >= 0 || name.Contains(".."))
                throw new Exception("Invalid name '" + name + "'.");
            return name;
        }

        sealed class Entry { public string Path, Type, Version; }

        /// <summary>The entries TYPE_VERSION[.ext] (files, or folders of sections) of a folder, newest version first.</summary>
        static List<Entry> Entries(string dir)
        {
            List<Entry> entries = new List<Entry>();
            foreach (string path in Directory.GetFileSystemEntries(dir))
            {
                string name = Directory.Exists(path) ? Path.GetFileName(path) : Path.GetFileNameWithoutExtension(path);
                int i = name.LastIndexOf('_');
                if (i > 0)
                    entries.Add(new Entry { Path = path, Type = name.Substring(0, i), Version = name.Substring(i + 1) });
            }
            return entries.OrderByDescending(e => e.Version, Comparer<string>.Create(CompareVersions)).ToList();
        }

        static string SoftwareVersions(string dir, Reply r)
        {
            r["strCSVVersions"] = string.Join(",", Entries(dir).GroupBy(e => e.Type).OrderBy(g => g.Key).Select(g => g.Key + "=" + g.First().Version));
            return "";
        }

        static string SoftwareFile(string dir, Args a, Reply r, string name)
        {
            r[name] = EncryptFile(Newest(Entries(dir), a.Text("strType"), a.Int("bMajor")).Path);
            return "";
        }

        static Entry Newest(List<Entry> entries, string type, int major)
        {
            Entry entry = entries.FirstOrDefault(e => string.Equals(e.Type, type, StringComparison.OrdinalIgnoreCase) && VersionParts(e.Version)[0] == major);
            return entry ?? throw new Exception("No " + type + " file with major version " + major + ".");
        }

        /// <summary>The NAVDAR_VERSION_TYPE name of the bFileType number.</summary>
        static string NavdarType(Args a)
        {
            int number = a.Int("bFileType");
            return Enum.GetName(typeof(NavDarLibrary.NavDarConstants.NAVDAR_VERSION_TYPE), number) ?? throw new Exception("Unknown NavDar file type " + number + ".");
        }

        /// <summary>The newest file of a folder by the version (or date) its name holds.</summary>
        static string NewestFile(string dir)
        {
            return Directory.GetFiles(dir).OrderByDescending(f => Path.GetFileNameWithoutExtension(f), Comparer<string>.Create(CompareVersions)).FirstOrDefault()
                ?? throw new Exception("Nothing is served in " + Path.GetFileName(dir) + ".");
        }

        static int[] VersionParts(string version) =>
            version.Split('.', '-').Select(p => int.TryParse(p, out int n) ? n : -1).ToArray();

        static int CompareVersions(string x, string y)
        {
            int[] a = VersionParts(x), b = VersionParts(y);
            for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
                if (a[i] != b[i])
                    return a[i].CompareTo(b[i]);
            return a.Length.CompareTo(b.Length);
        }
    }
}
