// Stand-in for AutoUpdateTool.exe, the maker's Windows program that Detector Tools starts after it
// has downloaded and extracted a program update (Program.cs: arguments "1 DetectorTools 0|1", the
// last one 1 when run as administrator). It installs nothing: it appends the arguments it was
// started with to the file $AUTOUPDATETOOL_STANDIN_LOG (default AutoUpdateTool.log beside it) and exits.
using System;
using System.IO;

namespace AutoUpdateTool
{
    static class Program
    {
        static void Main(string[] args)
        {
            string log = Environment.GetEnvironmentVariable("AUTOUPDATETOOL_STANDIN_LOG");
            if (string.IsNullOrEmpty(log))
                log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoUpdateTool.log");
            File.AppendAllText(log, string.Join(" ", args) + Environment.NewLine);
        }
    }
}
