using System;
using System.IO;

namespace DetectorTools.Tests
{
    /// <summary>Paths of the checkout the tests run from.</summary>
    static class Repo
    {
        public static readonly string Root = FindRoot();

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public static string Stubs(string name) => Path.Combine(Root, "stubs", name);
    }
}
