using Infragistics.Win.UIActionNotification;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// The method that handles the <see cref="UltraNavigationBarEventIds.LocationExpanding"/> event notification.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraNavigationBar"/> control which 
	/// is about to expend a navigation location.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraNavigationBar"/> control.  Contains a reference to the 
	/// <see cref="NavigationLocation"/> which is about to be expanded.
	/// </param>
	/// <seealso cref="LocationExpandingEventArgs.Cancel"/>
    [ComVisible(true)]
    public delegate void LocationExpandingHandler(object sender, LocationExpandingEventArgs e);
}
