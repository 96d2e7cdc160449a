using Infragistics.Shared;
using Infragistics.Win.UIActionNotification;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    #region UltraDesktopAlertApplicationStylingRole
    /// <summary>
    /// Names the desktop alert parts that application styling can target; members carry implicit
    /// values from zero upward, so inserting one shifts every later value.
    /// </summary>
    internal enum UltraDesktopAlertApplicationStylingRole
    {
        /// <summary>
        /// The part of the UI that represents the link area of the desktop alert
        /// </summary>
        DesktopAlertLink,

        /// <summary>
        /// The part of the UI that represents the caption text of the desktop alert
        /// </summary>
        DesktopAlertCaptionLink,

        /// <summary>
        /// The part of the UI that represents the content text of the desktop alert
        /// </summary>
        DesktopAlertTextLink,

        /// <summary>
        /// The part of the UI that represents the footer text of the desktop alert
        /// </summary>
        DesktopAlertFooterTextLink,

        /// <summary>
        /// The part of the UI that represents the normal state of the options buttons of the desktop alert
        /// </summary>
        DesktopAlertButton,

        /// <summary>
        /// The part of the UI that represents the normal state of the close button of the desktop alert
        /// </summary>
        DesktopAlertCloseButton,

        /// <summary>
        /// The part of the UI that represents the normal state of the drop down button of the desktop alert
        /// </summary>
        DesktopAlertDropDownButton,

        /// <summary>
        /// The part of the UI that represents the normal state of the pin button of the desktop alert
        /// </summary>
        DesktopAlertPinButton,

        /// <summary>
        /// The part of the UI that represents the normal state of the grip area of the desktop alert
        /// </summary>
        DesktopAlertGripArea,

        /// <summary>
        /// The part of the UI that represents the normal state of the caption area of the desktop alert
        /// </summary>
        DesktopAlertCaptionArea,

        /// <summary>
        /// The part of the UI that represents the normal state of the main body area of the desktop 
        /// alert containing the image area, text area, footer area, and options buttons.
        /// </summary>
        DesktopAlertControlArea,
    }
    #endregion
}
