using System;

namespace PassportLibrary
{
    /// <summary>
    /// The program's HID unit (the form's Passport): its location and audio flash, its EEPROM,
    /// and the command/data reports through which the form loads its processors. The HID link
    /// itself is not in the sources; until it is written every call that needs the unit throws
    /// NotImplementedException. The flash geometry and report sizes are those of the unit once
    /// the link has read them, and empty until then.
    /// </summary>
    public class PassportDevice
    {
        public struct Flash_Information
        {
            public int PageSize;
            public int NumPages;
        }

        public Flash_Information FlashInfo;
        public Flash_Information AudioFlashInfo;

        /// <summary>Bytes of one input report (Read) and of one command report (WriteCommand).</summary>
        public int ReadDataSize;
        public int WriteCmdSize;

        public byte[] ReadFlashPage(int Page) { throw Link("read a location flash page"); }
        public bool WriteFlashPage(int Page, byte[] Data) { throw Link("write a location flash page"); }
        public bool EraseFlash() { throw Link("erase the location flash"); }
        public bool EraseFlash(int Page) { throw Link("erase a location flash page"); }
        public bool EraseFlash(int FirstPage, int NumPages) { throw Link("erase location flash pages"); }
        public bool EraseAudioFlash() { throw Link("erase the audio flash"); }
        public bool WriteAudioFlashPage(int Page, byte[] Data) { throw Link("write an audio flash page"); }
        public byte[] ReadEEPROM(int Device, int Address, int Length) { throw Link("read the EEPROM"); }
        public void WriteEEPROM(int Device, byte[] Data, int Address, int Length) { throw Link("write the EEPROM"); }
        public byte GetProcessorType(byte Register) { throw Link("read a processor's type"); }
        public void WriteCommand(byte[] Command) { throw Link("send a command report"); }
        public void WriteData(int Length, byte[] Data) { throw Link("send a data report"); }
        public void Read(ref byte[] Data) { throw Link("read an input report"); }

        private static NotImplementedException Link(string what)
        {
            return new NotImplementedException("The HID link to " + what + " is not written yet.");
        }
    }
}
