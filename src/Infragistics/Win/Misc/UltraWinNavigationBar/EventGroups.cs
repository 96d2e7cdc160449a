using System;
using Infragistics.Win.UIActionNotification;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// An enum which identifies the task that triggered an event notification raised by the <see cref="UltraNavigationBar"/>. 
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// <see cref="EventGroups"/> indicates how to interpret the notification.  The <see cref="EventGroups"/> enum 
	/// can be thought of as a further refinement of the generic <see cref="UIAction"/> enum.  The <see cref="UIActionEventArgs.Action"/>
	/// property indicates the kind of action (mouse, keyboard, etc) and the <see cref="UIActionEventArgs.EventGroup"/> 
	/// property indicates the group of events the notification belongs to.
	/// </para >
	/// </remarks>
	/// <seealso cref="UIAction"/>
	/// <seealso cref="UIActionEventArgs.Action"/>
	/// <seealso cref="UIActionEventArgs.EventGroup"/>
	/// <seealso cref="UltraNavigationBarEventIds"/>
	/// <seealso cref="UltraNavigationBarEventIds.MouseEnterElement"/>
	/// <seealso cref="UltraNavigationBarEventIds.MouseLeaveElement"/>
	/// <seealso cref="UltraNavigationBarEventIds.ActionButtonClicked"/>
	/// <seealso cref="UltraNavigationBarEventIds.EnteringEditMode"/>
	/// <seealso cref="UltraNavigationBarEventIds.EnteredEditMode"/>
	/// <seealso cref="UltraNavigationBarEventIds.ExitingEditMode"/>
	/// <seealso cref="UltraNavigationBarEventIds.ExitedEditMode"/>
	/// <seealso cref="UltraNavigationBarEventIds.InitializeLocations"/>
	/// <seealso cref="UltraNavigationBarEventIds.ActiveLocationChanging"/>
	/// <seealso cref="UltraNavigationBarEventIds.ActiveLocationChanged"/>
	/// <seealso cref="UltraNavigationBarEventIds.LocationExpanding"/>
	/// <seealso cref="UltraNavigationBarEventIds.LocationExpanded"/>
	/// <seealso cref="UltraNavigationBarEventIds.SelectedLocationChanging"/>
	/// <seealso cref="UltraNavigationBarEventIds.SelectedLocationChanged"/>
	/// <seealso cref="UltraNavigationBarEventIds.NavigationPathParseError"/>
	/// <seealso cref="UltraNavigationBarEventIds.LocationCollapsed"/>
	/// <seealso cref="UltraNavigationBarEventIds.LocationToolTipDisplaying"/>
	/// <seealso cref="UltraNavigationBarEventIds.ActionButtonToolTipDisplaying"/>
	/// <seealso cref="UltraNavigationBarEventIds.PreviousLocationsDropDownButtonToolTipDisplaying"/>
	[ComVisible(true)]
	public enum EventGroups
	{
		/// <summary>
		/// Indicates the notification was not part of a specific task which could be classified 
		/// as either a 'before' or an 'after'.
		/// </summary>
		AllEvents,

		/// <summary>
		/// Indicates the notification was part of a task that was about to happen.  Events in this 
		/// grouping can be cancelled, if they have a Cancel member on their event args.
		/// </summary>
		BeforeEvents,

		/// <summary>
		/// Indicates the notification was part of a task that has already occurred.
		/// </summary>
		AfterEvents,	
	}
}
