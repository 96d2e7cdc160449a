/*
 * Lists UI Automation property identifiers as a COM-visible enum. The values follow the Windows UI
 * Automation property numbering. General element properties occupy 30000 to 30026, and
 * pattern-availability flags and pattern-specific properties fill 30027 to 30089. The enum then
 * jumps to 30108 to 30110. Names that begin with a pattern name belong to the matching member of
 * AutomationPatternIds.
 */
using System.Runtime.InteropServices;

namespace Infragistics.Win.UIAutomation
{
    /// <summary>
    /// Identifiers of the UI automation properties.
    /// </summary>
    [ComVisible(true)]
    public enum AutomationPropertyIds
    {
        /// <summary>
        /// Members are ordered alphabetically, not numerically. For example, AcceleratorKey (30006)
        /// is listed long before RuntimeId (30000).
        /// </summary>
        AcceleratorKeyPropertyId = 30006,
        AccessKeyPropertyId = 30007,
        AutomationIdPropertyId = 30011,
        BoundingRectanglePropertyId = 30001,
        ClassNamePropertyId = 30012,
        ClickablePointPropertyId = 30014,
        ControlTypePropertyId = 30003,
        CulturePropertyId = 30015,
        DockPatternDockPositionPropertyId = 30069,
        ExpandCollapsePatternExpandCollapseStatePropertyId = 30070,
        FrameworkIdPropertyId = 30024,
        GridItemPatternColumnPropertyId = 30065,
        GridItemPatternColumnSpanPropertyId = 30067,
        GridItemPatternContainingGridPropertyId = 30068,
        GridItemPatternRowPropertyId = 30064,
        GridItemPatternRowSpanPropertyId = 30066,
        GridPatternColumnCountPropertyId = 30063,
        GridPatternRowCountPropertyId = 30062,
        HasKeyboardFocusPropertyId = 30008,
        HelpTextPropertyId = 30013,
        IsContentElementPropertyId = 30017,
        IsControlElementPropertyId = 30016,
        /// <summary>
        /// The Is...PatternAvailable flags for most patterns run one per pattern from 30027 (Dock)
        /// to 30044 (Window), in pattern-name order.
        /// </summary>
        IsDockPatternAvailablePropertyId = 30027,
        IsEnabledPropertyId = 30010,
        IsExpandCollapsePatternAvailablePropertyId = 30028,
        IsGridItemPatternAvailablePropertyId = 30029,
        IsGridPatternAvailablePropertyId = 30030,
        IsInvokePatternAvailablePropertyId = 30031,
        /// <summary>
        /// This value lies above the 30000 to 30089 block, together with the VirtualizedItem
        /// (30109) and SynchronizedInput (30110) availability flags. A range check that stops at
        /// 30089 would miss all three.
        /// </summary>
        IsItemContainerPatternAvailablePropertyId = 30108,
        IsKeyboardFocusablePropertyId = 30009,
        IsMultipleViewPatternAvailablePropertyId = 30032,
        IsOffscreenPropertyId = 30022,
        IsPasswordPropertyId = 30019,
        IsRangeValuePatternAvailablePropertyId = 30033,
        IsRequiredForFormPropertyId = 30025,
        IsScrollItemPatternAvailablePropertyId = 30035,
        IsScrollPatternAvailablePropertyId = 30034,
        IsSelectionItemPatternAvailablePropertyId = 30036,
        IsSelectionPatternAvailablePropertyId = 30037,
        IsSynchronizedInputPatternAvailablePropertyId = 30110,
        IsTableItemPatternAvailablePropertyId = 30039,
        IsTablePatternAvailablePropertyId = 30038,
        IsTextPatternAvailablePropertyId = 30040,
        IsTogglePatternAvailablePropertyId = 30041,
        IsTransformPatternAvailablePropertyId = 30042,
        IsValuePatternAvailablePropertyId = 30043,
        IsVirtualizedItemPatternAvailablePropertyId = 30109,
        IsWindowPatternAvailablePropertyId = 30044,
        ItemStatusPropertyId = 30026,
        ItemTypePropertyId = 30021,
        LabeledByPropertyId = 30018,
        LocalizedControlTypePropertyId = 30004,
        MultipleViewPatternCurrentViewPropertyId = 30071,
        MultipleViewPatternSupportedViewsPropertyId = 30072,
        NamePropertyId = 30005,
        NativeWindowHandlePropertyId = 30020,
        OrientationPropertyId = 30023,
        ProcessIdPropertyId = 30002,
        RangeValuePatternIsReadOnlyPropertyId = 30048,
        RangeValuePatternLargeChangePropertyId = 30051,
        RangeValuePatternMaximumPropertyId = 30050,
        RangeValuePatternMinimumPropertyId = 30049,
        RangeValuePatternSmallChangePropertyId = 30052,
        RangeValuePatternValuePropertyId = 30047,
        /// <summary>
        /// This is the lowest value in the enum, even though name order places it near the end.
        /// </summary>
        RuntimeIdPropertyId = 30000,
        ScrollPatternHorizontallyScrollablePropertyId = 30057,
        ScrollPatternHorizontalScrollPercentPropertyId = 30053,
        ScrollPatternHorizontalViewSizePropertyId = 30054,
        ScrollPatternVerticallyScrollablePropertyId = 30058,
        ScrollPatternVerticalScrollPercentPropertyId = 30055,
        ScrollPatternVerticalViewSizePropertyId = 30056,
        SelectionItemPatternIsSelectedPropertyId = 30079,
        SelectionItemPatternSelectionContainerPropertyId = 30080,
        SelectionPatternCanSelectMultiplePropertyId = 30060,
        SelectionPatternIsSelectionRequiredPropertyId = 30061,
        SelectionPatternSelectionPropertyId = 30059,
        /// <summary>
        /// The Table and TableItem properties use 30081 to 30085; the grid-related ones sit
        /// earlier, at 30062 to 30068.
        /// </summary>
        TableItemPatternColumnHeaderItemsPropertyId = 30085,
        TableItemPatternRowHeaderItemsPropertyId = 30084,
        TablePatternColumnHeadersPropertyId = 30082,
        TablePatternRowHeadersPropertyId = 30081,
        TablePatternRowOrColumnMajorPropertyId = 30083,
        TogglePatternToggleStatePropertyId = 30086,
        TransformPatternCanMovePropertyId = 30087,
        TransformPatternCanResizePropertyId = 30088,
        TransformPatternCanRotatePropertyId = 30089,
        ValuePatternIsReadOnlyPropertyId = 30046,
        ValuePatternValuePropertyId = 30045,
        WindowPatternCanMaximizePropertyId = 30073,
        WindowPatternCanMinimizePropertyId = 30074,
        WindowPatternIsModalPropertyId = 30077,
        WindowPatternIsTopmostPropertyId = 30078,
        WindowPatternWindowInteractionStatePropertyId = 30076,
        /// <summary>
        /// The Window pattern properties occupy 30073 to 30078. They come between MultipleView
        /// (30071 and 30072) and SelectionItem (30079 and 30080) numerically, although they are
        /// listed last.
        /// </summary>
        WindowPatternWindowVisualStatePropertyId = 30075,
    }
}
