/*
 * Configures one device type on BaseBulkUSB. After the base constructor runs with the stream, it
 * registers three ramcode modules and five processors with null values in the base class's
 * dictionaries, then sets SERIAL_PREFIX to "74" and blBTExists to true.
 */
namespace Tordarix.BulkUSBLibrary.Devices
{

    internal class Passport9500ix_LC_bl : BaseBulkUSB
    {
        public Passport9500ix_LC_bl(PassportStream stream) : base(stream)
        {
            _dictRamcodeModules.Add(M5_RamcodeModule.FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.AUDIO_FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.PASSTHROUGH, null);
            _dictVersions.Add(BulkUSBProcessors.Boot, null);
            _dictVersions.Add(BulkUSBProcessors.Audio, null);
            _dictVersions.Add(BulkUSBProcessors.Platform, null);
            _dictVersions.Add(BulkUSBProcessors.Radar, null);
            _dictVersions.Add(BulkUSBProcessors.LCD, null);
            SERIAL_PREFIX = "74";
            blBTExists = true;
        }
    }
}
