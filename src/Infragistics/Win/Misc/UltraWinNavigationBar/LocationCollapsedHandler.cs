using Infragistics.Win.UIActionNotification;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// The method that handles the <see cref="UltraNavigationBarEventIds.LocationCollapsed"/>
	/// event notification.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraNavigationBar"/> control which 
	/// has collapsed a navigation location.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraNavigationBar"/> control.  Contains a reference to the 
	/// <see cref="NavigationLocation"/> that has been collapsed.
	/// </param>
    [ComVisible(true)]
    public delegate void LocationCollapsedHandler(object sender, LocationCollapsedEventArgs e);
}
