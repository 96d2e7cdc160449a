using System;
using Microsoft.Win32;

namespace Infragistics.Win
{
	/// <summary>
	/// Class that helps eliminate strong reference between a component and the SystemEvents.UserPreferenceChanged event.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]

	public class UserPreferenceChangedTracker : IDisposable
	{
		/// <summary>
		/// A weak reference lets the component be collected even though SystemEvents holds this
		/// tracker through its handler.
		/// </summary>
		private WeakReference	componentRef;
		
		/// <summary>
		/// Initializes a new instance of <see cref="UserPreferenceChangedTracker"/>.
		/// </summary>
		/// <param name="component">The component to notify when user preferences change.</param>
		public UserPreferenceChangedTracker(IHandleUserPreferenceChanged component)
		{
			this.componentRef	= new WeakReference(component);

			// SystemEvents is static, so this subscription keeps the tracker alive until Dispose
			// is called.
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler( this.SystemEvents_UserPreferenceChanged );
		}

		/// <summary>
		/// Notification that system colors have changed.
		/// </summary>
		private void SystemEvents_UserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			// Once the component has been collected the notification is silently dropped.
			IHandleUserPreferenceChanged component = Utilities.GetWeakReferenceTarget( this.componentRef ) as IHandleUserPreferenceChanged;

			if ( component != null )
				component.OnUserPreferenceChanged(sender, e);
		}        

		#region IDisposable Members

		/// <summary>
		/// Stops listening to the SystemEvents.UserPreferenceChanged event.
		/// </summary>
		public void Dispose()
		{
			// A new delegate with the same target and method removes the earlier subscription.
			SystemEvents.UserPreferenceChanged -= new UserPreferenceChangedEventHandler( this.SystemEvents_UserPreferenceChanged );
		}

		#endregion
	}
}
