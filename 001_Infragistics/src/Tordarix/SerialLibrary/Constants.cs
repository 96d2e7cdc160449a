namespace Tordarix.SerialLibrary
{
    /// <summary>
    /// Results of the location-database jobs. A job that succeeds may report a record count
    /// instead of UPDATE_SUCCESSFUL, so every error is negative.
    /// </summary>
    public static class Constants
    {
        public enum UPDATE_CODES
        {
            UPDATE_SUCCESSFUL = 0,
            ERROR_UNKNOWN = -1,
            ERROR_DATABASE_INVALID = -2,
            ERROR_DOWNLOADING_DATABASE = -3,
            ERROR_WRITING_PASSPORT = -4,
            ERROR_VERIFY_FAILED = -5,
        }
    }
}
