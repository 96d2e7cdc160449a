using Infragistics.Win.UIActionNotification;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// The method that handles the <see cref="UltraNavigationBarEventIds.SelectedLocationChanged"/> event notification.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraNavigationBar"/> control whose 
	/// <see cref="UltraNavigationBar.SelectedLocation"/> has changed.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraNavigationBar"/> control.  Contains a reference to the previously selected 
    /// <see cref="NavigationLocation"/> and the now selected <see cref="NavigationLocation"/>
	/// </param>
    [ComVisible(true)]
    public delegate void SelectedLocationChangedHandler(object sender, SelectedLocationChangedEventArgs e);
}
