using System;
using System.Reflection;
using Microsoft.Win32;

namespace Tordarix.DetectorTools.Resources
{
    public static class CUtilities
    {
        /// <summary>
        /// The program's version, the version of the assembly these classes are built into.
        /// </summary>
        public static string AppVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// After an update, records the running version as the DisplayVersion of the installed
        /// product whose product code is given, so the system's list of programs shows it. A
        /// product that is not registered is left alone.
        /// </summary>
        public static void UpdateAppVersion(string Code)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + Code, true))
            {
                if (key != null)
                    key.SetValue("DisplayVersion", AppVersion());
            }
        }
    }
}
