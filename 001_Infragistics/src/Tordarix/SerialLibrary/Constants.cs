namespace Tordarix.SerialLibrary
{
    /// <summary>
    /// Results of the location-database jobs. The bulk USB job hands the ERROR_CODES of
    /// LoadDefender to the same result switch, so each code has the number of its ERROR_CODES
    /// counterpart (OK, UNKNOWN, FAIL_READ, FAIL_WRITE, FAIL_VERIFY, INVALID_DATA).
    /// </summary>
    public static class Constants
    {
        public enum UPDATE_CODES
        {
            UPDATE_SUCCESSFUL = 0,
            ERROR_UNKNOWN = 1,
            ERROR_DOWNLOADING_DATABASE = 6,
            ERROR_WRITING_PASSPORT = 7,
            ERROR_VERIFY_FAILED = 8,
            ERROR_DATABASE_INVALID = 11,
        }
    }
}
