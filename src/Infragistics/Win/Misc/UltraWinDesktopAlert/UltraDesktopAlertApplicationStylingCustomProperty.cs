/*
 * Names the custom application-styling properties of the desktop alert.
 */
namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    internal enum UltraDesktopAlertApplicationStylingCustomProperty
    {
        Style,
        MainImageAreaBorderColor,
    }
}
