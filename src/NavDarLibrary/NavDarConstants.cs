namespace NavDarLibrary
{
    public static class NavDarConstants
    {
        // The parts of a Passport IQ whose versions are read and updated. The sources do not give
        // their numbers; these are this build's own, one for each part.
        public const int BACKSCREEN = 0;
        public const int NAVIGATION = 1;
        public const int VOICE = 2;
        public const int DEFENDER = 3;
        public const int RECEIVER = 4;
        public const int PROCESSOR1 = 5;
        public const int PROCESSOR2 = 6;

        // GetVersionProcessor is asked for PROCESSOR1 and PROCESSOR2: the first is the
        // application processor, the second the lockout processor.
        public const int APPLICATION_PROCESSOR = PROCESSOR1;
        public const int LOCKOUT_PROCESSOR = PROCESSOR2;

        /// <summary>
        /// The parts by the names the web service gives their versions.
        /// </summary>
        public enum NAVDAR_VERSION_TYPE
        {
            BACKSCREEN = NavDarConstants.BACKSCREEN,
            NAVIGATION = NavDarConstants.NAVIGATION,
            VOICE = NavDarConstants.VOICE,
            DEFENDER = NavDarConstants.DEFENDER,
            RECEIVER = NavDarConstants.RECEIVER,
            PROCESSOR1 = NavDarConstants.PROCESSOR1,
            PROCESSOR2 = NavDarConstants.PROCESSOR2
        }

        /// <summary>
        /// The version taken, by part, when the unit's cannot be read: the lowest version of that
        /// part's form (navigation has five parts, Defender is a MM-dd-yy date).
        /// </summary>
        public static readonly string[] IQ_DEFAULT_VERSIONS = { "0.0", "0.0.0.0.0", "0.0", "01-01-00", "0.0", "0.0", "0.0" };

        /// <summary>
        /// The files of the navigation folder that hold the user's settings; the settings backup
        /// saves and restores them together. The sources do not list them; these are this build's own.
        /// </summary>
        public static readonly string[] IQ_SAVE_SETTINGS_FILE_NAMES = { "Settings.ini", "Favorites.dat", "Recent.dat", "UserPOI.dat" };
    }
}
