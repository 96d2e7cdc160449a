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
            // CodeBase is where the runner found the tests, before any shadow copy.
            string dir = Path.GetDirectoryName(new Uri(typeof(Repo).Assembly.CodeBase).LocalPath);
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public static string Stubs(string name) => Path.Combine(Root, "stubs", name);
    }
}
