using Infragistics.Win.UIActionNotification;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    /// <summary>
	/// The method that handles the <see cref="UltraNavigationBarEventIds.ActionButtonClicked"/> event notification.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraNavigationBar"/> control whose 
	/// <see cref="ActionButton"/> generated the notification as a result of a click.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraNavigationBar"/> control.  Contains a reference to the 
	/// <see cref="ActionButtons">action button</see> which was clicked.
	/// </param>
    [ComVisible(true)]
    public delegate void ActionButtonClickedHandler(object sender, ActionButtonEventArgs e);
}
