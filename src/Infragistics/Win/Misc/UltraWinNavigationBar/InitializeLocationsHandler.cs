using Infragistics.Win.UIActionNotification;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	#region InitializeLocationsHandler	

	/// <summary>
	/// The method that handles the <see cref="UltraNavigationBarEventIds.InitializeLocations"/> event notification.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraNavigationBar"/> control whose 
	/// <see cref="UltraNavigationBar.Locations"/> collection is being initialized.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraNavigationBar"/> control.  Contains a reference to the 
	/// <see cref="UltraNavigationBarEventIds.InitializeLocations"/> collection that is being initialized.
	/// </param>

    [ComVisible(true)]
    public delegate void InitializeLocationsHandler(object sender, InitializeLocationsEventArgs e);
    #endregion InitializeLocationsHandler
}
