/*
 * Lists the navigation bar parts that application styling can target, ending with None rather than
 * starting with it.
 */
using Infragistics.Win.UIElementDrawing;
using Infragistics.Shared;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    #region UltraNavigationBarApplicationStylingRole
    /// <summary>
    /// Names the navigation bar parts that application styling can target; values follow
    /// declaration order.
    /// </summary>
    internal enum UltraNavigationBarApplicationStylingRole
    {
        /// <summary>
        /// As the zero value, NavigationBarButton is what an unset field of this enum holds, not
        /// None.
        /// </summary>
        NavigationBarButton,
        NavigationBarLocationTextButton,
        NavigationBarLocationDropDownButton,
        NavigationBarLocationButton,
        NavigationBarLocationListItem,
        NavigationBarPreviousLocationsDropDownButton,
        NavigationBarPreviousLocationsDropDownList,
        NavigationBarLocationsDropDownList,
        NavigationBarEditModeClickArea,
        NavigationBarSelectedLocationImageArea,
        NavigationBarActionButton,
        NavigationBarControlArea,
        /// <summary>
        /// None is declared last, so it equals 13; inserting a part before it would change None's
        /// value.
        /// </summary>
        NavigationBarLocationListItemText, None,
    }
    #endregion
}
