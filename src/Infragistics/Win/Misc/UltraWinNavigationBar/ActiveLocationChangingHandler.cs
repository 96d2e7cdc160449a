using Infragistics.Win.UIActionNotification;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// The method that handles the <see cref="UltraNavigationBarEventIds.ActiveLocationChanging"/> event notification.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraNavigationBar"/> control whose 
	/// <see cref="UltraNavigationBar.ActiveLocation"/> is about to change.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraNavigationBar"/> control.  Contains a reference to the current 
    /// <see cref="NavigationLocation"/> which is about to become inactive and the <see cref="NavigationLocation"/> 
    /// instance which is active if the operation is not cancelled.
	/// </param>
    [ComVisible(true)]
    public delegate void ActiveLocationChangingHandler(object sender, ActiveLocationChangingEventArgs e);
}
