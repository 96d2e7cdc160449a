namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    /// <summary>
    /// The method that is invoked when a desktop alert window info has been disposed.
    /// </summary>
    internal delegate void DesktopAlertWindowInfoDisposedHandler(UltraDesktopAlertWindowInfo windowInfo);
}
