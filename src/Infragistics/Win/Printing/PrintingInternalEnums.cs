/*
 * Internal enums for the print preview: cursor kinds, flags for metrics that need recalculating,
 * page areas, ruler display and ruler units.
 */
using System;

namespace Infragistics.Win.Printing
{
    internal enum CursorType
    {
        DynamicZoom,
        HandOpen,
        HandClosed,
        SnapShot,
        ZoomIn,
        ZoomOut,
        ZoomNotAllowed,
    }

    [Flags]
    internal enum MetricsDirtyStates
    {
        None = 0,
        PageNumberSizeInfo = 1,
        ClientAreaSizeInfo = 2,
        PreviewRows = 4,
        HorzScrollInfo = 16,
        VertScrollInfo = 32,
        ScrollInfo = HorzScrollInfo | VertScrollInfo,
        /// <summary>
        /// Layout is 4 | 16 | 32 = 52, so marking layout dirty flags the preview rows and both
        /// scroll infos but not page-number, client-area or ruler sizes.
        /// </summary>
        Layout = PreviewRows | ScrollInfo,
        RulerInfo = 64,
        /// <summary>
        /// -1 sets every bit, so a test such as (state &amp; RulerInfo) != 0 is true for All, and
        /// so is the test for any flag added later.
        /// </summary>
        All = -1,
    }

    internal enum PageSectionArea
    {
        Overall,
        WithinMargins,
        WithinBorders,
        WithinPadding,
    }

    internal enum RulerDisplayStyle
    {
        None,
        CurrentPage,
    }

    internal enum RulerUnit
    {
        Default,
        Inches,
        Centimeters,
        Millimeters,
        Points,
        Picas,
        Pixels,
    }
}
