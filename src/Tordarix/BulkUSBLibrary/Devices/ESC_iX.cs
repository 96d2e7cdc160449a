/*
 * Describes one device model on top of BaseBulkUSB. Its constructor registers the ramcode modules
 * and processors this model has, each with a null entry. It then sets the model's serial prefix
 * and marks Bluetooth as present.
 */
namespace Tordarix.BulkUSBLibrary.Devices
{
    internal class ESC_iX : BaseBulkUSB
    {
        public ESC_iX(PassportStream stream)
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
            _dictVersions.Add(BulkUSBProcessors.MCU, null);
            _dictVersions.Add(BulkUSBProcessors.GPS_MODULE, null);
            _dictVersions.Add(BulkUSBProcessors.BT_LE, null);

            // These assignments run after the base constructor has finished, so they replace any
            // values it left in SERIAL_PREFIX and blBTExists.
            this.SERIAL_PREFIX = "83";
            blBTExists = true;
        }
    }
}
