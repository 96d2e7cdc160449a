namespace Tordarix.SerialLibrary
{
    /// <summary>
    /// Results of the location-database jobs. A successful serial update returns its record count,
    /// so the failures are negative.
    /// </summary>
    public static class Constants
    {
        public enum UPDATE_CODES
        {
            UPDATE_SUCCESSFUL = 0,
            ERROR_UNKNOWN = -1,
            ERROR_DOWNLOADING_DATABASE = -2,
            ERROR_WRITING_PASSPORT = -3,
            ERROR_VERIFY_FAILED = -4,
            ERROR_DATABASE_INVALID = -5,
        }
    }
}
