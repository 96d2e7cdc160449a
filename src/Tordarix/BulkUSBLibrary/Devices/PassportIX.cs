/*
 * Describes a device model on BaseBulkUSB that registers its ramcode modules and processors with
 * null entries and sets its serial prefix. Its constructor never assigns blBTExists, so that flag
 * keeps whatever the base class set.
 */
namespace Tordarix.BulkUSBLibrary.Devices
{
    internal class PassportIX : BaseBulkUSB
    {
        public PassportIX(PassportStream stream)
            : base(stream)
        {
            _dictRamcodeModules.Add(M5_RamcodeModule.FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.AUDIO_FLASH, null);
            // This model lists ENG_FLASH and GPS ramcode modules and has no BLUETOOTH_LE entry.
            _dictRamcodeModules.Add(M5_RamcodeModule.ENG_FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.GPS, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.GPS_FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.PASSTHROUGH, null);

            _dictVersions.Add(BulkUSBProcessors.MCU, null);
            _dictVersions.Add(BulkUSBProcessors.DSP, null);
            _dictVersions.Add(BulkUSBProcessors.PIC, null);
            _dictVersions.Add(BulkUSBProcessors.GPS_MODULE, null);

            this.SERIAL_PREFIX = "72";
        }
    }
}
