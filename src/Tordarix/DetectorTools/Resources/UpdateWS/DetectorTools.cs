/*
 * Declares the shared value types for a USB-attached device: numeric settings enums whose values a
 * preference carries, processor and flash identifiers with matching layout structs, progress and
 * event delegates, an XTEA block cipher, unmanaged SSPI-style buffer structs, and USB/DFU
 * descriptor records. Of these, only XTEA and SecBuffer have behaviour. XTEA.Decrypt undoes
 * XTEA.Encrypt only when both get the same round count and key. A SecBuffer owns unmanaged memory
 * from its constructor until Dispose frees it.
 */
using System;
using System.Media;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.IO.Ports;
using System.Drawing.Imaging;


using WS = Detector_Tools.DT_WS;
using WS_Updates = Detector_Tools.UpdatesWS;
using Detector_Tools;
using Tordarix;
using Tordarix.BulkUSBLibrary;


using System.Windows;
using System.Diagnostics.Eventing.Reader;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Reflection.Emit;
using System.CodeDom.Compiler;
using System.Resources;
using Microsoft.VisualBasic.CompilerServices;
using System.Web;
using System.Diagnostics.SymbolStore;
using MySql.Data.MySqlClient;
using System.IO.Compression;
using System.Security.Cryptography;
using MySql.Data.MySqlClient.Authentication;
using System.Windows.Automation.Provider;



