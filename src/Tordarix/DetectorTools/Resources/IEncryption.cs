/*
 * Password-based Rijndael encryption and decryption for byte arrays, Base64 strings and files.
 * Each static IEncryption method builds a fresh, stateless FileEncryption and forwards to one of
 * its overloads. The password overloads other than DecryptFile derive a 32-byte key and then a
 * 16-byte IV from the shared Salt and use zero padding. For that reason the static string and byte
 * wrappers fill input with '?' to a whole block and strip the fill again after decryption.
 * DecryptFile reads a file that carries its own IV, salt, length, tag and SHA-256 hash.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Security.Cryptography;
using Tordarix.DetectorTools;

namespace Tordarix.DetectorTools.Resources
{
  public partial class IEncryption
  {
    internal sealed partial class FileEncryption
    {
      private const string ModuleName = "FileEncryption";

      /// <summary>
      /// A new array is built on each read. It is shared by every password overload except
      /// DecryptFile, so encrypting and decrypting with the same password derive the same key and
      /// IV.
      /// </summary>
      static byte[] Salt { get { return new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; } }

      /// <summary>
      /// The output is the input rounded up to a whole 16-byte block, with the gap filled with zero
      /// bytes; for example, 20 bytes of input give 32 bytes of cipher text.
      /// </summary>
      internal byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
      {
        MemoryStream ms = new MemoryStream();
        Rijndael alg = Rijndael.Create();
        alg.Padding = PaddingMode.Zeros;
        alg.Key = Key;
        alg.IV = IV;
        CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
        cs.Write(clearData, 0, clearData.Length);
        // Close must come before ToArray because it writes the last padded block;
        // MemoryStream.ToArray still works on a closed stream.
        cs.Close();
        byte[] encryptedData = ms.ToArray();
        return encryptedData;
      }

      internal string Encrypt(string clearText, string Password)
      {
        // UTF-16 gives two bytes per char, so the 8-char multiples made by EncryptString fill
        // whole 16-byte blocks and no zero padding is added.
        byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
        PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
        // Arguments are evaluated left to right, so the first 32 derived bytes become the key and
        // the next 16 the IV. Each decrypt overload requests them in the same order to rebuild the
        // same pair.
        byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(0x20), pdb.GetBytes(0x10));
        return Convert.ToBase64String(encryptedData);
      }

      internal byte[] Encrypt(byte[] clearData, string Password)
      {
        PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
        return Encrypt(clearData, pdb.GetBytes(0x20), pdb.GetBytes(0x10));
      }

      internal void Encrypt(string fileIn, string fileOut, string Password)
      {
        FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
        FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);
        
        PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
        
        Rijndael alg = Rijndael.Create();
        alg.Padding = PaddingMode.Zeros;
        alg.Key = pdb.GetBytes(32);
        alg.IV = pdb.GetBytes(16);
        CryptoStream cs = new CryptoStream(fsOut, alg.CreateEncryptor(), CryptoStreamMode.Write);
        
        // The input is streamed in 4096-byte chunks; the last pass reads and writes zero bytes and
        // ends the loop.
        int buffLen = 4096;
        byte[] buffer = new byte[buffLen];
        int bytesRead;
        do
        {
          bytesRead = fsIn.Read(buffer, 0, buffLen);
          cs.Write(buffer, 0, bytesRead);
        } while (bytesRead != 0);

        // Closing the CryptoStream writes the final padded block and also closes fsOut.
        cs.Close();
        fsIn.Close();
      }

      internal void Encrypt(byte[] Data, string fileOut, string Password)
      {
        // encrypt data and copy to output file
        FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);
        PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
        Rijndael alg = Rijndael.Create();
        alg.Padding = PaddingMode.Zeros;
        alg.Key = pdb.GetBytes(32);
        alg.IV = pdb.GetBytes(16);
        CryptoStream cs = new CryptoStream(fsOut, alg.CreateEncryptor(), CryptoStreamMode.Write);
        cs.Write(Data, 0, Data.Length);
        cs.Flush(); cs.Close();
      }

      //-- DECRYPT --//
      internal byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
      {
        // Any exception, such as a key or IV of the wrong length, goes to HandleException and the
        // caller gets null. Zero padding is not stripped on decryption, so trailing zero bytes
        // added when encrypting stay in the result.
        try
        {
          MemoryStream ms = new MemoryStream();
          Rijndael alg = Rijndael.Create();
          alg.Padding = PaddingMode.Zeros;
          alg.Key = Key;
          alg.IV = IV;
          CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
          cs.Write(cipherData, 0, cipherData.Length);
          cs.Close();
          byte[] decryptedData = ms.ToArray();
          return decryptedData;
        }
        catch (Exception ex)
        {
          HandleException("FileEncryption:" + System.Reflection.MethodBase.GetCurrentMethod(), ex);
          return null;
        }
      }

      internal string Decrypt(string cipherText, string Password)
      {
        try
        {
          // Invalid Base64 throws FormatException, which the catch turns into a null return.
          byte[] cipherBytes = Convert.FromBase64String(cipherText);
          PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
          byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));
          return System.Text.Encoding.Unicode.GetString(decryptedData);
        }
        catch (Exception ex)
        {
          HandleException("FileEncryption:" + System.Reflection.MethodBase.GetCurrentMethod(), ex);
          return null;
        }
      }

      internal byte[] Decrypt(byte[] cipherData, string Password)
      {
        try
        {
          PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);
          return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
        }
        catch (Exception ex)
        {
          HandleException("FileEncryption:" + System.Reflection.MethodBase.GetCurrentMethod(), ex);
          return null;
        }
      }

      internal int Decrypt(string fileIn, ref byte[] bytesOut, int maxBytes, string Password)
      {
        try
        {
          // bytesOut must already hold at least maxBytes. The result is the count from one Read of
          // the decrypted stream, or -1 when opening or decrypting throws.
          FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
          PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, Salt);

          Rijndael alg = Rijndael.Create();
          alg.Padding = PaddingMode.Zeros;
          alg.Key = pdb.GetBytes(32);
          alg.IV = pdb.GetBytes(16);

          CryptoStream cs = new CryptoStream(fsIn, alg.CreateDecryptor(), CryptoStreamMode.Read);
          int bytesRead = cs.Read(bytesOut, 0, maxBytes);
          cs.Close();

          return bytesRead;
        }
        catch (Exception ex)
        {
          HandleException("FileEncryption:" + System.Reflection.MethodBase.GetCurrentMethod(), ex);
        }
        return -1;
      }

      private static bool CheckByteArrays(byte[] b1, byte[] b2)
      {
        // The arrays are equal only when their lengths match and every byte matches; the loop
        // returns false at the first differing byte.
        if (b1.Length == b2.Length)
        {
          for (int i = 0; i < b1.Length; ++i)
          {
            if (b1[i] != b2[i]) return false;
          }
          return true;
        }
        return false;
      }

      internal int DecryptFile(string file, ref byte[] buff, string Password)
      {
        // Expected layout: a 16-byte IV and a 16-byte salt in clear, then cipher text. That cipher
        // text decrypts to an Int64 length, a UInt64 tag, that many payload bytes and a SHA-256
        // hash of the payload. Exceptions here are not caught, so they reach the caller.
        using (FileStream FileSource = File.OpenRead(file))
        {
          int OutputLength = -1;
          // This local Salt, filled from the file, hides the shared Salt property.
          byte[] Salt = new byte[16];
          byte[] IV = new byte[16];

          FileSource.Read(IV, 0, 16);
          FileSource.Read(Salt, 0, 16);

          // Unlike the other overloads, the key comes from SHA-256 with 1000 iterations over the
          // file's own salt, the IV is used as stored, and PKCS7 padding applies.
          PasswordDeriveBytes DerivedPassword = new PasswordDeriveBytes(Password, Salt, "SHA256", 1000);
          SymmetricAlgorithm RijndaelAlg = Rijndael.Create();
          RijndaelAlg.KeySize = 256;
          RijndaelAlg.Key = DerivedPassword.GetBytes(32);
          RijndaelAlg.Padding = PaddingMode.PKCS7;
          RijndaelAlg.IV = IV;

          HashAlgorithm SHA = SHA256.Create();

          using (CryptoStream RijndaelStream = new CryptoStream(FileSource, RijndaelAlg.CreateDecryptor(), CryptoStreamMode.Read))
          {
            // Writing through a CryptoStream over Stream.Null runs the payload through SHA-256
            // without keeping the bytes.
            using (CryptoStream ComputeHashStream = new CryptoStream(Stream.Null, SHA, CryptoStreamMode.Write))
            {
              BinaryReader DecryptedReader = new BinaryReader(RijndaelStream);

              Int64 Length = DecryptedReader.ReadInt64();
              UInt64 Tag = DecryptedReader.ReadUInt64();

              // A tag other than this constant stops decryption before any payload is read.
              if (Tag != 0xFEEDBC0DEADF00F7) throw new Exception("File Corrupted: Tag");
              // buff must hold at least Length bytes; a read shorter than Length is rejected as a
              // size error.
              OutputLength = RijndaelStream.Read(buff, 0, (int)Length);

              if (OutputLength != Length) throw new Exception("File Corrupted: Size");

              ComputeHashStream.Write(buff, 0, (int)Length);
              ComputeHashStream.Flush();
              // Closing finishes the hash computation, and SHA.Hash is readable only after that.
              ComputeHashStream.Close();

              byte[] Hash2 = SHA.Hash;
              byte[] Hash = new byte[SHA.HashSize / 8];
              // The 32 bytes after the payload are the stored hash, which must match the one just
              // computed over buff.
              OutputLength = RijndaelStream.Read(Hash, 0, Hash.Length);

              if (Hash.Length != OutputLength || !CheckByteArrays(Hash, Hash2)) throw new Exception("File Corrupted: Hash");
              return (int)Length;
            }
          }
        }
      }

      /// <summary>
      /// The body is empty, so failures caught in this class reach callers only as null or -1
      /// returns.
      /// </summary>
      public static void HandleException(String moduleName, Exception e)
      {
      }
    }

    /// <summary>
    /// The payload length comes back through nFileSize, and any exception from
    /// FileEncryption.DecryptFile propagates to the caller.
    /// </summary>
    public static void DecryptFile(String strFile, String strPass, ref Byte[] byteArr, ref Int32 nFileSize)
    {
      FileEncryption fe = new FileEncryption();
      nFileSize = fe.DecryptFile(strFile, ref byteArr, strPass);
    }

    public static void Decrypt(String strFile, String strPass, bool blNotInUse, ref Byte[] byteArr)
    {
     
      FileEncryption fe = new FileEncryption();
      byteArr = fe.Decrypt(strFile, strPass, blNotInUse);
    }

    public static int Decrypt(string strFileIn, ref byte[] fileData, int nFileDatalength, string strPass)
    {
      FileEncryption fe = new FileEncryption();
      return fe.Decrypt(strFileIn, ref fileData, nFileDatalength, strPass);
    }

    public static byte[] Decrypt(byte[] byteEncData, string strPass)
    {
      FileEncryption fe = new FileEncryption();
      return fe.Decrypt(byteEncData, strPass);
    }

    public static string DecryptString(string strEncText, string strPass)
    {
      FileEncryption fe = new FileEncryption();
      string strData = fe.Decrypt(strEncText, strPass);
      // Removes the '?' prefix added by EncryptString, for example "?????abc" back to "abc". Any
      // '?' the original text began with is removed too, and a failed decryption gives an empty
      // string.
      if (!string.IsNullOrEmpty(strData)) { return strData.TrimStart('?'); }
      else return string.Empty;
    }

    public static byte[] DecryptFile(byte[] byteEncData, string strPass)
    {
      FileEncryption fe = new FileEncryption();
      byte[] byteData = fe.Decrypt(byteEncData, strPass);

      // The '?' fill appended by EncryptFile is stripped only when the last byte is '?' and there
      // are at least two bytes. For example, 32 decrypted bytes ending in 12 '?' shrink to 20.
      // Trailing '?' bytes that belonged to the data are removed as well.
      if (byteData != null && byteData.Length > 1 && byteData[byteData.Length - 1] == Convert.ToByte('?'))
      {
        int n = byteData.Length;
        while (n > 0 && byteData[n - 1] == Convert.ToByte('?')) { n = n - 1; }
        Byte[] byte_temp = (Byte[])byteData.Clone();
        byteData = new Byte[n];
        for (int i = 0; i < byteData.Length; i++) { byteData[i] = byte_temp[i]; }
      }

      return byteData;
    }

    public static byte[] Encrypt(byte[] byteArr, string strPassword)
    {
      FileEncryption fe = new FileEncryption();
      // No '?' fill is added here, so input that is not a multiple of 16 bytes is zero padded and
      // decrypts with those zeros attached.
      byte[] encodedData = fe.Encrypt(byteArr, strPassword);
      return encodedData;
    }

    public static void Encrypt(byte[] byteArr, string strFileOut, string strPassword)
    {
      FileEncryption fe = new FileEncryption();
      fe.Encrypt(byteArr, strFileOut, strPassword);
    }

    public static string EncryptString(string strText, string strPassword)
    {
      // Prepends '?' until the length is a multiple of 8 chars; for example, "abc" becomes
      // "?????abc", which is 16 UTF-16 bytes, one full block.
      while ((strText.Length % 8) != 0) { strText = "?" + strText; }
      FileEncryption fe = new FileEncryption();
      string encodedData = fe.Encrypt(strText, strPassword);
      return encodedData;
    }

    public static byte[] EncryptFile(byte[] byteArr, string strPassword)
    {
      // Appends '?' up to the next multiple of 16 bytes, so 20 bytes become 32 with 12 '?' added.
      // Null, empty or already aligned input is not padded.
      if (byteArr != null && byteArr.Length > 0 && (byteArr.Length % 16) != 0)
      {
        int next = byteArr.Length;
        while (next % 16 != 0) { next++; }
        Byte[] Bytearr_temp = (Byte[])byteArr.Clone();
        byteArr = new Byte[next];
        Bytearr_temp.CopyTo(byteArr, 0);
        for (int i = Bytearr_temp.Length; i < byteArr.Length; i++) { byteArr[i] = Convert.ToByte('?'); }
      }

      FileEncryption fe = new FileEncryption();
      return fe.Encrypt(byteArr, strPassword);
    }

  }
}
