/*
 * Identifies gesture notifications: 1 and 2 for query and start, 3 to 8 for each gesture, and 9
 * for completion. These numbers differ from Gesture's, for example Pan is 4 there and PanGesture
 * is 3 here, so converting between the two needs an explicit mapping.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Identifies the events raised for touch gestures.
    /// </summary>
    [ComVisible(true)]
    public enum GestureEventIds
    {
        /// <summary>
        /// Hidden from the designer and IntelliSense, but still the enum's valid zero value.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        None = 0,
        GestureQueryStatus = 1,
        GestureStarting = 2,
        PanGesture = 3,
        ZoomGesture = 4,
        RotateGesture = 5,
        PressAndTapGesture = 6,
        TwoFingerTapGesture = 7,
        PressAndHoldGesture = 8,
        GestureCompleted = 9,
    }
}
