using System;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Printing
{
    /// <summary>
    /// Specifies where page numbers are displayed in the preview.
    /// </summary>
    [ComVisible(true)]
    public enum PageNumberDisplayStyle
    {
        /// <summary>
        /// Default is zero, the value of an unset field.
        /// </summary>
        Default,
        LeftOfRow,
        BelowEachPage,
        None,
    }

    /// <summary>
    /// Specifies the action performed by the mouse in the preview.
    /// </summary>
    [ComVisible(true)]
    public enum PreviewMouseAction
    {
        /// <summary>
        /// None is zero, so an unset mouse action performs nothing.
        /// </summary>
        None,
        Hand,
        Snapshot,
        DynamicZoom,
        ZoomOut,
        ZoomIn,
    }

    /// <summary>
    /// Identifiers for properties of the print document.
    /// </summary>
    [ComVisible(true)]
    public enum UltraPrintDocumentPropertyIds
    {
        /// <summary>
        /// Values follow declaration order, so new members belong at the end.
        /// </summary>
        Appearance,
        BorderStyle,
        BorderSides,
        Padding,
        Margins,
        TextLeft,
        TextRight,
        TextCenter,
        ReverseTextOnEvenPages,
        Page,
        PageBody,
        Footer,
        Header,
        PrintColorStyle,
    }

    /// <summary>
    /// Actions that can be performed by the print preview control.
    /// </summary>
    [ComVisible(true)]
    public enum UltraPrintPreviewControlAction
    {
        /// <summary>
        /// Starts at 1, leaving zero as no action; the numbering differs from the thumbnail action
        /// enum, so the two must not be cast into each other.
        /// </summary>
        ScrollPageDown = 1,
        ScrollPageUp = 2,
        ScrollToTop = 3,
        ScrollToBottom = 4,
        ScrollDown = 5,
        ScrollUp = 6,
        ScrollPageLeft = 7,
        ScrollPageRight = 8,
        ScrollToLeft = 9,
        ScrollToRight = 10,
        ScrollLeft = 11,
        ScrollRight = 12,
        /// <summary>
        /// ZoomOut is 13 here but 17 in UltraPrintPreviewThumbnailAction.
        /// </summary>
        ZoomOut = 13,
        ZoomIn = 14,
        PreviousView = 15,
        NextView = 16,
        ClearViewHistory = 17,
        /// <summary>
        /// The page navigation actions come after the view actions, at 18 to 21.
        /// </summary>
        ScrollToFirstPage = 18,
        ScrollToLastPage = 19,
        ScrollToPreviousPage = 20,
        ScrollToNextPage = 21,
    }

    /// <summary>
    /// Identifiers for properties of the print preview control.
    /// </summary>
    [ComVisible(true)]
    public enum UltraPrintPreviewControlPropertyIds
    {
        /// <summary>
        /// Values follow declaration order, so reordering changes the stored ids.
        /// </summary>
        Document,
        UseAntiAlias,
        PreviewControl,
        ZoomMode,
        Zoom,
        Columns,
        Rows,
        PageNumberDisplayStyle,
        BorderStyle,
        ShowHorizontalScrollBar,
        ShowVerticalScrollBar,
        Appearance,
        PageAppearance,
        ScrollBarLook,
        AcceptsFocus,
        ScrollMode,
        ScrollTipStyle,
        MouseAction,
        DisplayPreviewStatus,
        AutoGeneratePreview,
        MousePanning,
        MaximumPreviewPages,
        Settings,
        PageNumberAppearance,
        ViewBoxAppearance,
        CurrentPageNumberAppearance,
        CurrentPageAppearance,
        CurrentPreviewPageNumberAppearance,
        CurrentPreviewPageAppearance,
        ViewBoxDisplayStyle,
        ViewBoxDragMode,
    }

    /// <summary>
    /// States of the print preview control.
    /// </summary>
    [Flags]
    [ComVisible(true)]
    public enum UltraPrintPreviewControlStates
    {
        /// <summary>
        /// Each state has its own bit, so several states can be set together; for example
        /// HasPreviousPage and HasNextPage give 512 | 1024 = 1536.
        /// </summary>
        Pages = 1,
        MouseActionHand = 2,
        MouseActionNone = 4,
        MouseActionSnapshot = 8,
        MouseActionDynamicZoom = 16,
        MouseActionZoomIn = 32,
        MouseActionZoomOut = 64,
        HasPreviousView = 128,
        HasNextView = 256,
        HasPreviousPage = 512,
        HasNextPage = 1024,
        None = 0,
        BackHistoryAvailable = HasPreviousView,
        ForwardHistoryAvailable = HasNextView,
        PreviousPageAvailable = HasPreviousPage,
        NextPageAvailable = HasNextPage,
    }

    /// <summary>
    /// Actions that can be performed by the print preview thumbnail.
    /// </summary>
    [ComVisible(true)]
    public enum UltraPrintPreviewThumbnailAction
    {
        ScrollPageDown = 1,
        ScrollPageUp = 2,
        ScrollToTop = 3,
        ScrollToBottom = 4,
        ScrollDown = 5,
        ScrollUp = 6,
        ScrollPageLeft = 7,
        ScrollPageRight = 8,
        ScrollToLeft = 9,
        ScrollToRight = 10,
        ScrollLeft = 11,
        ScrollRight = 12,
        ScrollToFirstPage = 13,
        ScrollToLastPage = 14,
        ScrollToPreviousPage = 15,
        ScrollToNextPage = 16,
        ZoomOut = 17,
        ZoomIn = 18,
    }

    /// <summary>
    /// States of the print preview thumbnail.
    /// </summary>
    [Flags]
    [ComVisible(true)]
    public enum UltraPrintPreviewThumbnailStates
    {
        /// <summary>
        /// Bit flags; a thumbnail with pages on both sides reports 1 | 2 | 4 = 7.
        /// </summary>
        Pages = 1,
        HasPreviousPage = 2,
        HasNextPage = 4,
        None = 0,
        PreviousPageAvailable = HasPreviousPage,
        NextPageAvailable = HasNextPage,
    }

    /// <summary>
    /// Specifies which view box is displayed in the thumbnail.
    /// </summary>
    [ComVisible(true)]
    public enum ViewBoxDisplayStyle
    {
        /// <summary>
        /// The zero value shows the view box around every visible preview page.
        /// </summary>
        AllVisiblePreviewPages,
        CurrentPreviewPage,
        None,
    }

    /// <summary>
    /// Specifies how the view box may be dragged.
    /// </summary>
    [ComVisible(true)]
    public enum ViewBoxDragMode
    {
        /// <summary>
        /// Default is zero, the value used when no mode is set.
        /// </summary>
        Default,
        RestrictWithinPage,
        Free,
        None,
    }

    /// <summary>
    /// Specifies how the preview pages are zoomed.
    /// </summary>
    [ComVisible(true)]
    public enum ZoomMode
    {
        /// <summary>
        /// Standard is zero, the default zoom mode.
        /// </summary>
        Standard,
        AutoFlow,
        PageWidth,
        MarginsWidth,
        WholePage,
    }
}
