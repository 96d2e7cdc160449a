using Tordarix.BulkUSBLibrary;
using Tordarix.DetectorTools.Resources;

namespace Detector_Tools
{
    // The main form's own types. The sources name the device types but not their numbers; the
    // numbers here are this build's own. Where the form's numbered cases group a model with
    // others (InitializeSettings, CheckEEPromSN, ProgramInterfaceProcessors), its number comes
    // from that group; the others take numbers no case uses. No type number is 0, the
    // device type of "no unit".

    /// <summary>How a unit's processor version compares with the newest file (IsProcessorUpToDate).</summary>
    public enum UPDATE_OPTIONS { Current, DeviceMinorOlder, DeviceMinorNewer, DeviceMajorOlder }

    /// <summary>A HID unit's processor types, the index of CurrentVersion (Passport processor types).</summary>
    public enum ProcessorTypes : byte { RECEIVER = 3, ANTENNA = 4, INVALID = 0xFF }

    public enum PROCESSOR_REGISTER : byte { REGISTER_ANTENNA_TYPE = ProcessorTypes.ANTENNA }

    /// <summary>Flash layouts of an interface processor, as the unit's GetProcessorType names them.</summary>
    public enum PROCESSOR_TYPE : byte { K1014_128 = 1, K1104_128, K1016_256, K1106_256, K8_256, K5_512 }

    /// <summary>
    /// Kind of a location record as DecryptRecord returns it (ToolsMainForm.SerialLink.cs: 0 a
    /// TrueLock location, 1 a marked location, 2 a database location, 3 invalid, 4 a GPS zone, 5
    /// erased), and the raw marker bytes GetMarkerType gives.
    /// </summary>
    public enum MarkerType : byte
    {
        Blank, Null, RadarCode, LaserCode, GPS_Lock, FlashEnd, CameraDate, Config, GPS_Point, GPS_Waypoint,
        GPS_Location, GPS_VALIDATION, GPS_VALIDATION_OLD, CAMERAMODE, CAMERAMODEB
    }

    /// <summary>Failure results of the location database update (UpdateDatabase).</summary>
    public enum PassportResult { ERROR_DATA = -1, ERROR_ERASE = -2, ERROR_DOWNLOAD_WRITE = -3, ERROR_WRITE_VERIFY = -4, ERROR_DOWNLOAD_READ = -5 }

    /// <summary>Failure results of a bulk unit's firmware update: the library's error codes.</summary>
    public enum UpdateResult
    {
        ERASE_FAILED = ERROR_CODES.FAIL_ERASE, WRITE_FAILED = ERROR_CODES.FAIL_WRITE, VERIFY_FAILED = ERROR_CODES.FAIL_VERIFY,
        INVALID_IMAGE = ERROR_CODES.FAIL_VALIDATE, INVALID_FILE = ERROR_CODES.INVALID_DATA
    }

    /// <summary>Index of a narrow band in BandEnables.K_Band_Narrows / Ka_Band_Narrows.</summary>
    public enum BandNarrows
    {
        BandNarrow1, BandNarrow2, BandNarrow3, BandNarrow4, BandNarrow5, BandNarrow6, BandNarrow7, BandNarrow8, BandNarrow9, BandNarrow10
    }

    public enum DisplayBrightness : byte { Brightness0, Brightness1, Brightness2, Brightness3, Brightness4 }

    public enum PowerLevel : byte { Power0 = 0, Power2 = 2, Power3, Power4, Power5 }

    public enum GPSMinSpeed : byte { Off, On }

    public enum AutoLearn : byte { Off, On }

    /// <summary>States of the three-state laser setting (the settings file writes them the same).</summary>
    public enum LaserOptions { Off, On, Indeterminate }

    /// <summary>
    /// Models by the number the settings decoder (GetUnitSettings) compares DeviceType with. The
    /// band control's model (32, InitializeSettings) has 16 settings bytes, as BLITZ, and fills
    /// the band control, as BLITZ; RedLion's layout is the one that holds its K POP, so RedLion is
    /// that model.
    /// </summary>
    public enum ProductCode
    {
        PASSPORT = 2, Gemini = 5, V1 = 11, TORDARIX = 60, TordarixRedLionXV, TordarixRedLionX50, BLITZ = 32, AMPLIFIER = 64, CYCLONE,
        CONNEXION, ELITE, ELITEONE, ELITEONEE, TordarixLive, TordarixLiveWFWBand, ESCORTLIVE, ESCORTLIVEGoLive,
        ESCORTLIVEMini, TordarixInterceptorCord, RedLion = BLITZ, Shivers = 77, Speedbands
    }

