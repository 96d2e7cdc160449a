using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Flags identifying the panning actions supported by an element.
    /// </summary>
    [Flags]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [Browsable(false)]
    [ComVisible(true)]
    public enum SupportedPanningActions
    {
        /// <summary>
        /// Bit flags, so one element may report both scrolling directions and drag selection, for
        /// example 1 | 2 | 4 = 7.
        /// </summary>
        None = 0,
        HorizontalScrolling = 1,
        VerticalScrolling = 2,
        DragSelection = 4,
    }
}
