/*
 * Defines three device variants that differ only in setup done in their constructors. Each
 * constructor registers the ramcode modules and the processors whose versions the device has, as
 * dictionary keys with null values. It then sets the serial-number prefix string and whether a
 * Bluetooth part exists. All other behaviour comes from BaseBulkUSB.
 */
using System.Windows.Forms;
using Tordarix.BulkUSBLibrary;

namespace Tordarix.BulkUSBLibrary.Devices
{
    /// <summary>
    /// Registers GPS, GPS flash and engineering ramcode modules but no Bluetooth module, which
    /// matches blBTExists being false.
    /// </summary>
    class PassportMaxIntl : BaseBulkUSB
    {
        public PassportMaxIntl(PassportStream stream)
            : base(stream)
        {
            _dictRamcodeModules.Add(M5_RamcodeModule.FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.AUDIO_FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.GPS, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.GPS_FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.PASSTHROUGH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.ENG_FLASH, null);

            // Version slots start as null. The entry keys decide which processors this variant
            // lists.
            _dictVersions.Add(BulkUSBProcessors.M5_RAMCODE, null);
            _dictVersions.Add(BulkUSBProcessors.M5_MAIN, null);
            _dictVersions.Add(BulkUSBProcessors.M5_FLASH, null);
            _dictVersions.Add(BulkUSBProcessors.M5_AUDIO_FLASH, null);
            _dictVersions.Add(BulkUSBProcessors.M5_ENG, null);
            _dictVersions.Add(BulkUSBProcessors.M5_GPS, null);
            _dictVersions.Add(BulkUSBProcessors.M5_GPS_FLASH, null);
            _dictVersions.Add(BulkUSBProcessors.M5_ENG_FLASH, null);

            SERIAL_PREFIX = "69";
            blBTExists = false;
        }
    }

    /// <summary>
    /// Registers a Bluetooth ramcode module and jammer and live-flash-bank version entries, but no
    /// GPS modules.
    /// </summary>
    class Passport : BaseBulkUSB
    {
        public Passport(PassportStream stream)
            : base(stream)
        {
            _dictRamcodeModules.Add(M5_RamcodeModule.FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.AUDIO_FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.BLUETOOTH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.PASSTHROUGH, null);

            _dictVersions.Add(BulkUSBProcessors.M5_RAMCODE, null);
            _dictVersions.Add(BulkUSBProcessors.M5_MAIN, null);
            _dictVersions.Add(BulkUSBProcessors.M5_FLASH, null);
            _dictVersions.Add(BulkUSBProcessors.M5_AUDIO_FLASH, null);
            _dictVersions.Add(BulkUSBProcessors.M5_JAMMER, null);
            _dictVersions.Add(BulkUSBProcessors.M5_LIVE_FLASH_BANK, null);

            SERIAL_PREFIX = "68";
            blBTExists = true;
        }

    }
    /// <summary>
    /// Combines Bluetooth with GPS flash. Unlike the other two variants, it adds no M5_RAMCODE
    /// version entry.
    /// </summary>
    class Passport360 : BaseBulkUSB
    {
        public Passport360(PassportStream stream)
            : base(stream)
        {
            _dictRamcodeModules.Add(M5_RamcodeModule.FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.AUDIO_FLASH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.BLUETOOTH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.PASSTHROUGH, null);
            _dictRamcodeModules.Add(M5_RamcodeModule.GPS_FLASH, null);

            _dictVersions.Add(BulkUSBProcessors.M5_MAIN, null);
            _dictVersions.Add(BulkUSBProcessors.M5_FLASH, null);
            _dictVersions.Add(BulkUSBProcessors.M5_AUDIO_FLASH, null);
            _dictVersions.Add(BulkUSBProcessors.M5_GPS, null);
            _dictVersions.Add(BulkUSBProcessors.M5_GPS_FLASH, null);
            _dictVersions.Add(BulkUSBProcessors.M5_LIVE_FLASH_BANK, null);

            SERIAL_PREFIX = "78";
            blBTExists = true;
        }

    }
}
