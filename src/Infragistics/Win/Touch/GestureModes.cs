using System;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Flags identifying the gestures that are supported.
    /// </summary>
    [Flags]
    [ComVisible(true)]
    public enum GestureModes
    {
        /// <summary>
        /// Bit flags; combine with bitwise OR and test with AND.
        /// </summary>
        None = 0,
        Zoom = 1,
        Rotate = 2,
        /// <summary>
        /// Pan is 12, so it occupies two bits (4 and 8); a test must compare (mode &amp; Pan) ==
        /// Pan, since a nonzero result alone can mean only half is set.
        /// </summary>
        Pan = 12,
        PressAndTap = 16,
        TwoFingerTap = 32,
        PressAndHold = 256,
        /// <summary>
        /// All ORs every mode for a total of 319 (1+2+12+16+32+256).
        /// </summary>
        All = Zoom | Rotate | Pan | PressAndTap | TwoFingerTap | PressAndHold,
    }
}
