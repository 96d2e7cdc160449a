using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Tordarix.DetectorTools.Resources
{
    /// <summary>Class module to access Detector Location Data</summary>
    public class CLocationManagement
    {
        /// <summary>Get the count of valid speed camera and bad road location records contained in location data.</summary>
        /// <param name="type"></param>
        /// <param name="userLocations"></param>
        /// <param name="data">(ref) the location database byte content as byte[].</param>
        /// <param name="backupData">(ref) the backup location database byte content as byte[].</param>
        /// <returns>
        /// if successful, the count of records
        /// Else, -1 on error or the count of records.
        /// </returns>
        public static int GetValidRecordCount(CEnumerator.DB_FILE_TYPE type, bool userLocations, byte[] data, byte[] backupData = null)
        {
            //Switch for DB type
            switch (type)
            {
                //For LCB
                case CEnumerator.DB_FILE_TYPE.lcb:
                    // Only the .lcb format is handled. Any other type returns 0, which a caller
                    // cannot tell apart from an empty database.
                    return CountValidDatabaseRecords_LCB(data, userLocations);
            }
            return 0;
        }

        /// <summary>Remove selected speed camera and bad road records contained in location data.</summary>
        /// <param name="type"></param>
        /// <param name="userLocations"></param>
        /// <param name="data">(ref) the location database byte content as byte[].</param>
        /// <param name="recordType">The type of record to remove.</param>
        /// <returns>
        /// If successful, an array of type byte.
        /// Else, null.
        /// </returns>
        public static byte[] RemoveRecordsByType(CEnumerator.DB_FILE_TYPE type, bool userLocations, byte[] data, CEnumerator.ERASE_OPTIONS recordType)
        {
            //Switch for DB type
            switch (type)
            {
                //For LCB
                case CEnumerator.DB_FILE_TYPE.lcb:
                    return RemoveValidRecordsByTpe(data, userLocations, recordType);
            }
            // Unsupported types return null, the same value the .lcb path returns when it fails.
            return null;
        }

        // LCB database decryption and extraction (.lcb) -- *user and database are separate files --
        //_______________________________________________________________________________________________________
        /// <summary>Count the valid records in the location database (.lcb).</summary>
        /// <param name="data">The location database contents.</param>
        /// <param name="user">True if user locations, else database locations.</param>
        /// <returns>
        /// If successful, the count of locations.
        /// Else, -1 on error.
        /// </returns>
        private static int CountValidDatabaseRecords_LCB(byte[] data, bool user)
        {
            // Any exception gives -1, including one from a null data array.
            int nReturn = 0;

            try
            {
                int nSectorGroup = GPSFLASH_SECTION_GROUP_SIZE_USER;
                int nSectorCount = GPSFLASH_SECTOR_COUNT_USER;

                if (!user)
                {
                    nSectorGroup = GPSFLASH_SECTION_GROUP_SIZE_DATABASE;
                    nSectorCount = GPSFLASH_SECTOR_COUNT_DATABASE;
                }

                // Region size in bytes. For user data this is 126 / 3 * 131072 = 5,505,024, and
                // for the database 256 / 2 * 131072 = 16,777,216. Integer division drops any
                // sectors left over when the count is not a multiple of the group size.
                int nEnd = (nSectorCount / nSectorGroup * GPSFLASH_SECTOR_SIZE);
                // The region is pre-filled with 0xff so that input shorter than it reads as erased
                // records, which are skipped. Input longer than the region is cut at nEnd and the
                // rest is never counted.
                byte[] database = Enumerable.Repeat((byte)0xff, nEnd).ToArray();

                //If the size of location data read length is less than or equal database length copy what we can
                if (data.Length < nEnd)
                {
                    Array.Copy(data, database, data.Length); //set the location database.
                }
                else Array.Copy(data, database, nEnd);

                //Read database
                for (int i = 0; i < nEnd; i += GPSFLASH_RECORD_SIZE_POINTER)
                {
                    int nLoop = 0;
                    // The raw sum covers bytes 0 to 6, and the loop leaves nLoop at 7, so
                    // bufferToDecrypt[nLoop] is the check byte. A sum of 0 with check byte 0x00
                    // can only be an all-zero (deleted) record. A sum of 1785 with 0xff can only
                    // be an all-0xff (erased) record. Both are skipped before decrypting.
                    int nCheckSum = 0;
                    byte[] bufferToDecrypt = Enumerable.Repeat((byte)0xff, GPSFLASH_RECORD_SIZE_POINTER).ToArray();

                    //If index +  pointer a byte larger than file end. Read to end.
                    if (i + GPSFLASH_RECORD_SIZE_POINTER > database.Length)
                    {
                        for (int j = 0; j < database.Length - i; j++) bufferToDecrypt[j] = database[i + j];
                    }
                    else Array.Copy(database, i, bufferToDecrypt, 0, GPSFLASH_RECORD_SIZE_POINTER);

                    //If the buffer is NULL
                    if (bufferToDecrypt == null) return -2;

                    //Otherwise continue
                    for (nLoop = 0; nLoop < GPSFLASH_RECORD_SIZE_POINTER - 1; nLoop++) //For each byte
                    {
                        nCheckSum += bufferToDecrypt[nLoop];
                    }

                    //Skip if deleted or erased
                    if (nCheckSum == GPSFLASH_RECORD_DELETED_POINTER_CHECKSUM && bufferToDecrypt[nLoop] == 0x00) continue;
                    else if (nCheckSum == GPSFLASH_RECORD_ERASED_POINTER_CHECKSUM && bufferToDecrypt[nLoop] == 0xff) continue;

                    //Decrypt
                    byte[] bufPointer = new byte[GPSFLASH_RECORD_SIZE_POINTER];
                    Array.Copy(bufferToDecrypt,0, bufPointer, 0, GPSFLASH_RECORD_SIZE_POINTER);
                    // Decryption rewrites only bytes 2, 5, 6 and 7 of the 8-byte pointer. The
                    // other bytes pass through unchanged.
                    byte[] decPointer = GPSFLASH_DecryptPointer(bufPointer, GPSFLASH_RECORD_SIZE_POINTER);
                    // A record is valid when the low 8 bits of the sum of decrypted bytes 0 to 6
                    // equal decrypted byte 7. For example, a sum of 0x1A3 needs a check byte of
                    // 0xA3.
                    nLoop = 0; nCheckSum = 0;

                    //Get checksum
                    for (nLoop = 0; nLoop < GPSFLASH_RECORD_SIZE_POINTER - 1; nLoop++) //For each byte
                    {
                        nCheckSum += decPointer[nLoop];
                    }

                    //Match, valid, count it
                    if ((nCheckSum & 0xFF) == decPointer[nLoop]) nReturn++;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error Message: {0}", e.Message);
                return -1;
            }
            return nReturn;
        }

        /// <summary>Removed valid records by type in the location database (.lcb).</summary>
        /// <param name="data">The location database contents.</param>
        /// <param name="user">True if user locations, else database locations.</param>
        /// <param name="recordType">The type of record to remove.</param>
        /// <returns>
        /// If successful, an array of type byte.
        /// Else, null.
        /// </returns>
        private static byte[] RemoveValidRecordsByTpe(byte[] data, bool user, CEnumerator.ERASE_OPTIONS recordType)
        {
            // All work is done on a copy, so the caller's array is never modified. A null array or
            // any exception returns null rather than partial output.
            byte[] clonedDb = null;

            try
            {
                //Copy the database
                clonedDb = new byte[data.Length];
                Array.Copy(data,clonedDb,data.Length);

                int nSectorGroup = GPSFLASH_SECTION_GROUP_SIZE_USER;
                int nSectorCount = GPSFLASH_SECTOR_COUNT_USER;

                if (!user)
                {
                    nSectorGroup = GPSFLASH_SECTION_GROUP_SIZE_DATABASE;
                    nSectorCount = GPSFLASH_SECTOR_COUNT_DATABASE;
                }

                //Init an array to record removed records by type
                int[] nCountByTypes = new int[50];

                int nEnd = (nSectorCount / nSectorGroup * GPSFLASH_SECTOR_SIZE);

                //Read database
                for (int i = 0; i < clonedDb.Length; i += GPSFLASH_RECORD_SIZE_POINTER)
                {
                    int nLoop = 0;
                    // This uses the same deleted and erased screening as the count. After the sum
                    // loop, nLoop indexes the check byte.
                    int nCheckSum = 0;
                    // The 0xff fill pads a trailing record shorter than 8 bytes as if it were
                    // erased.
                    byte[] bufferToDecrypt = Enumerable.Repeat((byte)0xff, GPSFLASH_RECORD_SIZE_POINTER).ToArray();

                    //If index + pointer a byte larger than file end. Read to end.
                    if (i + GPSFLASH_RECORD_SIZE_POINTER > clonedDb.Length)
                    {
                        for (int j = 0; j < clonedDb.Length - i; j++) bufferToDecrypt[j] = clonedDb[i + j];
                    }
                    else Array.Copy(clonedDb, i, bufferToDecrypt, 0, GPSFLASH_RECORD_SIZE_POINTER);

                    //If the buffer is NULL
                    if (bufferToDecrypt == null) return null;

                    //Otherwise continue
                    for (nLoop = 0; nLoop < GPSFLASH_RECORD_SIZE_POINTER - 1; nLoop++) //For each byte
                    {
                        nCheckSum += bufferToDecrypt[nLoop];
                    }

                    //Skip if deleted or erased
                    if (nCheckSum == GPSFLASH_RECORD_DELETED_POINTER_CHECKSUM && bufferToDecrypt[nLoop] == 0x00) continue;
                    else if (nCheckSum == GPSFLASH_RECORD_ERASED_POINTER_CHECKSUM && bufferToDecrypt[nLoop] == 0xff) continue;

                    //Decrypt
                    byte[] bufPointer = new byte[GPSFLASH_RECORD_SIZE_POINTER];
                    Array.Copy(bufferToDecrypt, 0, bufPointer, 0, GPSFLASH_RECORD_SIZE_POINTER);
                    byte[] decPointer = GPSFLASH_DecryptPointer(bufPointer, GPSFLASH_RECORD_SIZE_POINTER);
                    nLoop = 0; nCheckSum = 0;

                    //Get checksum
                    for (nLoop = 0; nLoop < GPSFLASH_RECORD_SIZE_POINTER - 1; nLoop++) //For each byte
                    {
                        nCheckSum += decPointer[nLoop];
                    }

                    //Remove the RECORD if valid and of the selected type
                    if ((nCheckSum & 0xFF) == decPointer[nLoop])
                    {
                        //Get the type of record
                        byte nTypeId = decPointer[6];
                        // The type id comes from decrypted byte 6, which decryption rewrites, so
                        // reading it from the raw buffer would give a different value. The plain
                        // and _DB variant of an option select the same type. AVG_SPEED_CAMERA and
                        // AIR_PATROL_DB each cover three type ids.
                        bool blRemove = false;

                        //Check if the record is a criteria for removal
                        if (nTypeId == (byte)CEnumerator.RECORD_TYPE.SPEED_CAM_RED &&
                            (recordType == CEnumerator.ERASE_OPTIONS.RED_LIGHT || recordType == CEnumerator.ERASE_OPTIONS.RED_LIGHT_DB))
                        {
                            blRemove = true;
                        }

                        else if (nTypeId == (byte)CEnumerator.RECORD_TYPE.SPEED_CAM_FIXED &&
                            (recordType == CEnumerator.ERASE_OPTIONS.SPEED_CAMERA || recordType == CEnumerator.ERASE_OPTIONS.SPEED_CAMERA_DB))
                        {
                            blRemove = true;
                        }

                        else if (nTypeId == (byte)CEnumerator.RECORD_TYPE.SPEED_TRAP &&
                            (recordType == CEnumerator.ERASE_OPTIONS.SPEED_TRAP || recordType == CEnumerator.ERASE_OPTIONS.SPEED_TRAP_DB))
                        {
                            blRemove = true;
                        }

                        else if ((nTypeId == (byte)CEnumerator.RECORD_TYPE.SPEED_CAM_MOBILE || nTypeId == (byte)CEnumerator.RECORD_TYPE.SPEED_CAM_MOBILE_STD || nTypeId == (byte)CEnumerator.RECORD_TYPE.SPEED_CAM_MOBILE_RADAR) &&
                            recordType == CEnumerator.ERASE_OPTIONS.AVG_SPEED_CAMERA)
                        {
                            blRemove = true;
                        }

                        else if (nTypeId == (byte)CEnumerator.RECORD_TYPE.BAD_ROAD_SPEED_CAM_HOV && recordType == CEnumerator.ERASE_OPTIONS.HOV_LANE_CAMERA_DB)
                        {
                            blRemove = true;
                        }

                        else if (nTypeId == (byte)CEnumerator.RECORD_TYPE.BAD_ROAD_SPEED_CAM_STRELKA && recordType == CEnumerator.ERASE_OPTIONS.STRELKA)
                        {
                            blRemove = true;
                        }

                        else if (nTypeId == (byte)CEnumerator.RECORD_TYPE.BAD_ROAD_SPEED_CAM_RED && recordType == CEnumerator.ERASE_OPTIONS.RED_LIGHT_SPEED_CAMERAS_DB)
                        {
                            blRemove = true;
                        }

                        else if (nTypeId == (byte)CEnumerator.RECORD_TYPE.BAD_ROAD && recordType == CEnumerator.ERASE_OPTIONS.OTHERS)
                        {
                            blRemove = true;
                        }
                        else if (nTypeId == (byte)CEnumerator.RECORD_TYPE.AIR_PATROL && recordType == CEnumerator.ERASE_OPTIONS.AIR_PATROL_DB)
                        {
                            blRemove = true;
                        }
                        else if (nTypeId == (byte)CEnumerator.RECORD_TYPE.AIR_PATROL_TOLL && recordType == CEnumerator.ERASE_OPTIONS.AIR_PATROL_DB)
                        {
                            blRemove = true;
                        }
                        else if (nTypeId == (byte)CEnumerator.RECORD_TYPE.AIR_PATROL_EXCLUDE_ZONE && recordType == CEnumerator.ERASE_OPTIONS.AIR_PATROL_DB)
                        {
                            blRemove = true;
                        }

                        // A removed record is overwritten with eight zero bytes, which is exactly
                        // the deleted pattern. Later counts and removal scans therefore skip it.
                        if (blRemove)
                        {
                            //Erase
                            for (nLoop = i; nLoop < GPSFLASH_RECORD_SIZE_POINTER + i; nLoop++) clonedDb[nLoop] = 0x0;

                            //Count Records by type removed
                            int nLocationType = decPointer[6];
                            nCountByTypes[nLocationType]++;
                        }
                    }
                }

                //Print
                for(int i=0; i < 50;i++)
                {
                    // The per-type summary goes to the console only. The returned array carries no
                    // counts.
                    if(nCountByTypes[i] > 0) Console.WriteLine("Location Type: {0}, Deleted: {1} ", i.ToString(), nCountByTypes[i].ToString()); 

                }

            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
                return null;
            }

            return clonedDb;
        }

        // GPS flash utils
        //_______________________________________________________________________________
        [StructLayout(LayoutKind.Explicit)]
        private struct Encryption
        {
            /// <summary>
            /// Explicit layout places low at offset 0 and high at offset 1, with word overlaying
            /// both. On little-endian Windows, word equals high * 256 + low, so arithmetic on word
            /// carries from low into high.
            /// </summary>
            [FieldOffset(0)]
            public Byte low;
            [FieldOffset(1)]
            public Byte high;
            [FieldOffset(0)]
            public Int16 word;

        }

        /// <summary>Decrypts the LCB pointer (c equivalent GPSFLASH_DecryptPointer).</summary>
        /// <param name="encBuffer">The encrypted buffer bytes.</param>
        /// <param name="pointerSize">The pointer size.</param>
        /// <returns>
        /// An unencrypted pointer in byte array.
        /// </returns>
        private static byte[] GPSFLASH_DecryptPointer(byte[] encBuffer, int pointerSize)
        {
            // decBuffer is sized from encBuffer, but only pointerSize bytes are copied.
            // pointerSize must be at least 6 for the indexes below.
            byte[] decBuffer = new byte[encBuffer.Length];
            Array.Copy(encBuffer, 0, decBuffer, 0, pointerSize);

            // The last byte is decrypted first with a fixed mask, and the result seeds the key's
            // high byte. Each later byte uses the key after one more update, so these steps cannot
            // be reordered.
            Encryption crypt = new Encryption();

            //Decrypt
            decBuffer[pointerSize - 1] = (byte)(0xba ^ decBuffer[pointerSize - 1]);
            crypt.high = decBuffer[pointerSize - 1];
            crypt.low = 0x55;

            GPSFLASH_UpdateEncryptionKey(ref crypt);
            decBuffer[pointerSize - 2] = (byte)(crypt.low ^ decBuffer[pointerSize - 2]);
            GPSFLASH_UpdateEncryptionKey(ref crypt);
            decBuffer[pointerSize - 3] = (byte)(crypt.low ^ decBuffer[pointerSize - 3]);
            GPSFLASH_UpdateEncryptionKey(ref crypt);
            decBuffer[pointerSize - 6] = (byte)(crypt.low ^ decBuffer[pointerSize - 6]);

            return decBuffer;
        }

        /// <summary>Updates the encryption key used.</summary>
        /// <param name="encryption_key">(ref) The enryption key object.</param>
        private static void GPSFLASH_UpdateEncryptionKey(ref Encryption encryption_key)
        {
            // Each call runs four rounds. A round takes bit 7 of (high << 3) ^ high, which is bit
            // 4 XOR bit 7 of high, computed before the increment. It then increments word and, if
            // that bit was set, sets bit 0 of low. The Int16 cast wraps at 0x7FFF in the default
            // unchecked context.
            for (byte n = 0; n < 4; n++)
            {
                byte v1 = (byte)(encryption_key.high << 3);
                v1 = (byte)(v1 ^ encryption_key.high);
                encryption_key.word = (Int16)(encryption_key.word + 1);
                if ((v1 & 128) > 0) encryption_key.low = (byte)(encryption_key.low | 1);
            }
        }

        //Defines:
        static private int GPSFLASH_SECTION_GROUP_SIZE_USER = 3;
        static private int GPSFLASH_SECTION_GROUP_SIZE_DATABASE = 2;
        static private int GPSFLASH_SECTOR_COUNT_USER = 126;
        static private int GPSFLASH_SECTOR_COUNT_DATABASE = 256;
        static private int GPSFLASH_SECTOR_SIZE = 131072;
        /// <summary>
        /// A record is 8 bytes: seven data bytes followed by one check byte.
        /// </summary>
        static private int GPSFLASH_RECORD_SIZE_POINTER = 8;
        /// <summary>
        /// This gives 255 * 7 = 1785. Static initializers run in textual order, so
        /// GPSFLASH_RECORD_SIZE_POINTER must stay declared above this line.
        /// </summary>
        static private int GPSFLASH_RECORD_ERASED_POINTER_CHECKSUM = 255 * (GPSFLASH_RECORD_SIZE_POINTER - 1);
        static private int GPSFLASH_RECORD_DELETED_POINTER_CHECKSUM = 0;
    }
}
