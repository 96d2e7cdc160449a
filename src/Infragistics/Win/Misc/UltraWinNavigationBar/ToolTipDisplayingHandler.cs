using Infragistics.Win.UIActionNotification;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// The method that handles a tooltip displaying event notification.
	/// </summary>
	/// <param name="sender">
	/// The object that raises the notification.  This will be the <see cref="UltraNavigationBar"/> control whose
	/// <see cref="NavigationLocation"/> or <see cref="SubItem">sub item</see> has prompted the notification.
	/// </param>
	/// <param name="e">
	/// Event data passed by the <see cref="UltraNavigationBar"/> control.  Contains information about the 
	/// <see cref="System.Windows.Forms.ToolTip"/> which is about to be displayed.
	/// </param>
	/// <seealso cref="NavigationLocation.ToolTipInfo"/>
	/// <seealso cref="NavigationLocation.ToolTipText"/>
	/// <seealso cref="SubItem.ToolTipInfo"/>
	/// <seealso cref="SubItem.ToolTipText"/>
	[ComVisible(true)]
	public delegate void ToolTipDisplayingHandler(object sender, ToolTipDisplayingEventArgs e);	
}