namespace Tordarix.BulkUSBLibrary
{
  /// <summary>
  /// Like the other on/off settings here, the uint value is what the preference carries, and
  /// Undefined at 255 lies outside every real choice.
  /// </summary>
  public enum ActualSpeedSetting : uint
  {
    Off = ((uint)0),
    On = ((uint)1),
    Undefined = ((uint)255)
  }
  public enum AlertLampSetting : uint
  {
    Off = ((uint)0),
    // 0x00000000
    On = ((uint)1),
    // 0x00000001
    Undefined = ((uint)255),
  }
  public enum AudioTonesSetting : uint
  {
    Standard = ((uint)0),
    // 0x00000000
    Loud = ((uint)1),
    // 0x00000001
    Mild = ((uint)2),
    // 0x00000002
    Undefined = ((uint)255),
  }
  public enum AutoLearnSetting : uint
  {
    Off = ((uint)0),
    // 0x00000000
    On = ((uint)1),
    // 0x00000001
    Undefined = ((uint)255),
  }
  public enum AutoMuteSetting : uint
  {
    Off = ((uint)0),
    // 0x00000000
    On = ((uint)1),
    // 0x00000001
    Undefined = ((uint)255),
  }
  /// <summary>
  /// Several names here share a number, so a value read back cannot tell them apart, and
  /// Enum.ToString may return either name.
  /// </summary>
  public enum AutoPowerSetting : uint
  {
    Off = ((uint)0),
    // 0x00000000
    On = ((uint)1),
    // 0x00000001
    OneHour = ((uint)2),
    // 0x00000002
    TwoHours = ((uint)3),
    // 0x00000003
    FourHours = ((uint)4),
    // 0x00000004
    EightHours = ((uint)5),
    // 0x00000005
    // The timed settings as the settings page writes them (PowerLevel).
    OnOneMinute = ((uint)2),
    /// <summary>
    /// OnThirtyMinutes, OnSixtyMinutes and OnNinetyMinutes reuse 3, 4 and 5, which are also
    /// TwoHours, FourHours and EightHours, just as OnOneMinute reuses OneHour's 2.
    /// </summary>
    OnThirtyMinutes = ((uint)3),
    OnSixtyMinutes = ((uint)4),
    OnNinetyMinutes = ((uint)5),
    Undefined = ((uint)255),
  }
  public enum AutoVolumeSetting : uint
  {
    Off = ((uint)0),
    // 0x00000000
    On = ((uint)1),
    // 0x00000001
    Undefined = ((uint)255),
  }
  /// <summary>
  /// Each member is one bit, and bands are combined with | and tested with &amp;. For example,
  /// X|K|Ka = 1+4+8 = 13, and (13 &amp; (uint)Ka) != 0 shows Ka is on. Bits 0x2000 to 0x8000 have
  /// no name. The enum has no [Flags] attribute, so ToString on a combined value prints the number.
  /// </summary>
  public enum BandEnableSetting : uint
  {
    X = ((uint)1),
    // 0x00000001
    Ku = ((uint)2),
    // 0x00000002
    K = ((uint)4),
    // 0x00000004
    Ka = ((uint)8),
    // 0x00000008
    Pop = ((uint)16),
    // 0x00000010
    SWS = ((uint)32),
    // 0x00000020
    Laser = ((uint)64),
    // 0x00000040
    Laser_MSB = ((uint)128),
    // 0x00000080
    RDR = ((uint)256),
    // 0x00000100
    TSR = ((uint)512),
    // 0x00000200
    K_Pulse = ((uint)1024),
    // 0x00000400
    K_Hyper = ((uint)2048),
    // 0x00000800
    Strelka = ((uint)4096),
    // 0x00001000
    KaNarrow1 = ((uint)65536),
    // 0x00010000
    KaNarrow2 = ((uint)131072),
    // 0x00020000
    KaNarrow3 = ((uint)262144),
    // 0x00040000
    KaNarrow4 = ((uint)524288),
    // 0x00080000
    KaNarrow5 = ((uint)1048576),
    // 0x00100000
    KaNarrow6 = ((uint)2097152),
    // 0x00200000
    KaNarrow7 = ((uint)4194304),
    // 0x00400000
    KaNarrow8 = ((uint)8388608),
    // 0x00800000
    KaNarrow9 = ((uint)16777216),
    // 0x01000000
    KaNarrow10 = ((uint)33554432),
    // 0x02000000
    K_Narrow_1 = ((uint)67108864),
    // 0x04000000
    K_Narrow_2 = ((uint)134217728),
    // 0x08000000
    K_Narrow_3 = ((uint)268435456),
  }
  public enum BrightnessSetting : uint
  {
    Dark = ((uint)0),
    // 0x00000000
    Minimum = ((uint)1),
    // 0x00000001
    Medium = ((uint)2),
    // 0x00000002
    Maximum = ((uint)3),
    // 0x00000003
    Auto = ((uint)4),
    // 0x00000004
    Last = ((uint)5),
    // 0x00000005
    Undefined = ((uint)255),
  }
  /// <summary>
  /// Members are numbered implicitly from BOOT = 0 to DEVICEVERSION = 46, so inserting a member
  /// shifts every later value. Names that differ only by case are distinct members: BOOT is 0 and
  /// Boot is 30.
  /// </summary>
  public enum BulkUSBProcessors
  {
    BOOT,
    MAIN,
    AUDIO_FLASH,
    ANTENNA,
    ANTENNA_BOOT,
    ANTENNA_EXTERNAL,
    MASTER_VERSION,
    BLUETOOTH,
    GPS,
    RECEIVER,
    RECEIVER_BOOT,
    XFLASH,
    BLUETOOTH_LE,
    STM,
    DSP,
    PIC,
    MCU,
    GPS_MODULE,
    BT_LE,
    M5_RAMCODE,
    M5_MAIN,
    M5_FLASH,
    M5_AUDIO_FLASH,
    M5_ENG,
    M5_GPS,
    M5_GPS_FLASH,
    M5_ENG_FLASH,
    M5_JAMMER,
    M5_LIVE_FLASH_BANK,
    CELL_RADIO,
    Boot,
    Audio,
    Platform,
    Radar,
    LCD,
    Bluetooth,
    Cord,
    CSR,
    XCS,
    TEXAS,
    PB,
    FPGA,
    NONE,
    MSP430,
    HCI,
    ARM,
    DEVICEVERSION
  }
  /// <summary>
  /// Reports progress as nProgress out of nMax, with step naming the current stage as text.
  /// </summary>
  public delegate void BulkUSBProgressDG(string step, int nProgress, int nMax);
  public enum DarkModeSetting : uint
  {
    Standard = ((uint)0),
    // 0x00000000
    Full = ((uint)1),
    // 0x00000001
    Undefined = ((uint)255),
  }
  /// <summary>
  /// Like BulkUSBProgressDG, but it names the stage with a ProcessMessages value instead of a
  /// string.
  /// </summary>
  public delegate void DataHandler(ProcessMessages message, int nProgress, int nMax);
  public enum DisplayColorSetting : uint
  {
    Amber = ((uint)0),
    // 0x00000000
    Red = ((uint)1),
    // 0x00000001
    Green = ((uint)2),
    // 0x00000002
    Blue = ((uint)3),
    // 0x00000003
    Undefined = ((uint)255),
  }
  public enum DisplayOrientationSetting : uint
  {
    Standard = ((uint)0),
    // 0x00000000
    Inverted = ((uint)1),
    // 0x00000001
    Undefined = ((uint)255),
  }
  /// <summary>
  /// OK is 0, so a default or unset ERROR_CODES reads as OK.
  /// </summary>
  public enum ERROR_CODES
  {
    OK,
    UNKNOWN,
    CANCELLED,
    FAILED,
    FAILED_TO_LOAD_RAM,
    FAIL_ERASE,
    FAIL_READ,
    FAIL_WRITE,
    FAIL_VERIFY,
    FAIL_VALIDATE,
    FAIL_ENABLE,
    INVALID_DATA,
    NOT_FOUND
  }
  /// <summary>
  /// A block of bytes placed at baseAddress. In a default instance, data is null.
  /// </summary>
  public struct FilteredDataSet
  {
    public uint baseAddress;
    public byte[] data;
  }
  public enum GpsFilterSetting : uint
  {
    Off = ((uint)0),
    // 0x00000000
    On = ((uint)1),
    // 0x00000001
    Undefined = ((uint)255),
  }
  public struct InternalFlashInfo
  {
    public int flash1_StartAddress;
    public int flash1_EndAddress;
    public int flash1_PageSize;
    public int flash2_StartAddress;
    public int flash2_EndAddress;
    public int flash2_PageSize;
  }
  public struct InternalFlashVersionInfo
  {
    public int major;
    public int minor;
  }
  public enum LanguageSetting : uint
  {
    English = ((uint)0),
    // 0x00000000
    Spanish = ((uint)1),
    // 0x00000001
    Russian = ((uint)2),
    // 0x00000002
    Chinese = ((uint)3),
    // 0x00000003
    Undefined = ((uint)255),
  }
  /// <summary>
  /// Numbered 0 to 8 on its own. These values do not match BulkUSBProcessors, where M5_FLASH is 21
  /// but FLASH here is 0.
  /// </summary>
  public enum M5_RamcodeModule
  {
    FLASH,
    ENG_FLASH,
    AUDIO_FLASH,
    GPS_FLASH,
    PASSTHROUGH,
    BLUETOOTH,
    GPS,
    XFLASH,
    BLUETOOTH_LE
  }
  /// <summary>
  /// Single-bit masks, as in BandEnableSetting. For example, Camera|SpeedCamera = 1+512 = 513.
  /// </summary>
  public enum MarkerEnableSetting : uint
  {
    Camera = ((uint)1),
    // 0x00000001
    Other = ((uint)2),
    // 0x00000002
    AccidentBlackspot = ((uint)4),
    // 0x00000004
    AverageSpeedCamera = ((uint)8),
    // 0x00000008
    HOV_LaneCamera = ((uint)16),
    // 0x00000010
    RailwayCamera = ((uint)32),
    // 0x00000020
    RedlightCamera = ((uint)64),
    // 0x00000040
    RedlightAndSpeedCamera = ((uint)128),
    // 0x00000080
    SchoolZone = ((uint)256),
    // 0x00000100
    SpeedCamera = ((uint)512),
    // 0x00000200
    SpeedTrap = ((uint)1024),
    // 0x00000400
    Strelka = ((uint)2048),
  }
  /// <summary>
  /// Full, Compact and FullMono reuse 1, 2 and 3, which are also ExpertThreat, SpecTech and Simple.
  /// A stored 2 therefore matches both SpecTech and Compact.
  /// </summary>
  public enum MeterModeSetting : uint
  {
    Standard = ((uint)0),
    // 0x00000000
    ExpertThreat = ((uint)1),
    // 0x00000001
    SpecTech = ((uint)2),
    // 0x00000002
    Simple = ((uint)3),
    // 0x00000003
    // The settings page's meter choices as it writes them.
    Full = ((uint)1),
    Compact = ((uint)2),
    FullMono = ((uint)3),
    Undefined = ((uint)255),
  }
  public struct PFlashInfo
  {
    public ushort user_start;
    public ushort user_count;
    public ushort user_backup_start;
    public ushort user_backup_count;
    public ushort database_start;
    public ushort database_count;
    public ushort log_start;
    public ushort log_count;
    public ushort num_sectors;
    public uint sector_size;
  }
  public enum PilotModeSetting : uint
  {
    FullWord = ((uint)0),
    // 0x00000000
    SingleLetter = ((uint)1),
    // 0x00000001
    LetterScanningDot = ((uint)2),
    // 0x00000002
    Symbol = ((uint)3),
    // 0x00000003
    SymbolScanningDot = ((uint)4),
    // 0x00000004
    ScanningSymbol = ((uint)5),
    // 0x00000005
    VehicleVoltage = ((uint)6),
    // 0x00000006
    VehicleSpeed = ((uint)7),
    // 0x00000007
    SpeedAndCompass = ((uint)8),
    // 0x00000008
    Undefined = ((uint)255),
  }
  /// <summary>
  /// Implicit numbering runs All = 0 through UserMode = 26, then Beeps = 27 through SpeedLimit =
  /// 40.
  /// </summary>
  public enum PreferenceType
  {
    All,
    Sensitivity,
    Brightness,
    DarkMode,
    Pilot,
    PowerOnSequence,
    MeterMode,
    AutoMute,
    AudioTones,
    ZrxMode,
    Voice,
    SpeedAlert,
    AutoVolume,
    AutoPower,
    Units,
    GpsFilter,
    AutoLearn,
    AlertLamp,
    DisplayOrientation,
    CruiseAlert,
    OverSpeedAlert,
    Language,
    DisplayColor,
    DisplayActualSpeed,
    SpeakerVolume,
    HeadsetVolume,
    UserMode,
    // The preferences of the other bulk models (the form's bulk settings); their numbers are this build's own.
    // A preference the settings page reads under one name and writes under another has one number.
    Beeps, BogeyLock, BulkTimeout, DefaultMode, Diagnostic, DistanceUnit, GPS, GpsMinSpeed, LaserPriority, Passport,
    /// <summary>
    /// In C#, a member after an explicit alias continues from the alias's value, so VctInterval is
    /// 41. A new member added without a value after SpeedAlertMode (= 11) would become 12 and clash
    /// with AutoVolume. Two aliases cannot both be case labels in one switch.
    /// </summary>
    Profile, Quiet, Safety, SpeedLimit, SpeedLimitSpeed = SpeedLimit, VctInterval, VoiceAlertMode = Pilot, SensAuto = MeterMode,
    Mute = AutoMute, AlertToneMode = AudioTones, Tones = AudioTones, Sound = Voice, AutoMuteSilentMode = AutoVolume,
    Volume = AutoVolume, Power = AutoPower, CruiseAlertSpeed = CruiseAlert, PriorityArrow = DisplayColor, SpeedAlertMode = SpeedAlert,
    /// <summary>
    /// BandEnables (128) and MarkerEnables (132) are placed apart from the rest, so 42 to 127 and
    /// 129 to 131 have no name.
    /// </summary>
    BandEnables = 128,
    MarkerEnables = 132
  }
  /// <summary>
  /// Tells whether a device supports a preference: 0 means unsupported and 1 means supported.
  /// </summary>
  public enum PreferenceTypeSupport : uint
  {
    Unsupported = ((uint)0),
    // 0x00000000
    Supported = ((uint)1),
  }
  public enum ProcessMessages
  {
    Connecting,
    Erasing,
    Erasing_Locations,
    Writing,
    Writing_Locations,
    Verifying,
    Verifying_Locations,
    Validating,
    Reading_Locations
  }
  public enum SensitivityModeSetting : uint
  {
    Auto = ((uint)0),
    // 0x00000000
    AutoNoX = ((uint)1),
    // 0x00000001
    City = ((uint)2),
    // 0x00000002
    CityLoX = ((uint)3),
    // 0x00000003
    CityNoX = ((uint)4),
    // 0x00000004
    Highway = ((uint)5),
    // 0x00000005
    Undefined = ((uint)255),
  }
  public enum SpeedAlertSetting : uint
  {
    Off = ((uint)0),
    // 0x00000000
    On = ((uint)1),
    // 0x00000001
    Undefined = ((uint)255),
  }
  /// <summary>
  /// Raised for the arrival or removal of a device, as named by USBEventType.
  /// </summary>
  public delegate void USBEventHandler(object sender, USBEvent e);
  public enum USBEventType
  {
    DeviceArrival,
    DeviceRemoval
  }
  public enum UnitsSetting : uint
  {
    English = ((uint)0),
    // 0x00000000
    Metric = ((uint)1),
    // 0x00000001
    Undefined = ((uint)255),
  }
  /// <summary>
  /// Backed by int, not uint, unlike the other settings: Novice = 0 and Advanced = 1.
  /// </summary>
  public enum UserModeSetting
  {
    Novice,
    Advanced,
    Undefined = 255
  }
  /// <summary>
  /// VersionInfo has the same four fields, but it is a separate type with no conversion between the
  /// two, so values must be copied field by field.
  /// </summary>
  public struct VERSION_INFO
  {
    public uint Major;
    public uint Minor;
    public uint Build;
    public uint Flags;
  }
  public struct VersionInfo
  {
    public uint Major;
    public uint Minor;
    public uint Build;
    public uint Flags;
  }
  public enum VoiceSetting : uint
  {
    Off = ((uint)0),
    // 0x00000000
    On = ((uint)1),
    // 0x00000001
    Undefined = ((uint)255),
  }
  /// <summary>
  /// reserved is null in a default instance.
  /// </summary>
  public struct XFlashInfo
  {
    public uint sectorSize;
    public uint blockSize;
    public uint pageSize;
    public uint numberOfPages;
    public byte manuID;
    public byte[] reserved;
  }
  public struct XFlashVersion
  {
    public ushort major;
    public ushort minor;
  }
  /// <summary>
  /// Standard XTEA block cipher (delta 0x9E3779B9) on one 64-bit block, v[0] and v[1], with a
  /// 128-bit key; further elements of v are left alone.
  /// </summary>
  public static class XTEA
  {
    /// <summary>
    /// Encrypt and Decrypt take the round count as an argument and do not read this constant.
    /// </summary>
    internal const int XTEA_ROUNDS = 35;
    private const uint DELTA = 0x9E3779B9;