    /// <summary>Models by the number the preferences layout (InitPreferences) switches on.</summary>
    public static class eRDDeviceTypes
    {
        public const byte R7 = 1;
        public const byte Passport_Max = 2;
        public const byte STiR_Plus_Int = 5;
        public const byte Passport_Max2 = 7;
        public const byte STiR_Plus_Na = 8;
        public const byte Sabre_Extreme = 32;
        public const byte Bogart = 33;
        public const byte Bogart_Extreme = 34;
        public const byte R7_Extreme = 35;
        public const byte STiR_Plus_Mtr = 37;
        public const byte M_Series = 38;
        public const byte V7_Extreme = 39;
        public const byte STiR_Plus_Mtr_Ctk = 40;
        public const byte STiR_Plus_Mtr_Ctk_2 = 41;
        public const byte STiR_Plus_Mtr_Ctk_3 = 42;
        public const byte V7 = 43;
        public const byte OBD = 52;
        public const byte Diablo = 53;
        public const byte STiR_Plus_Mtr_CtkAsc_3 = 55;
    }

    /// <summary>Models of the settings file (exportSettingsButton_Click), and the byte that marks its settings.</summary>
    public static class XenonParser
    {
        public const byte TORDARIX_3000_MD = 0x80;
        public const byte TORDARIX_3000_MD_DEMO = 0x81;
        public const byte RADAR_360R = 0x82;
        public const byte PASSPORT_PLUS = 0x83;
        public const byte JAVELIN = 0x84;
        public const byte COBRA_XRS_9470_US = 0x85;
        public const byte COBRA_XRS_9470_USM = 32;   // its settings are the band control's of model 32
        public const byte COBRA_XRS_9470_C = 0x87;
        public const byte COBRA_XRS_9470_D = 0x88;
        public const byte COBRA_XRS_9570_US = 0x89;
        public const byte SETTINGS = 0xA5;
    }

    /// <summary>Models whose location flash the database update handles specially (UpdateDatabase).</summary>
    public enum DetectorType : byte
    {
        Passport_Max = eRDDeviceTypes.Passport_Max, Passport_Max2 = eRDDeviceTypes.Passport_Max2, Passport_Max360 = 70,
        Redflex_Gatso, Redflex_Gatso_with_Mini_Display, TaserCam_HD
    }

    /// <summary>USB models and the on/off values of bulk preferences (CreateMarkerOptions, SetBulkUSBSettings).</summary>
    public static class Connection
    {
        public enum GXUSBProductID : byte
        {
            AstroGPS = 1, Passport = 2, GX65 = 3, stirPlus = 5, Passport_Plus = 7, stirPlusLV = 8, GT7Air = 10,
            stirPlusOpticom = 11, GT7 = 16, GX95 = 22, ES_PlusAir = 31, GX65_NoKU = 36, stirPlusMTR = 37,
            ES_PlusMTR = 38, ES_PlusOpticom = 41, AIRPlus = 42, ES_Plus = 51, RedLanternGT6 = 53, GXSC = 55
        }

        public static class BinaryValues
        {
            public enum PriorityMute : uint { Off, On }
            public enum AutoVolume : uint { Off, On }
            public enum SpeedAlert : uint { Off, On }
        }
    }

    /// <summary>One processor of a HID unit: its type, version, image and whether this update sends it.</summary>
    public class ProcessorInfo
    {
        public byte Type;
        public CStructs.VersionInfo Version;
        public bool Updateable;
        public byte[] Signature;
        public byte[] Firmware;
        public int FirmwareLength;
    }

    /// <summary>The step a bulk worker reports with its progress.</summary>
    public class Progress
    {
        public string Status;
    }

    /// <summary>A unit's settings as its settings bytes hold them (GetUnitSettings, SetUnitSettings).</summary>
    public struct DeviceSettings
    {
        public byte Sensitivity, Pilot, Brightness, Meter, GPS, Voice, Units, SpeedAlert, AutoMute, AutoLearn, AutoPower,
            AutoVolume, CruiseAlert, SpeedLimit, UserAlerts, LanguageOptions, ZR3, Volume, BarGraphEnable, DetectorBrand;
        public Bands BandEnables;
        public Markers MarkerEnables;

        public struct Bands
        {
            public int X_Band, K_Band, Ka_Band, Ku_Band, POP, KPOP, KaPOP, Laser, SWS, RDR, TSR, Strelka, Gatso, Mtr_Ct, K_Band_Mtr;
            public int[] K_Band_Narrows, Ka_Band_Narrows;
        }

        public struct Markers
        {
            public bool RedLightCamera, SpeedCamera, SpeedTrap, Other, AvgSpeedCamera, Camera, Hov;
        }
    }

    /// <summary>
    /// The window's progress bar. The workers set it from their own thread, as the Windows control
    /// allows (its messages reach the window's thread); Mono's control repaints at once on the
    /// calling thread, beside the window's own painting, so a refresh from another thread is handed
    /// to the window's thread.
    /// </summary>
    internal class WorkerProgressBar : System.Windows.Forms.ProgressBar
    {
        public override void Refresh()
        {
            if (!InvokeRequired)
                base.Refresh();
            else if (IsHandleCreated)
                BeginInvoke(new System.Windows.Forms.MethodInvoker(base.Refresh));
        }
    }
}
