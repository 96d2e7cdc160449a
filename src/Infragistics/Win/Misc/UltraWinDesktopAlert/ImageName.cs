/*
 * Names the images the desktop alert keeps internally, from default images to the pin, grip, close
 * and drop-down buttons.
 */
namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    internal enum ImageName
    {
        Default_Image_32,
        Default_Button_16,
        Default_Caption_16,
        PinButton,
        UnpinButton,
        GripIndicator,
        CloseButton_Office2007,
        CloseButton_WindowsLiveMessenger,
        DropDownButton,
    }
}
