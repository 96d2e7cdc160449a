/*
 * Sets up a BaseBulkUSB device on the given stream. It registers flash and Bluetooth ramcode slots
 * and MSP430, HCI and ARM version slots, all empty, sets serial prefix "71" and marks Bluetooth as
 * present.
 */
namespace Tordarix.BulkUSBLibrary.Devices
{
    internal class SmartCordDW2_CI : BaseBulkUSB
    {
        public SmartCordDW2_CI(PassportStream stream)
            : base(stream)
        {
            _dictRamcodeModules.Add(M5_RamcodeModule.FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.BLUETOOTH, null);
            _dictVersions.Add(BulkUSBProcessors.MSP430, null);
            _dictVersions.Add(BulkUSBProcessors.HCI, null);
            _dictVersions.Add(BulkUSBProcessors.ARM, null);

            SERIAL_PREFIX = "71";
			blBTExists = true;
        }
    }
}
