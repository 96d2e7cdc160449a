// The program's forms name the file encryption class on its own; it is the one inside IEncryption.
global using FileEncryption = Tordarix.DetectorTools.Resources.IEncryption.FileEncryption;
using System.IO;

namespace Tordarix.DetectorTools.Resources
{
  public partial class IEncryption
  {
    internal sealed partial class FileEncryption
    {
      /// <summary>
      /// Decrypts a whole file written by Encrypt(byte[], fileOut, Password). The zero padding of
      /// the last block stays on the result. The flag is not used.
      /// </summary>
      internal byte[] Decrypt(string fileIn, string Password, bool blNotInUse)
      {
        return Decrypt(File.ReadAllBytes(fileIn), Password);
      }
    }
  }
}
