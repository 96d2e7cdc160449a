using System;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UIActionNotification
{
    /// <summary>
    /// Identifies the kind of user action that caused a notification.
    /// </summary>
    [ComVisible(true)]
    public enum UIAction
    {
        /// <summary>
        /// None is zero, the default for a notification not caused by a user action.
        /// </summary>
        None,
        MouseDown,
        MouseClick,
        MouseUp,
        MouseDoubleClick,
        MouseDrag,
        MouseWheel,
        MousePan,
        Keyboard,
        ScrollBar,
        /// <summary>
        /// The action came through an accessibility client rather than direct input.
        /// </summary>
        Accessibility,
    }

    /// <summary>
    /// Implemented by event args that carry the user action which caused them.
    /// </summary>
    [ComVisible(true)]
    public interface IUIActionEventArgs
    {
        /// <summary>
        /// Returns the user action which caused the notification.
        /// </summary>
        UIAction Action { get; }
    }
}
