namespace Tordarix.DetectorTools.Commands
{
  /// <summary>
  /// The enumerations shared by the resources and the commands. Resources.CEnumerator derives from
  /// this class, so both names reach the same nested types.
  /// </summary>
  public class CEnumerator
  {
    /// <summary>
    /// Location database file formats.
    /// </summary>
    public enum DB_FILE_TYPE { lcb }

    /// <summary>
    /// Record kinds an erase can select; a _DB member selects the database copy of its kind.
    /// </summary>
    public enum ERASE_OPTIONS
    {
      ALL, OTHERS, RED_LIGHT, RED_LIGHT_DB, SPEED_CAMERA, SPEED_CAMERA_DB, SPEED_TRAP, SPEED_TRAP_DB,
      LOCK_LOCATIONS, RED_LIGHT_SPEED_CAMERAS_DB, AVG_SPEED_CAMERA, HOV_LANE_CAMERA_DB, AIR_PATROL_DB, STRELKA
    }

    /// <summary>
    /// Type ids stored in byte 6 of a decrypted location record; all lie below 50.
    /// </summary>
    public enum RECORD_TYPE : byte
    {
      SPEED_CAM_RED, SPEED_CAM_FIXED, SPEED_TRAP, SPEED_CAM_MOBILE, SPEED_CAM_MOBILE_STD, SPEED_CAM_MOBILE_RADAR,
      BAD_ROAD_SPEED_CAM_HOV, BAD_ROAD_SPEED_CAM_STRELKA, BAD_ROAD_SPEED_CAM_RED, BAD_ROAD,
      AIR_PATROL, AIR_PATROL_TOLL, AIR_PATROL_EXCLUDE_ZONE
    }

    /// <summary>
    /// Why a decrypted firmware file was refused; VALID when it was not.
    /// </summary>
    public enum INVALID_FILE { VALID, NO_DATA, DEVICE_TYPE, FILE_VERSION, CHECK_SUM }

    /// <summary>
    /// Processor families named by a firmware header's signature, in order of flash size (see
    /// Utilities.GetProcessorType).
    /// </summary>
    public enum PROCESSOR_TYPE : byte
    {
      XPRESR2, XPR44B, XPR56D, XPR56B, XPR56DG2, XPR112HT, XPR112HP, XPR112HD4, XPRESSMH
    }

    /// <summary>
    /// Unit types by their device type byte. The names of the types are not in the sources, so a
    /// value shows as its number.
    /// </summary>
    public enum DEVICE_TYPE : byte { }

    /// <summary>
    /// Processors of a unit, in the order of their type byte in a firmware header.
    /// </summary>
    public enum DeviceProcessor { Main, GPS, Display, Receiver, Antenna, USB, Audio, AudioFlash }

    /// <summary>
    /// Update state of a processor's version.
    /// </summary>
    public enum VERSION_UPDATE { }
  }
}

namespace Tordarix.DetectorTools.Resources
{
  public class CEnumerator : Commands.CEnumerator
  {
  }
}
