using Infragistics.Win.UIActionNotification;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// The method that handles the <see cref="UltraNavigationBarEventIds.ExitingEditMode"/> event notification.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraNavigationBar"/> control which 
	/// is about to exit edit mode.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraNavigationBar"/> control.  Contains a reference to the new 
	/// <see cref="UltraNavigationBar.EditMode"/> value, and information about what triggered the <see cref="UltraNavigationBar"/>
	/// to exit edit mode.         
	/// </param>
	/// <seealso cref="ExitingEditModeEventArgs.IsDataValid"/>
	/// <seealso cref="ExitingEditModeEventArgs.Cancel"/>
    [ComVisible(true)]
    public delegate void ExitingEditModeHandler(object sender, ExitingEditModeEventArgs e);
}
