/*
 * Names the custom application-styling property of the navigation bar.
 */
using Infragistics.Win.UIElementDrawing;
using Infragistics.Shared;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    /// <summary>
    /// This top-level enum has no access modifier, so it is internal.
    /// </summary>
    enum UltraNavigationBarApplicationStylingCustomProperty
    {
        BaseColor,
    }
}
