/*
 * Describes one processor inside a detector device: its raw type byte, unit, calibration and
 * update versions, signature and firmware bytes, header index and update status, with
 * eProcessorType turning the raw byte into a DeviceProcessor value.
 */
using Tordarix.DetectorTools.Commands;

namespace Tordarix.DetectorTools.Resources
{
  public class ProcessorInfo
  {
    public byte ProcessorType { get; set; }
    public CStructs.VersionInfo UnitVersion { get; set; }
    public CStructs.VersionInfo CalVersion { get; set; }
    public CStructs.VersionInfo UpdateVersion { get; set; }
    public byte[] Signature { get; set; }
    public byte[] Firmware { get; set; }
    public int FirmwareLength { get; set; }
    public int HeaderIdx { get; set; }
    public CEnumerator.VERSION_UPDATE VersionStatus { get; set; }

    public CEnumerator.DeviceProcessor eProcessorType
    {
      get
      {
        // Bytes 0x00 to 0x07 each map to one processor kind. Any other value, such as 0x09, falls
        // back to USB, so USB is returned both for 0x05 and for unknown types.
        switch (ProcessorType)
        {
          case 0x00: return Tordarix.DetectorTools.Commands.CEnumerator.DeviceProcessor.Main;
          case 0x01: return Tordarix.DetectorTools.Commands.CEnumerator.DeviceProcessor.GPS;
          case 0x02: return Tordarix.DetectorTools.Commands.CEnumerator.DeviceProcessor.Display;
          case 0x03: return Tordarix.DetectorTools.Commands.CEnumerator.DeviceProcessor.Receiver;
          case 0x04: return Tordarix.DetectorTools.Commands.CEnumerator.DeviceProcessor.Antenna;
          case 0x05: return Tordarix.DetectorTools.Commands.CEnumerator.DeviceProcessor.USB;
          case 0x06: return Tordarix.DetectorTools.Commands.CEnumerator.DeviceProcessor.Audio;
          case 0x07: return Tordarix.DetectorTools.Commands.CEnumerator.DeviceProcessor.AudioFlash;
          default: return Tordarix.DetectorTools.Commands.CEnumerator.DeviceProcessor.USB;
        }
      }
    }
  }
}
