using Infragistics.Win.UIActionNotification;
using System.Xml;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// The method that handles the <see cref="UltraNavigationBarEventIds.NavigationPathParseError"/> event notification.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraNavigationBar"/> control which 
	/// has has its <see cref="UltraNavigationBar.NavigationPath"/> set with an invalid navigation string or Xml.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraNavigationBar"/> control.  Contains the string or Xml set to the 
	/// <see cref="UltraNavigationBar.NavigationPath"/>.
	/// </param>
    [ComVisible(true)]
    public delegate void NavigationPathParseErrorHandler(object sender, NavigationPathParseErrorEventArgs e);
}
