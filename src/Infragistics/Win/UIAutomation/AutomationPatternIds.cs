/*
 * Lists UI Automation control-pattern identifiers as a COM-visible enum, using the Windows UI
 * Automation pattern numbers from 10000 to 10021. Members are sorted by name, and 10018 is absent,
 * so code must not index or loop over the range expecting every number to exist.
 */
using System.Runtime.InteropServices;

namespace Infragistics.Win.UIAutomation
{
    /// <summary>
    /// Identifiers of the UI automation control patterns.
    /// </summary>
    [ComVisible(true)]
    public enum AutomationPatternIds
    {
        DockPatternId = 10011,
        ExpandCollapsePatternId = 10005,
        GridItemPatternId = 10007,
        GridPatternId = 10006,
        InvokePatternId = 10000,
        ItemContainerPatternId = 10019,
        MultipleViewPatternId = 10008,
        RangeValuePatternId = 10003,
        ScrollItemPatternId = 10017,
        ScrollPatternId = 10004,
        SelectionItemPatternId = 10010,
        SelectionPatternId = 10001,
        SynchronizedInputPatternId = 10021,
        TableItemPatternId = 10013,
        TablePatternId = 10012,
        TextPatternId = 10014,
        TogglePatternId = 10015,
        TransformPatternId = 10016,
        ValuePatternId = 10002,
        VirtualizedItemPatternId = 10020,
        WindowPatternId = 10009,
    }
}
