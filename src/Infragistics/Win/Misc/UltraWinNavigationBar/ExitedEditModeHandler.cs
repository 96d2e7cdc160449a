using Infragistics.Win.UIActionNotification;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// The method that handles the <see cref="UltraNavigationBarEventIds.ExitedEditMode"/> event notification.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraNavigationBar"/> control which 
	/// has just exited edit mode.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraNavigationBar"/> control.  Contains a reference to the new 
	/// <see cref="UltraNavigationBar.EditMode"/> value.
	/// </param>
    [ComVisible(true)]
    public delegate void ExitedEditModeHandler(object sender, EditModeEventArgs e);
}
