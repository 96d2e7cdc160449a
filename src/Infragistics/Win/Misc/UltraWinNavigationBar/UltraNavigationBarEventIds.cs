using System.ComponentModel;
using Infragistics.Win.UIActionNotification;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// An enum which identifies the various UltraNavigationBar events which can generate notifications.
	/// </summary>
	/// <remarks>
	/// The <see cref="EventId"/> property of an instance of a <see cref="UIActionEventArgs"/>-derived object 
	/// will return a value from this enum which indicates which UltraNavigationBar control event generated 
	/// a notification.
	/// </remarks>
	/// <seealso cref="UIActionEventArgs.EventId"/>
	/// <seealso cref="UIActionEventArgs"/>
	/// <seealso cref="EventGroups"/>
	[ComVisible(true)]
	public enum UltraNavigationBarEventIds
	{
        /// <summary>
        /// Raised when the mouse enters a UI element of the navigation bar; the value is zero as
        /// the first member.
        /// </summary>
        MouseEnterElement,

        /// <summary>
        /// Raised when the mouse leaves a UI element of the navigation bar. New ids belong before
        /// LastEventId, which must then be moved to alias the new final member so range checks
        /// against it still cover every event.
        /// </summary>
        MouseLeaveElement,

		/// <summary>
		/// Raised when an action button is clicked. 
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = AfterAction</para>
		/// </remarks>
        ActionButtonClicked,

		/// <summary>
		/// Raised before the navigation bar is about to enter edit mode, either programmaticaally, or when a 
		/// user clicks on the 'chevron' (as a result of setting the <see cref="EditMode"/> property to 
		/// 'LocationSelect')
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = BeforeAction</para>
		/// </remarks>
        EnteringEditMode,

		/// <summary>
		/// Raised after the navigation bar enters edit mode, either programmaticaally, or when a user  
		/// clicks on the 'chevron' (as a result of setting the <see cref="EditMode"/> property to 
		/// 'LocationSelect')
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = AfterAction</para>
		/// </remarks>
        EnteredEditMode,

		/// <summary>
		/// Raised when the navigation bar is about to exit edit mode, either programmaticaally, or when a user  
		/// clicks on the 'chevron' (as a result of setting the <see cref="EditMode"/> property to 
		/// 'LocationSelect') or clicks elsewhere on the form and the <see cref="AutoExitEditMode"/> is set to True
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = BeforeAction</para>
		/// </remarks>
        ExitingEditMode,

		/// <summary>
		/// Raised after the navigation bar has exited edit mode, either programmaticaally, or when a user  
		/// clicks on the 'chevron' (as a result of setting the <see cref="EditMode"/> property to 
		/// 'LocationSelect') or clicks elsewhere on the form and the <see cref="AutoExitEditMode"/> is set to True
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = AfterAction</para>
		/// </remarks>
        ExitedEditMode,

		/// <summary>
		/// Raised when the navigation bar needs to initialize the set of <see cref="UltraNavigationBar.Locations"/>
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = AfterAction</para>
		/// </remarks>
        InitializeLocations,

		/// <summary>
		/// Raised when the <see cref="ActiveLocation"/> is about to be changed
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = BeforeAction</para>
		/// </remarks>
        ActiveLocationChanging,

		/// <summary>
		/// Raised when the <see cref="ActiveLocation"/> has changed
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = AfterAction</para>
		/// </remarks>
        ActiveLocationChanged,

		/// <summary>
		/// Raised when a location in the navigation bar is about to be expanded
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = BeforeAction</para>
		/// </remarks>
        LocationExpanding,

		/// <summary>
		/// Raised after a location in the navigation bar has been expanded
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = AfterAction</para>
		/// </remarks>
        LocationExpanded,

		/// <summary>
		/// Raised just before the <see cref="SelectedLocation"/> is changed
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = BeforeAction</para>
		/// </remarks>
        SelectedLocationChanging,

		/// <summary>
		/// Raised after the <see cref="SelectedLocation"/> has changed
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = AfterAction</para>
		/// </remarks>
        SelectedLocationChanged,

		/// <summary>
		/// Raised when the <see cref="NavigationPath"/> property has an invalid navigation string or Xml.
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = BeforeAction</para>
		/// </remarks>
        NavigationPathParseError,

		/// <summary>
		/// Raised after a <see cref="NavigationLocation">navigation location</see> has been collapsed.
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = AfterAction</para>
		/// </remarks>
		LocationCollapsed,

		/// <summary>
		/// Raised before the tooltip for a <see cref="NavigationLocation"/> or <see cref="SubItem"/> element is displayed.
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = BeforeAction</para>
		/// </remarks>
		LocationToolTipDisplaying,

		/// <summary>
		/// Raised before the tooltip for an <see cref="ActionButtons">action button</see> is displayed.
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = BeforeAction</para>
		/// </remarks>
		ActionButtonToolTipDisplaying,

		/// <summary>
		/// Raised before the tooltip for the previous locations dropdown button is shown.
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="UIActionEventArgs.EventGroup"/> = BeforeAction</para>
		/// </remarks>
		PreviousLocationsDropDownButtonToolTipDisplaying,

		/// <summary>
		/// The id of the last event defined in this enum.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		LastEventId = PreviousLocationsDropDownButtonToolTipDisplaying,
	}
}
