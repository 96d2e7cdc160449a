/*
 * Describes another device model on BaseBulkUSB. Its constructor registers the model's ramcode
 * modules and processors, each with a null entry, then sets the serial prefix and marks Bluetooth
 * as present.
 */
namespace Tordarix.BulkUSBLibrary.Devices
{
    internal class Max360BLE : BaseBulkUSB
    {
        public Max360BLE(PassportStream stream)
            : base(stream)
        {
            _dictRamcodeModules.Add(M5_RamcodeModule.FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.AUDIO_FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.BLUETOOTH_LE, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.PASSTHROUGH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.GPS_FLASH, null);

            _dictVersions.Add(BulkUSBProcessors.STM, null);
            _dictVersions.Add(BulkUSBProcessors.DSP, null);
            _dictVersions.Add(BulkUSBProcessors.PIC, null);
            // This processor list includes GPS and CELL_RADIO and leaves out MCU and GPS_MODULE,
            // which appear for other models.
            _dictVersions.Add(BulkUSBProcessors.GPS, null);
            _dictVersions.Add(BulkUSBProcessors.CELL_RADIO, null);
            _dictVersions.Add(BulkUSBProcessors.BT_LE, null);

            this.SERIAL_PREFIX = "85";
            blBTExists = true;
        }
    }
}
