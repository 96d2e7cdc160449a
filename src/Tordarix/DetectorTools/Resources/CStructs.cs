namespace Tordarix.DetectorTools.Resources
{
  public class CStructs
  {
    /// <summary>
    /// A processor version as a firmware header stores it: one major byte and a 16-bit minor.
    /// </summary>
    public struct VersionInfo
    {
      public byte Major;
      public short Minor;
    }
  }

  /// <summary>
  /// The company a program build belongs to; its value is the division number the program passes.
  /// </summary>
  public enum UnitIdentifier
  {
    TORDARIX
  }
}
