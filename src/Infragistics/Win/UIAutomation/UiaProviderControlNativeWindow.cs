using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Automation.Provider;
using System.Windows.Automation;

namespace Infragistics.Win.UIAutomation
{
	/// <summary>
	/// A helper class for handling registered window messages. In particular, it handles the <i>WM_GETOBJECT</i>
	/// window message when raised to support providing <see cref="IRawElementProviderSimple"/> fragments for accessibility.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( true )]
	[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode )]
	[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.InheritanceDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode )]
	public class UiaProviderControlNativeWindow : NativeWindow
	{
		#region Constant declares

		private const int WM_GETOBJECT = 0x003D;
		private const long UiaRootObjectId = -25;

		#endregion // Constant declares

		#region Member Variables

		private IProvideUIAutomation uiaProvider;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UiaProviderControlNativeWindow"/> class.
		/// </summary>
		/// <param name="uiaProvider">The object that implements <see cref="IProvideUIAutomation"/> that has subordinate elements that provides access points for accessibility applications.</param>
		public UiaProviderControlNativeWindow( IProvideUIAutomation uiaProvider )
		{
			this.uiaProvider = uiaProvider;
			
			// The provider must itself be a Control; otherwise this is null and the next line
			// throws.
			Control control = this.Control;

			// A handle can only be assigned once it exists, so assignment waits for HandleCreated
			// when needed.
			if ( control.IsHandleCreated )
				this.AssignHandle( control.Handle );
			else
				control.HandleCreated += new EventHandler( control_HandleCreated );
		}

		#endregion // Constructor

		#region Private Methods

		private Control Control { get { return this.uiaProvider as Control; } }

		#endregion Private Methods

		#region Overrides

		/// <summary>
		/// Handles WM_GETOBJECT.
		/// </summary>
		protected override void WndProc( ref Message msg )
		{
			switch ( msg.Msg )
			{
				case WM_GETOBJECT:
					{
						if ( this.uiaProvider.UIAutomationProvider != null )
						{
							IntPtr lResult = msg.LParam;

							// Only the UI Automation root object id is answered here; other
							// WM_GETOBJECT requests, such as MSAA ones, fall through to default
							// handling.
							if ( ( lResult.ToInt64( ) == UiaRootObjectId ) )
							{
								msg.Result = AutomationInteropProvider.ReturnRawElementProvider( msg.HWnd, msg.WParam, msg.LParam, (IRawElementProviderSimple)this.uiaProvider.UIAutomationProvider );
								// Returning skips base.WndProc, so the provider's answer is not
								// overwritten by the default handling.
								return;
							}
						}

						break;
					}
			}

			base.WndProc( ref msg );
		}

		#endregion // Overrides

		#region Event Handlers

		private void control_HandleCreated( object sender, EventArgs e )
		{
			// Unsubscribing keeps the handle from being assigned again if the control later
			// recreates its handle.
			this.Control.HandleCreated -= new EventHandler( control_HandleCreated );
			this.AssignHandle( this.Control.Handle );
		}

		#endregion Event Handlers
	}
}
