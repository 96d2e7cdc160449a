namespace Tordarix.ETP
{
    /// <summary>
    /// Device types by their device type byte. The form's forced update and its record jobs treat
    /// device type 6 as the Patriot (the PASSPORT iQ, whose jobs run over NavDar).
    /// </summary>
    public enum DEVICE_TYPES_SUPPORTED : byte
    {
        PATRIOT = 6
    }
}
