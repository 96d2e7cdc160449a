/*
 * Event data holding one string, Type, set by the constructor and read-only to everyone else.
 */
using System;

namespace Tordarix
{
    public class SerialEventArgs : EventArgs
    {
        public string Type { get; private set; }

        public SerialEventArgs(string type)
        {
            Type = type;
        }
    }

}
