namespace Tordarix.HID
{
    /// <summary>
    /// The modes a HID unit's M3 interface reports (the form's WhichM3Mode); in these modes it takes
    /// an update. The sources do not give their numbers; these are this build's own.
    /// </summary>
    public enum M3M_MODE : byte
    {
        M3M_HID_0WIRE = 1,
        M3M_HID_TORDARIX_2WIRE,
        M3M_HID_STD_3WIRE,
        M3M_HID_NON_STD_3WIRE
    }
}
