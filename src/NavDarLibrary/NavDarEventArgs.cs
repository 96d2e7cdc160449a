using System;

namespace NavDarLibrary
{
    /// <summary>
    /// Carries a plain string naming the kind of device event.
    /// </summary>
    public class NavDarEventArgs : EventArgs
    {
        public string Type { get; private set; }

        public NavDarEventArgs(string type)
        {
            Type = type;
        }
    }
}
