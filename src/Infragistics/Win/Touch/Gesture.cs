/*
 * Identifies touch gestures. The values are sparse (0, 3 to 7, 256), so they must not be used as
 * indexes.
 */
using System.Runtime.InteropServices;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Identifies a touch gesture.
    /// </summary>
    [ComVisible(true)]
    public enum Gesture
    {
        None = 0,
        Zoom = 3,
        Pan = 4,
        Rotate = 5,
        TwoFingerTap = 6,
        PressAndTap = 7,
        PressAndHold = 256,
    }
}