    /// <summary>
    /// Reads v[0] and v[1], so v needs at least two elements. The key is indexed 0 to 3, so it
    /// needs at least four. Additions wrap modulo 2^32.
    /// </summary>
    public static void Encrypt(int rounds, ref uint[] v, uint[] key)
    {
      uint v0 = v[0], v1 = v[1], sum = 0;
      for (int i = 0; i < rounds; i++)
      {
        // This half-round picks its key word from the low two bits of sum before sum advances. The
        // v1 half-round picks from bits 11 and 12 after the advance. In round one, v0 uses key[0];
        // sum then becomes DELTA, whose bits 11 and 12 give 3, so v1 uses key[3].
        v0 += (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + key[sum & 3]);
        sum += DELTA;
        v1 += (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + key[(sum >> 11) & 3]);
      }
      // The results are stored only after the loop. If a key index throws partway through, v is
      // left unchanged.
      v[0] = v0;
      v[1] = v1;
    }

    public static void Decrypt(int rounds, ref uint[] v, uint[] key)
    {
      // sum starts at DELTA*rounds, wrapped, which is the value Encrypt's sum reaches after that
      // many rounds. Each round then undoes Encrypt's steps in reverse: v1 with the current sum,
      // then sum steps back, then v0. With rounds = 1: v1 is undone with key[3], sum drops to 0,
      // and v0 is undone with key[0].
      uint v0 = v[0], v1 = v[1], sum = unchecked(DELTA * (uint)rounds);
      for (int i = 0; i < rounds; i++)
      {
        v1 -= (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + key[(sum >> 11) & 3]);
        sum -= DELTA;
        v0 -= (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + key[sum & 3]);
      }
      v[0] = v0;
      v[1] = v1;
    }
  }
  public enum ZrxModeSetting : uint
  {
    Off = ((uint)0),
    // 0x00000000
    ReceiveOnly = ((uint)1),
    // 0x00000001
    Shifting = ((uint)2),
    // 0x00000002
    Undefined = ((uint)255),
  }
}
namespace MySql.Data.MySqlClient.Authentication
{
  /// <summary>
  /// Kind of a SecBuffer's contents (the SSPI buffer types); SecBuffer stores it as an int.
  /// </summary>
  public enum SecBufferType { }
  /// <summary>
  /// Holds a length, a type code and a pointer to unmanaged memory. Because the struct is copied by
  /// value, every copy holds the same pointer. Dispose zeroes only the copy it is called on, so the
  /// memory must be freed through exactly one copy.
  /// </summary>
  public struct SecBuffer : IDisposable
  {
    public int cbBuffer;
    public int BufferType;
    public IntPtr pvBuffer;
    /// <summary>
    /// AllocHGlobal does not clear memory, so the buffer starts with arbitrary contents.
    /// </summary>
    public SecBuffer(int bufferSize)
    {
      this.cbBuffer = bufferSize;
      // Both constructors without a type argument store 2 as the type code.
      this.BufferType = 2;
      this.pvBuffer = Marshal.AllocHGlobal(bufferSize);
    }
    public SecBuffer(byte[] secBufferBytes)
    {
      this.cbBuffer = secBufferBytes.Length;
      this.BufferType = 2;
      this.pvBuffer = Marshal.AllocHGlobal(this.cbBuffer);
      Marshal.Copy(secBufferBytes, 0, this.pvBuffer, this.cbBuffer);
    }
    /// <summary>
    /// SecBufferType has no members, so the caller casts the wanted int to it, and it is stored
    /// back as that int.
    /// </summary>
    public SecBuffer(byte[] secBufferBytes, SecBufferType bufferType)
    {
      this.cbBuffer = secBufferBytes.Length;
      this.BufferType = ((int)bufferType);
      this.pvBuffer = Marshal.AllocHGlobal(this.cbBuffer);
      Marshal.Copy(secBufferBytes, 0, this.pvBuffer, this.cbBuffer);
    }
    /// <summary>
    /// Calling Dispose again on the same copy does nothing, because the pointer is zeroed after
    /// freeing. A default(SecBuffer) has a zero pointer, so its Dispose also frees nothing.
    /// </summary>
    public void Dispose()
    {
      if (this.pvBuffer != IntPtr.Zero)
      {
        Marshal.FreeHGlobal(this.pvBuffer);
        this.pvBuffer = IntPtr.Zero;
      }
    }
  }
  /// <summary>
  /// The int argument is never read. The result equals default(SECURITY_INTEGER).
  /// </summary>
  public struct SECURITY_INTEGER
  {
    public uint LowPart;
    public int HighPart;
    public SECURITY_INTEGER(int dummy)
    {
      this.LowPart = 0;
      this.HighPart = 0;
    }
  }
  /// <summary>
  /// As with SECURITY_INTEGER, the argument is unused and both parts are set to zero.
  /// </summary>
  public struct SECURITY_HANDLE
  {
    public IntPtr LowPart;
    public IntPtr HighPart;
    public SECURITY_HANDLE(int dummy)
    {
      IntPtr zero = new IntPtr(0);
      this.HighPart = zero;
      this.LowPart = zero;
    }
  }
}
namespace Tordarix.SerialLibrary
{
  /// <summary>
  /// Fields follow the order of the USB standard device descriptor. Only the class, subclass,
  /// protocol, vendor and product IDs, and bcdDevice are public.
  /// </summary>
  internal struct DeviceDescriptor
  {
    private byte bLength;
    private byte bDescriptorType;
    private ushort bcdUSB;
    public byte bDeviceClass;
    public byte bDeviceSubClass;
    public byte bDeviceProtocol;
    private byte bMaxPacketSize0;
    public ushort idVendor;
    public ushort idProduct;
    public ushort bcdDevice;
    private byte iManufacturer;
    private byte iProduct;
    private byte iSerialNumber;
    private byte bNumConfigurations;
  }

