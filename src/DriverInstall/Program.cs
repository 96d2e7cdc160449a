using System;

namespace Daldano.DriverInstall
{
    static class Program
    {
        /// <summary>
        /// DriverInstall.exe 0 installs the driver package, 1 uninstalls it; the package folder is removed afterwards.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            frmInstall install = new frmInstall();
            install.Run(int.Parse(args[0]));
            install.Clean();
        }
    }
}
