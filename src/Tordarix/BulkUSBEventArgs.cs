/*
 * Event data carrying one string Type, fixed when the arguments are constructed.
 */
using System;

namespace Tordarix
{
    public class BulkUSBEventArgs : EventArgs
    {
        public BulkUSBEventArgs(string type)
        {
            Type = type;
        }
        public string Type { get; private set; }
    }
}
