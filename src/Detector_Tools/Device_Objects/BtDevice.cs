namespace Detector_Tools.Device_Objects
{
    /// <summary>
    /// The unit family named in setup.dat by the installer; Program stores it as the last device
    /// type, which lays out the tabs while no unit is connected.
    /// </summary>
    public enum BtDevice : byte
    {
        Tordarix_Live,
        Tordarix_Passport
    }
}
