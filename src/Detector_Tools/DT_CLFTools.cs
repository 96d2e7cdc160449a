using System;
using System.IO;

namespace Detector_Tools
{
    /// <summary>
    /// Shared values of the CLF (.ini) tools.
    /// </summary>
    public static class DT_CLFTools
    {
        /// <summary>
        /// The CLF tools' log, in the user's documents folder beside the program's other logs.
        /// </summary>
        public static readonly string strCLF_LOG_PATH = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Detector Tools_CLFLog.txt");
    }
}
