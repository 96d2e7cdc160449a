namespace ApplicationTools
{
    /// <summary>
    /// MainApplicationForm is the application's main window. It holds the data session that the
    /// filter views list, and the one running instance.
    /// </summary>
    public class MainApplicationForm : ApplicationForm
    {
        /// <summary>
        /// The session whose entities the filter views list.
        /// </summary>
        public static Data.ApplicationDataSession DataSession { get; set; }

        /// <summary>
        /// The main form last created.
        /// </summary>
        public static MainApplicationForm Instance { get; private set; }

        public MainApplicationForm()
        {
            Instance = this;
        }
    }
}
