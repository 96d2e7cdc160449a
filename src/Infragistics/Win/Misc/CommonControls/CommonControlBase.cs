using System;
 
using System.Security.Permissions;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security;

namespace Infragistics.Win.Misc.CommonControls
{
	/// <summary>
	/// A base class for Common control wrappers.
	/// </summary>
	[
	Designer("Infragistics.Win.UltraControlDesigner, Infragistics4.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))
	]
    [ComVisible(true)]
	public abstract class CommonControlBase : Control
	{
		#region Constructor / Destructor / Dispose

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="CommonControlBase"/> class.
		/// </summary>
		protected CommonControlBase()
		{
			// UserPaint is turned off so the native common control draws itself; ResizeRedraw
			// forces a full repaint whenever the control is resized.
			this.SetStyle( ControlStyles.UserPaint, false );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			// Transparent back colors are refused because the native window paints its own
			// background and would not blend with the parent.
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, false );
		}
		#endregion	//Constructor 
		#endregion	//constructor/destructor/dispose

		#region Setup Default Attributes
		/// <summary>
		/// Initializes the common control class before the handle is created. 
		/// </summary>
		protected override void CreateHandle( )
		{
			// The common control class only has to be registered once per window, so a handle
			// recreation skips the registration and goes straight to creating the window.
			if ( this.RecreatingHandle == false )
			{
				// The class to register comes from the abstract CommonControlType, so each derived
				// control registers only the window class it needs.
				NativeWindowMethods.INITCommonControls control = new NativeWindowMethods.INITCommonControls( this.CommonControlType );
				NativeWindowMethods.InitCommonControls( control );
			}
			
			// Registration has to finish before the base call, because the base call creates the
			// native window from the class name.
			base.CreateHandle();
		}
		#endregion	//Setup Default Attributes

		#region Event Handling

        /// <summary>
        /// Reflected messages are native notifications that the parent sends back to this control,
        /// flagged with the WM_REFLECT bit.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
		protected override void WndProc( ref Message m)
		{
			// check for a reflected message
			if ( ( m.Msg & NativeWindowMethods.WM_REFLECT ) != 0 )
			{
				// if so, then strip off the reflected bit to derive the message
				int reflectedMessage = m.Msg & ~NativeWindowMethods.WM_REFLECT;
				// Only the reflected bit is stripped, so a reflected WM_NOTIFY arrives in
				// ProcessReflectedMessage as plain WM_NOTIFY.
				this.ProcessReflectedMessage( ref m, reflectedMessage );
			}
			else if ( m.Msg == NativeWindowMethods.WM_PARENTNOTIFY )
			{
				// the notification is in the low word of the wparam
				int notification = NativeWindowMethods.LoWord( (int)m.WParam );	
				// The false argument marks this as a WM_PARENTNOTIFY sent directly, unlike the
				// reflected path, which passes true. Either way the message still goes on to
				// base.WndProc below.
				this.ProcessParentNotifyMessage( ref m, (WmParentNotifyMessage)notification, false);
			}
		
			// call the base class
			base.WndProc (ref m);
		}

		/// <summary>
		/// Occurs when the control is redrawn.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public new event PaintEventHandler Paint
		{
			// Paint is re-declared only to hide it from the designer and IntelliSense; handlers
			// are still attached to the base event.
			add { base.Paint += value; }
			remove { base.Paint -= value; }
		}
		#endregion	//Event Handling
		#region Unused Properties

		/// <summary>
		/// Gets/sets the background image displayed in the control (Not Applicable).
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override System.Drawing.Image BackgroundImage
		{
			// The native control does its own drawing, so this property is hidden but still passes
			// through to the base value.
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}
		#endregion	//Unused Properties

		#region Methods

		#region Overrideable


        /// <summary>
        /// Overrides receive the message after the reflected bit has been removed. Message codes
        /// that are not listed fall through with no action.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
		protected virtual void ProcessReflectedMessage( ref Message m, int reflectedMessage)
        {
            switch (reflectedMessage)
            {
                case NativeWindowMethods.WM_NOTIFY:
                    // For WM_NOTIFY, lParam points to an NMHDR header, and its code field carries
                    // the notification id.
                    NativeWindowMethods.NMHDR notifyMessage = (NativeWindowMethods.NMHDR)m.GetLParam(typeof(NativeWindowMethods.NMHDR));
                    this.ProcessNotifyMessage(ref m, notifyMessage.code);
                    break;
                case NativeWindowMethods.WM_COMMAND:
                    // For WM_COMMAND, the control's notification code sits in the high word of
                    // wParam.
                    int notifyCode = NativeWindowMethods.HiWord((int)m.WParam);
                    this.ProcessCommandMessage(ref m, notifyCode);
                    break;
                case NativeWindowMethods.WM_PARENTNOTIFY:
                    {
                        // For WM_PARENTNOTIFY, the low word of wParam holds the event, such as a
                        // create, destroy or button-down message.
                        int notification = NativeWindowMethods.LoWord((int)m.WParam);
                        this.ProcessParentNotifyMessage(ref m, (WmParentNotifyMessage)notification, true);
                    }
                    break;
            }
        }

        /// <summary>
        /// Empty hook for derived classes; it runs for reflected WM_COMMAND notifications.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
		protected virtual void ProcessCommandMessage (ref Message m, int notificationCode)
		{
		}

        /// <summary>
        /// Empty hook for derived classes; it runs for reflected WM_NOTIFY notifications.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
		protected virtual void ProcessNotifyMessage (ref Message m, int notificationCode)
		{
		}

        /// <summary>
        /// Empty hook for derived classes. The reflected flag tells whether the message came
        /// straight from the window or was reflected by the parent.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
		protected virtual void ProcessParentNotifyMessage (ref Message m, WmParentNotifyMessage notificationType, bool reflected)
		{
		}



		#endregion  //Overrideable

		#region AddStyle
		/// <summary>
		/// Adds the specified style to the control.
		/// </summary>
		/// <param name="styleToAdd">Styles to add.</param>
		protected void AddStyle(int styleToAdd)
		{
			// Without a handle there are no window styles to change, so the call does nothing.
			// Styles for a later handle have to come from CreateParams instead.
			if (!IsHandleCreated)
				return;
			int oldStyle = NativeWindowMethods.GetWindowLong(this.Handle, NativeWindowMethods.GWL_STYLE);    
			// OR-ing into the current style keeps every bit that is already set; for example,
			// style 0x10000000 with 0x00800000 added gives 0x10800000.
			int newStyle = oldStyle | styleToAdd;
			NativeWindowMethods.SetWindowLong(this.Handle, NativeWindowMethods.GWL_STYLE, newStyle);
		}

		/// <summary>
		/// Adds the specified extended style to the control.
		/// </summary>
		/// <param name="styleToAdd">Extended styles to add.</param>
		protected void AddExStyle(int styleToAdd) 
		{
			// As with AddStyle, nothing happens before the handle exists.
			if (!IsHandleCreated)
				return;
			int oldStyle = NativeWindowMethods.GetWindowLong(this.Handle, NativeWindowMethods.GWL_EXSTYLE);
			int newStyle = oldStyle | styleToAdd;
			NativeWindowMethods.SetWindowLong(this.Handle, NativeWindowMethods.GWL_EXSTYLE, newStyle);
		}
		#endregion //AddStyle

		#region RemoveStyle

		/// <summary>
		/// Removes the specified styles on the control.
		/// </summary>
		/// <param name="styleToRemove">Styles to remove</param>
		protected void RemoveStyle(int styleToRemove) 
		{
			// Nothing happens before the handle exists; clearing a bit that is not set leaves the
			// style unchanged.
			if (!IsHandleCreated)
				return;
			int oldStyle = NativeWindowMethods.GetWindowLong(this.Handle, NativeWindowMethods.GWL_STYLE);
			int newStyle = oldStyle & ~styleToRemove;
			NativeWindowMethods.SetWindowLong(this.Handle, NativeWindowMethods.GWL_STYLE, newStyle);
		}

		/// <summary>
		/// Removes the specified extended styles from the control. 
		/// </summary>
		/// <param name="styleToRemove">Extended styles to remove.</param>
		protected void RemoveExStyle(int styleToRemove) 
		{
			// Nothing happens before the handle exists; clearing a bit that is not set leaves the
			// style unchanged.
			if (!IsHandleCreated)
				return;
			int oldStyle = NativeWindowMethods.GetWindowLong(this.Handle, NativeWindowMethods.GWL_EXSTYLE);
			int newStyle = oldStyle & ~styleToRemove;
			NativeWindowMethods.SetWindowLong(this.Handle, NativeWindowMethods.GWL_EXSTYLE, newStyle);
		}
		#endregion //RemoveStyle

		#region AddBorderStyle
		/// <summary>
		/// Adds the specified border styles to the <see cref="CreateParams"/> object.
		/// </summary>
		/// <param name="cp">The <see cref="CreateParams"/> to which to add the border styles.</param>
		/// <param name="borderStyle">The <see cref="BorderStyle"/> to add.</param>
		protected void AddBorderStyle(CreateParams cp, BorderStyle borderStyle)
		{
			// A null CreateParams is ignored rather than rejected.
			if (cp == null)
				return;

			// The values are copied into locals because CreateParams exposes them as properties,
			// which cannot be passed by ref.
			int style = cp.Style;
			int exStyle = cp.ExStyle;
			this.AddBorderStyle( ref style, ref exStyle, borderStyle );
			cp.Style = style;
			cp.ExStyle = exStyle;
		}

		/// <summary>
		/// Adds the specified border styles.
		/// </summary>
		/// <param name="currentStyle">Styles to which to append the style information.</param>
		/// <param name="currentExStyle">Extended styles to which to append the style information.</param>
		/// <param name="borderStyle">The <see cref="BorderStyle"/> to add.</param>
		protected void AddBorderStyle(ref int currentStyle, ref int currentExStyle, BorderStyle borderStyle)
		{
			// The border kinds exclude each other: each case sets at most one of WS_BORDER and
			// WS_EX_CLIENTEDGE and clears the other. A value outside the enum leaves both styles
			// unchanged.
			switch (borderStyle)
			{
				case BorderStyle.None:
					currentExStyle &= ~NativeWindowMethods.WS_EX_CLIENTEDGE;
					currentStyle &= ~NativeWindowMethods.WS_BORDER;
					break;
				case BorderStyle.FixedSingle:
					currentExStyle &= ~NativeWindowMethods.WS_EX_CLIENTEDGE;
					currentStyle |= NativeWindowMethods.WS_BORDER;
					break;
				case BorderStyle.Fixed3D:
					currentExStyle |= NativeWindowMethods.WS_EX_CLIENTEDGE;
					currentStyle &= ~NativeWindowMethods.WS_BORDER;
					break;
			}
		}	

		/// <summary>
		/// Updates the <see cref="BorderStyle"/> of the control.
		/// </summary>
		/// <param name="borderStyle">The new <see cref="BorderStyle"/>.</param>
		protected void UpdateBorderStyle(BorderStyle borderStyle)
		{
			// Before the handle exists this does nothing; the border is then applied through
			// CreateParams when the window is created.
			if (!IsHandleCreated)
				return;

			// retrieve the style and exstyle
			int style = NativeWindowMethods.GetWindowLong( this.Handle, NativeWindowMethods.GWL_STYLE );
			// Both style words are read first because one border kind may change both of them
			// together.
			int exStyle = NativeWindowMethods.GetWindowLong( this.Handle, NativeWindowMethods.GWL_EXSTYLE );
			
			// update the styles
			this.AddBorderStyle( ref style, ref exStyle, borderStyle );

			// set the new styles
			NativeWindowMethods.SetWindowLong( this.Handle, NativeWindowMethods.GWL_STYLE , style );
			// Changing the style bits alone does not redraw the non-client area, so callers follow
			// this with a recreate.
			NativeWindowMethods.SetWindowLong( this.Handle, NativeWindowMethods.GWL_EXSTYLE , exStyle );
		}
		#endregion //AddBorderStyle

		#region RecreateControl
		/// <summary>
		/// Recreates the control.
		/// </summary>
		protected virtual void RecreateControl()
		{
			// Before the handle exists there is nothing to recreate; the current settings are
			// applied when the handle is first created.
			if (!IsHandleCreated)
				return;
			RecreateHandle();
		}
		#endregion //RecreateControl

		#endregion	//Methods

		#region Properties

		#region CommonControlType
		/// <summary>
		/// Gets the common control class that must be initialized before the control is created.
		/// </summary>
		protected abstract CommonControlClasses CommonControlType
		{
			// Derived classes return the common control class that CreateHandle registers before
			// the window is created.
			get;
		}
		#endregion	//CommonControlType

		#region Public

		#region Unused Properties

		
		/// <summary>
		/// Gets/sets the Padding of the control (Not Applicable).
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public new System.Windows.Forms.Padding Padding
		{
			// Padding does not apply to the native control, so it is hidden but still stored by
			// the base class.
			get { return base.Padding; }
			set { base.Padding = value; }
		}
	
		/// <summary>
		/// Gets/sets the image layout style of the control (Not Applicable).
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public new System.Windows.Forms.ImageLayout BackgroundImageLayout
		{
			// There is no background image, so the layout setting has nothing to act on; it is
			// hidden and only passed through.
			get { return base.BackgroundImageLayout; }
			set { base.BackgroundImageLayout = value; }
		}

		#endregion  //Unused Properties

		#endregion 	//Public

		#endregion	//Properties

		#region Enums

		/// <summary>
		/// Messages received from the parent control of a common control.
		/// </summary>
		protected enum WmParentNotifyMessage
		{
			/// <summary>
			/// WM_CREATE
			/// </summary>
			Create = NativeWindowMethods.WM_CREATE ,

			/// <summary>
			/// WM_DESTROY
			/// </summary>
			Destroy = NativeWindowMethods.WM_DESTROY,

			/// <summary>
			/// WM_LBUTTONDOWN
			/// </summary>
			LButtonDown = NativeWindowMethods.WM_LBUTTONDOWN,

			/// <summary>
			/// WM_RBUTTONDOWN
			/// </summary>
			RButtonDown = NativeWindowMethods.WM_RBUTTONDOWN,

			/// <summary>
			/// WM_MBUTTONDOWN
			/// </summary>
			MButtonDown = NativeWindowMethods.WM_MBUTTONDOWN ,

			/// <summary>
			/// WM_XBUTTONDOWN
			/// </summary>
			XButtonDown = NativeWindowMethods.WM_XBUTTONDOWN
		}

		#endregion	//Enums
	}
}
