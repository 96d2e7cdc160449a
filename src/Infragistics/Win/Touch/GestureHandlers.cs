/*
 * Declares the touch-gesture handler signatures: one public, COM-visible delegate for each nonzero
 * GestureEventIds entry, from GestureQueryStatus to GestureCompleted. Each delegate takes the
 * sender and a matching event-args type.
 */
using System.Runtime.InteropServices;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// This internal delegate does not follow the sender-and-args pattern. It receives only the
    /// parent UIElement and is not COM-visible.
    /// </summary>
    internal delegate void AfterPositionChildElementsHandler(UIElement parent);

    [ComVisible(true)]
    public delegate void GestureCompletedHandler(object sender, GestureCompletedEventArgs e);

    [ComVisible(true)]
    public delegate void GestureQueryStatusHandler(object sender, GestureQueryStatusEventArgs e);

    [ComVisible(true)]
    public delegate void GestureStartingHandler(object sender, GestureStartingEventArgs e);

    [ComVisible(true)]
    public delegate void PanGestureHandler(object sender, PanGestureEventArgs e);

    [ComVisible(true)]
    public delegate void PressAndHoldGestureHandler(object sender, PressAndHoldGestureEventArgs e);

    [ComVisible(true)]
    public delegate void PressAndTapGestureHandler(object sender, PressAndTapGestureEventArgs e);

    [ComVisible(true)]
    public delegate void RotateGestureHandler(object sender, RotateGestureEventArgs e);

    [ComVisible(true)]
    public delegate void TwoFingerTapGestureHandler(object sender, TwoFingerTapGestureEventArgs e);

    [ComVisible(true)]
    public delegate void ZoomGestureHandler(object sender, ZoomGestureEventArgs e);
}
