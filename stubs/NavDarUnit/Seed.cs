// Stand-in for the Passport IQ (see UnitLink.cs): the content a new unit folder starts with, a
// unit as it leaves the factory with this build's own versions and a small Defender database
// (protected on the unit as NavDarLibrary.SQLite.SQLiteData protects it).
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace NavDarUnit
{
    static class Seed
    {
        const string SERIAL = "38100125";

        // Defender database: its version for the unit's serial number and its location records
        // (8 bytes each, as location databases come); and the user's lockouts (latitude and
        // longitude in 1/100000 degree) in the lockout flash.
        const string DEFENDER_VERSION = "03-15-12";
        static readonly string[] Records = { "1234367A9B4C5D1E", "12353B799A5F580F", "1236307B9C60511A" };
        static readonly double[][] Lockouts = { new[] { 33.7490, -84.3880 }, new[] { 39.1031, -84.5120 }, new[] { 41.8781, -87.6298 } };

        public static void Fill(string dir)
        {
            string fs = Path.Combine(dir, "fs");
            Text(fs, @"Windows\NK_Version.txt", "3.2 (105)");
            Text(fs, @"Storage Card\WLNANavi480_272\Version.txt", "1.1.9.0.0");
            Text(fs, @"Storage Card\Loquendo\Version.txt", "2.1");
            Text(fs, @"Storage Card\WLNANavi480_272\Settings.ini", "[Display]\r\nBrightness=7\r\nNightMode=Auto\r\n[Units]\r\nDistance=Miles\r\n");
            Text(fs, @"Storage Card\WLNANavi480_272\Favorites.dat", "Home Office;39.1031;-84.5120\r\n");
            Text(fs, @"Storage Card\WLNANavi480_272\Recent.dat", "Airport;39.0489;-84.6678\r\n");
            Text(fs, @"Storage Card\WLNANavi480_272\UserPOI.dat", "Speed trap;39.2000;-84.4000\r\n");
            Defender(Path.Combine(fs, "Storage Card", "Defender", "NAM_Alerts.RMQ"));

            // The application processor 2.14 in the boot flash; the lockout processor 1.9 and
            // the receiver 0.5 in the lockout processor's EEPROM.
            // The lockouts from the lockout flash's first page on, the rest erased.
            byte[] flash = Enumerable.Repeat((byte)0xFF, UnitLink.PAGES * UnitLink.PAGE_SIZE).ToArray();
            byte[] lockouts = Lockouts.SelectMany(l => BitConverter.GetBytes((int)(l[0] * 100000)).Concat(BitConverter.GetBytes((int)(l[1] * 100000)))).ToArray();
            File.WriteAllBytes(Path.Combine(dir, "lockout-flash.bin"), lockouts.Concat(flash.Skip(lockouts.Length)).ToArray());
            new byte[] { 2, 14, 0 }.CopyTo(flash, (UnitLink.PAGES - 2) * UnitLink.PAGE_SIZE - 3);
            File.WriteAllBytes(Path.Combine(dir, "boot-flash.bin"), flash);
            byte[] eeprom = Enumerable.Repeat((byte)0xFF, UnitLink.EEPROM_SIZE).ToArray();
            new byte[] { 1, 9, 0 }.CopyTo(eeprom, 21);
            eeprom[26] = 5;
            File.WriteAllBytes(Path.Combine(dir, "lockout-eeprom.bin"), eeprom);

            File.WriteAllLines(Path.Combine(dir, "unit.ini"), new[]
            {
                "Name=TORDARIX Passport IQ", "Serial=" + SERIAL, "SerialDate=2012-05-21 14:30:00",
                "SDK=1.6", "Bootloader=3", "Signature=1E940A",
            });
        }

        static void Text(string fs, string devicePath, string text)
        {
            string path = Path.Combine(fs, devicePath.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        static void Defender(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + path + ";Pooling=False"))
            {
                conn.Open();
                new SQLiteCommand("CREATE TABLE DBVersion (SerialNumber TEXT PRIMARY KEY, Version TEXT)", conn).ExecuteNonQuery();
                new SQLiteCommand("CREATE TABLE Alerts (Record BLOB)", conn).ExecuteNonQuery();
                using (SQLiteCommand cmd = new SQLiteCommand("INSERT INTO DBVersion VALUES (@SerialNumber, @Version)", conn))
                {
                    cmd.Parameters.AddWithValue("@SerialNumber", SERIAL);
                    cmd.Parameters.AddWithValue("@Version", DEFENDER_VERSION);
                    cmd.ExecuteNonQuery();
                }
                foreach (string record in Records)
                    using (SQLiteCommand cmd = new SQLiteCommand("INSERT INTO Alerts VALUES (@Record)", conn))
                    {
                        cmd.Parameters.AddWithValue("@Record", Enumerable.Range(0, 8).Select(i => Convert.ToByte(record.Substring(i * 2, 2), 16)).ToArray());
                        cmd.ExecuteNonQuery();
                    }
            }
            // On the unit the database is kept protected with the unit's database key.
            using (NavDarLibrary.SQLite.SQLiteData data = new NavDarLibrary.SQLite.SQLiteData(path))
                data.ProtectSQLiteFile(true);
        }
    }
}
