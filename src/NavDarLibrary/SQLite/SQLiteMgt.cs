using System;
using System.Data.SQLite;
using System.IO;
using Tordarix.DetectorTools.Resources;

namespace NavDarLibrary.SQLite
{
    /// <summary>
    /// Reads the Defender (location) database of a Passport IQ, copied to the host.
    /// </summary>
    public static class SQLiteMgt
    {
        /// <summary>
        /// The database's version, a MM-dd-yy date, as recorded for the unit's serial number. The
        /// sources do not carry the database's layout; table DBVersion (SerialNumber, Version) is
        /// this build's own.
        /// </summary>
        public static string GetDBVersion(string strPath, string strSerialNumber)
        {
            SQLiteConnectionStringBuilder csb = new SQLiteConnectionStringBuilder();
            csb.DataSource = strPath;
            csb.FailIfMissing = true;
            using (SQLiteConnection conn = new SQLiteConnection(csb.ToString()))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT Version FROM DBVersion WHERE SerialNumber = @SerialNumber", conn))
                {
                    cmd.Parameters.AddWithValue("@SerialNumber", strSerialNumber);
                    object version = cmd.ExecuteScalar();
                    if (version == null || version is DBNull)
                        throw new Exception("No database version for " + strSerialNumber);
                    return version.ToString();
                }
            }
        }
    }

    /// <summary>
    /// A Defender database file on the host, held open from ProtectSQLiteFile until Close.
    /// </summary>
    public class SQLiteData : IDisposable
    {
        // The key that protects the database on the unit is not in the sources.
        private const string DB_PASSWORD = "DATABASE_PASSWORD_PLACEHOLDER";

        private string m_strPath;
        private SQLiteConnection m_cConnection;

        public SQLiteData(string strPath)
        {
            m_strPath = strPath;
        }

        /// <summary>
        /// Protects the file with the unit's database key (true), or takes the protection off so
        /// the host can read it (false). The protection is the whole file enciphered with the key
        /// (the sources do not give the unit's scheme; this one needs no SQLite build with
        /// encryption, which the Linux one lacks). The plain side is checked as an SQLite
        /// database: a file that is not one, or is damaged, throws SQLiteException.
        /// </summary>
        public void ProtectSQLiteFile(bool blProtect)
        {
            Close();
            if (!File.Exists(m_strPath))
                throw new FileNotFoundException("No database file", m_strPath);
            if (!blProtect)
                File.WriteAllBytes(m_strPath, IEncryption.Decrypt(File.ReadAllBytes(m_strPath), DB_PASSWORD));
            SQLiteConnectionStringBuilder csb = new SQLiteConnectionStringBuilder();
            csb.DataSource = m_strPath;
            csb.FailIfMissing = true;
            csb.Pooling = false;
            m_cConnection = new SQLiteConnection(csb.ToString());
            m_cConnection.Open();
            using (SQLiteCommand cmd = new SQLiteCommand("PRAGMA quick_check", m_cConnection))
                if (!"ok".Equals(cmd.ExecuteScalar()))
                    throw new SQLiteException(SQLiteErrorCode.Corrupt, m_strPath);
            if (blProtect)
            {
                Close();
                File.WriteAllBytes(m_strPath, IEncryption.Encrypt(File.ReadAllBytes(m_strPath), DB_PASSWORD));
            }
        }

        public void Close()
        {
            if (m_cConnection != null)
                m_cConnection.Dispose();
            m_cConnection = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
