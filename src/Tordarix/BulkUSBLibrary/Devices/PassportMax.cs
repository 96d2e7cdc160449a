namespace Tordarix.BulkUSBLibrary.Devices
{
   /// <summary>
   /// Implement the Passport Max device type.
   /// </summary>
   /// <created>S4.0.0, 11-Dec-2013</created>
   internal class PassportMax : BaseBulkUSB
   {
      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="stream">Our Passport stream object to use to connect with this bulk instance.</param>
      public PassportMax(PassportStream stream)
         : base(stream)
      {
         //
         // Initialize the dictionaries where we store ramcode lists and version information.
         //
         _dictRamcodeModules.Add(M5_RamcodeModule.FLASH, null);
         // Values start null and are filled once module lists are read from the device.
         _dictRamcodeModules.Add(M5_RamcodeModule.AUDIO_FLASH, null);
         _dictRamcodeModules.Add(M5_RamcodeModule.GPS, null);
         _dictRamcodeModules.Add(M5_RamcodeModule.GPS_FLASH, null);
         _dictRamcodeModules.Add(M5_RamcodeModule.PASSTHROUGH, null);
         _dictRamcodeModules.Add(M5_RamcodeModule.ENG_FLASH, null);
         // BLUETOOTH is tracked as a processor even though this model adds no BLUETOOTH ramcode
         // module and does not set blBTExists.
         _dictVersions.Add(BulkUSBProcessors.BLUETOOTH, null);
         _dictVersions.Add(BulkUSBProcessors.CSR, null);
         _dictVersions.Add(BulkUSBProcessors.XCS, null);
         _dictVersions.Add(BulkUSBProcessors.TEXAS, null);
         _dictVersions.Add(BulkUSBProcessors.DSP, null);
         _dictVersions.Add(BulkUSBProcessors.PB, null);
         _dictVersions.Add(BulkUSBProcessors.GPS, null);

         // Serial number prefix that identifies this model.
         SERIAL_PREFIX = "58";
      }
   }
}
