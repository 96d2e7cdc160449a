namespace Tordarix.BulkUSBLibrary.Devices
{
   /// <summary>
   /// Implements the Smart Cord DW2 device family.
   /// </summary>
   internal class SmartCordDW2 : BaseBulkUSB
   {
      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="stream">Our Passport stream object to use to connect with this bulk instance.</param>
      public SmartCordDW2(PassportStream stream)
         : base(stream)
      {
         //
         // Initialize the dictionaries where we store ramcode lists and version information.
         //
         _dictRamcodeModules.Add(M5_RamcodeModule.FLASH, null);
         // This family uses XFLASH rather than the audio and GPS modules of the Passport models.
         _dictRamcodeModules.Add(M5_RamcodeModule.XFLASH, null);
         _dictRamcodeModules.Add(M5_RamcodeModule.BLUETOOTH, null);
         _dictVersions.Add(BulkUSBProcessors.CSR, null);
         _dictVersions.Add(BulkUSBProcessors.XCS, null);
         _dictVersions.Add(BulkUSBProcessors.MAIN, null);
         _dictVersions.Add(BulkUSBProcessors.FPGA, null);

         // Serial number prefix for this family; it also has Bluetooth, so blBTExists is set.
         SERIAL_PREFIX = "70";
         blBTExists = true;
      }
   }
}
