namespace NavDarLibrary
{
    public class UpdateManager
    {
        /// <summary>
        /// The device types of the units that must be in one of the HID update modes before the
        /// form updates them. The sources do not give their numbers; these are this build's own.
        /// </summary>
        public enum DYNAMIC_LINKS : byte
        {
            DLS_UNIT = 80,
            PD_UNIT,
            SL_UNIT,
            RM2RF_UNIT
        }
    }
}
