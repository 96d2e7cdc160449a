/*
 * Configures one device type on BaseBulkUSB. After the base constructor runs with the stream, it
 * registers three ramcode modules and four processors with null values in the base class's
 * dictionaries, then sets SERIAL_PREFIX to "69" and blBTExists to true.
 */
namespace Tordarix.BulkUSBLibrary.Devices
{

    internal class SmartCordLive2 : BaseBulkUSB
    {
        public SmartCordLive2(PassportStream stream) : base(stream)
        {
            _dictRamcodeModules.Add(M5_RamcodeModule.FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.XFLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.BLUETOOTH, null);
            _dictVersions.Add(BulkUSBProcessors.Audio, null);
            _dictVersions.Add(BulkUSBProcessors.Platform, null);
            _dictVersions.Add(BulkUSBProcessors.Bluetooth, null);
            _dictVersions.Add(BulkUSBProcessors.Cord, null);
            SERIAL_PREFIX = "69";
            blBTExists = true;
        }
    }
}