  /// <summary>
  /// The fields of a DFU GETSTATUS reply: status, poll timeout, state and string index.
  /// </summary>
  public struct DfuStatus
  {
    public byte bStatus;
    public uint bwPollTimeout;
    public ushort bState;
    public ushort iString;
  }

  internal struct FunctionalDescriptor
  {
    public ushort bLength;
    public ushort bDescriptorType;
    public ushort bmAttributes;
    public ushort wDetachTimeout;
    public ushort wTransferSize;
  }

  /// <summary>
  /// The same six fields that DeviceDescriptor makes public, each widened to ushort.
  /// </summary>
  internal struct GetDeviceDescriptorReplay
  {
    public ushort bDeviceClass;
    public ushort bDeviceSubClass;
    public ushort bDeviceProtocol;
    public ushort idVendor;
    public ushort idProduct;
    public ushort bcdDevice;
  }

  /// <summary>
  /// The last three fields of FunctionalDescriptor, without the length and type.
  /// </summary>
  internal struct GetFunctionReplay
  {
    public ushort bmAttributes;
    public ushort wDetachTimeout;
    public ushort wTransferSize;
  }

  /// <summary>
  /// The same progress shape as BulkUSBProgressDG, without the step text.
  /// </summary>
  public delegate void ProgressDG(int nProgress, int nMax);
}
