/*
 * Lists UI Automation event identifiers as a COM-visible enum. The values follow the Windows UI
 * Automation event numbering in the 20000 range. Members are listed by name rather than by value,
 * and the numbers skip 20018 and 20019. Code must therefore map by name or value, never by
 * position or by assuming a contiguous range.
 */
using System.Runtime.InteropServices;

namespace Infragistics.Win.UIAutomation
{
    /// <summary>
    /// Identifiers of the UI automation events.
    /// </summary>
    [ComVisible(true)]
    public enum AutomationEventIds
    {
        AsyncContentLoadedEventId = 20006,
        AutomationFocusChangedEventId = 20005,
        AutomationPropertyChangedEventId = 20004,
        InvokePatternInvokedEventId = 20009,
        LayoutInvalidatedEventId = 20008,
        MenuClosedEventId = 20007,
        MenuOpenedEventId = 20003,
        SelectionItemPatternElementAddedToSelectionEventId = 20010,
        SelectionItemPatternElementRemovedFromSelectionEventId = 20011,
        SelectionItemPatternElementSelectedEventId = 20012,
        SelectionPatternInvalidatedEventId = 20013,
        StructureChangedEventId = 20002,
        SynchronizedInputPatternInputDiscardedEventId = 20022,
        SynchronizedInputPatternInputReachedOtherElementEventId = 20021,
        SynchronizedInputPatternInputReachedTargetEventId = 20020,
        TextPatternTextChangedEventId = 20015,
        TextPatternTextSelectionChangedEventId = 20014,
        ToolTipClosedEventId = 20001,
        ToolTipOpenedEventId = 20000,
        WindowPatternWindowClosedEventId = 20017,
        WindowPatternWindowOpenedEventId = 20016,
    }
}
