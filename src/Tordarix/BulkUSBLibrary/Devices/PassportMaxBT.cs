namespace Tordarix.BulkUSBLibrary.Devices
{
   /// <summary>
   /// Implement the Passport Max BT device type.
   /// Introduced in S4.0.0.  Firmware differences from Passport Max.
   /// </summary>
   /// <created>S4.0.0, 11-Dec-2013</created>
   internal class PassportMaxBT : BaseBulkUSB
   {
      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="stream">Our Passport stream object to use to connect with this bulk instance.</param>
      public PassportMaxBT(PassportStream stream)
         : base(stream)
      {
         //
         // Initialize the dictionaries where we store ramcode lists and version information.
         //
         _dictRamcodeModules.Add(M5_RamcodeModule.FLASH, null);
         // The BT model lists the same modules as Passport Max plus BLUETOOTH; each entry starts
         // null and is filled later.
         _dictRamcodeModules.Add(M5_RamcodeModule.AUDIO_FLASH, null);
         _dictRamcodeModules.Add(M5_RamcodeModule.GPS, null);
         _dictRamcodeModules.Add(M5_RamcodeModule.GPS_FLASH, null);
         _dictRamcodeModules.Add(M5_RamcodeModule.PASSTHROUGH, null);
         _dictRamcodeModules.Add(M5_RamcodeModule.BLUETOOTH, null);
         _dictRamcodeModules.Add(M5_RamcodeModule.ENG_FLASH, null);
         // Adding a key twice would throw, so each processor appears once.
         _dictVersions.Add(BulkUSBProcessors.BLUETOOTH, null);
         _dictVersions.Add(BulkUSBProcessors.CSR, null);
         _dictVersions.Add(BulkUSBProcessors.XCS, null);
         _dictVersions.Add(BulkUSBProcessors.TEXAS, null);
         _dictVersions.Add(BulkUSBProcessors.DSP, null);
         _dictVersions.Add(BulkUSBProcessors.PB, null);
         _dictVersions.Add(BulkUSBProcessors.GPS, null);
         _dictVersions.Add(BulkUSBProcessors.FPGA, null);
         // NONE and FPGA are tracked here but not on Passport Max.
         _dictVersions.Add(BulkUSBProcessors.NONE, null);

         // Serial number prefix that identifies this model.
         SERIAL_PREFIX = "67";
         // Marks this model as having Bluetooth hardware.
         blBTExists = true;
      }
   }
}
