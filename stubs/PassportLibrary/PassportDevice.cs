// STAND-IN for the HID unit's access library (PassportLibrary), which is not in the sources: the
// form's Passport. It finds the stand-in unit that PASSPORT_HID_UNIT names (HidUnit.cs) and hands
// each call on to it; with the variable unset no unit is found.
using System;

namespace PassportLibrary
{
    /// <summary>
    /// The program's HID unit (the form's Passport): its USB identity, its location and audio
    /// flash, its EEPROM, and the command/data reports through which the form loads its
    /// processors. The flash geometry and report sizes are those of the unit once it is found,
    /// and empty while none is.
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

        /// <summary>The unit's USB product id (the form's device type) and serial number string.</summary>
        public byte ProductID;
        public string SerialNumber = string.Empty;

        private HidUnit m_unit;

        public PassportDevice()
        {
            Connect();
        }

        public bool Connected
        {
            get { return m_unit != null; }
        }

        /// <summary>Opens the unit again (or for the first time); false when none is there.</summary>
        public bool Connect()
        {
            m_unit = HidUnit.Plugged();
            FlashInfo = new Flash_Information();
            AudioFlashInfo = new Flash_Information();
            ReadDataSize = WriteCmdSize = 0;
            ProductID = 0;
            SerialNumber = string.Empty;
            if (m_unit == null)
                return false;
            FlashInfo.PageSize = AudioFlashInfo.PageSize = HidUnit.PAGE_SIZE;
            FlashInfo.NumPages = m_unit.Flash.Length / HidUnit.PAGE_SIZE;
            AudioFlashInfo.NumPages = m_unit.Audio.Length / HidUnit.PAGE_SIZE;
            ReadDataSize = WriteCmdSize = HidUnit.REPORT_SIZE;
            ProductID = m_unit.ProductID;
            SerialNumber = m_unit.SerialNumber;
            return true;
        }

        private HidUnit Unit
        {
            get
            {
                if (m_unit == null)
                    throw new InvalidOperationException("No HID unit is connected.");
                return m_unit;
            }
        }

        public byte[] ReadFlashPage(int Page) { return Unit.Flash.Read(Page * HidUnit.PAGE_SIZE, HidUnit.PAGE_SIZE); }
        public bool WriteFlashPage(int Page, byte[] Data) { return Unit.Flash.Write(Page * HidUnit.PAGE_SIZE, Data, HidUnit.PAGE_SIZE); }
        public bool EraseFlash() { return Unit.Flash.Erase(0, Unit.Flash.Length); }
        public bool EraseFlash(int Page) { return EraseFlash(Page, 1); }
        public bool EraseFlash(int FirstPage, int NumPages) { return Unit.Flash.Erase(FirstPage * HidUnit.PAGE_SIZE, NumPages * HidUnit.PAGE_SIZE); }
        public bool EraseAudioFlash() { return Unit.Audio.Erase(0, Unit.Audio.Length); }
        public bool WriteAudioFlashPage(int Page, byte[] Data) { return Unit.Audio.Write(Page * HidUnit.PAGE_SIZE, Data, HidUnit.PAGE_SIZE); }
        public byte[] ReadEEPROM(int Device, int Address, int Length) { return Unit.Eeprom.Read(Address, Length); }
        public void WriteEEPROM(int Device, byte[] Data, int Address, int Length) { Unit.Eeprom.Write(Address, Data, Length); }
        public byte GetProcessorType(byte Register) { return Unit.ProcessorType(Register); }
        public void WriteCommand(byte[] Command) { Unit.Command(Command); }
        public void WriteData(int Length, byte[] Data) { Unit.Data(Data, Length); }
        public void Read(ref byte[] Data) { Data = Unit.Reply(); }
    }
}
