using Infragistics.Win.UIActionNotification;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    /// <summary>
	/// The method that handles the <see cref="UltraNavigationBarEventIds.ActiveLocationChanged"/> event notification.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraNavigationBar"/> control whose 
	/// <see cref="UltraNavigationBar.ActiveLocation"/> has changed.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraNavigationBar"/> control.  Contains a reference to the previously active 
    /// <see cref="NavigationLocation"/> and the now active <see cref="NavigationLocation"/>
	/// </param>

    [ComVisible(true)]
    public delegate void ActiveLocationChangedHandler(object sender, ActiveLocationChangedEventArgs e);
}
