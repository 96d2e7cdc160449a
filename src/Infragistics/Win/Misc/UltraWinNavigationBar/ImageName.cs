/*
 * Names the navigation bar's internal images. Undefined is set to -1 so that Folder takes 0 and
 * the names after it count up from there, for example ChevronLeft is 1.
 */
namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    #region Regions

    internal enum ImageName
    {
        Undefined = -1,
        Folder,
        ChevronLeft,
        DropDownButtonDown,
        DropDownButtonRight,
        PreviousLocationsDropDown,
        PreviousLocationsDropDownEditMode,
        VistaDownArrowNormal, VistaDownArrowLight, VistaDownArrowDark, PreviousLocationsDropDownArrow, PreviousLocationsDropDownArrowEditMode
    }
    #endregion
}
