using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.Misc.CommonControls
{
	/// <summary>
	/// A control which displays an animation.
	/// </summary>
	/// <remarks>
	/// <p class="body">The AnimationControl provides a wrapper around the Win32 animation control (SysAnimate32).  It is capable
	/// of displaying uncompressed video sequences.  This video format is called an Audio-Video Interleaved file or an
	/// AVI file.  In addition, the control is capable of playing a sequence from the animation resource of the Shell32
	/// module.</p>
	/// <p class="note"><b>Note: </b> Only 16-color video sequences are supported and the video may only have an 8-bit resolution.</p>
	/// <p class="body">Using the control is straight forward.  
	/// When the handle of the control is created, do the following:</p>
	/// <list type="bullet">
	/// <item>If the AutoPlay property is set to false, first open the animation using the Open method.  This sets the current animation to the specified file.
	/// For playback of a specific frame range, an AVI file must be indexed.
	/// To index an AVI file, use the mciSendString or the mciSendCommand functions.</item>
	/// <item>To play the AVI clip set the FileName property to the path of the file and either set the AutoPlay property to true or call the Play
	/// method an overload of the Play method.
	/// </item>
	/// <item>To stop playback call the Stop method.  If an animation is open the Close method must be called
	/// to close the opened animation.</item> 
	/// </list>
	/// <p class="body">The currently open animation is always closed when the handle for the control is destroyed.  If the handles is destroyed while an animation is playing, the animation is stopped before the control is destroyed.</p>
	/// <p class="body">The default visual appearance for this control is a 184x60 pixel window that does not draw a border.</p>
	/// </remarks>
	[LicenseProviderAttribute(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[Designer("Infragistics.Win.Misc.CommonControls.Design.AnimationControlDesigner, Infragistics4.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))] 
	[LocalizedDescription("LD_AnimationControl")]
	[ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.AnimationControl.png")]
	[DefaultEvent("StateChanged")]
	[UltraLicense("AnimationControl")]
	[DefaultProperty("FileName")]
    [ComVisible(true)]
	public class AnimationControl : CommonControlBase, IUltraLicensedComponent
	{
		#region Constants

		/// <summary>
		/// This must stay equal to the field's initial value, because the BorderStyle property's
		/// DefaultValue uses the same constant.
		/// </summary>
		private const BorderStyle BorderStyleDefault		= BorderStyle.Fixed3D;
		private const bool		  AutoPlayDefault			= false;
		private const bool		  AutoCenterDefault			= false;
		private const bool		  TransparentDefault			= true;
		private const bool		  UseTimerDefault			= false;

		/// <summary>
		/// -1 repetitions is what the native play call takes to mean looping without end.
		/// </summary>
		private const int		  IndefiniteRepetitions		= -1;
		private const int		  StartFrameDefault			= 0;
		/// <summary>
		/// An end frame of -1 means play through to the last frame of the clip.
		/// </summary>
		private const int		  EndFrameDefault			= -1;

		/// <summary>
		/// The start and end frames are packed into the two 16-bit halves of one value, so neither
		/// can go above 65535.
		/// </summary>
		private const int         MaxFrameNumber            = 65535;
		private const AnimationType AnimationSourceDefault	= AnimationType.AviFile;

		/// <summary>
		/// 18 is the value returned for a non-client hit, for points inside the window but outside
		/// the client area.
		/// </summary>
		private const int         HitTestBorder             = 18;

		#endregion //Constants

		#region Members / Fields

		/// <summary>
		/// The license is checked once in the constructor and later handed out through
		/// IUltraLicensedComponent.
		/// </summary>
		private Infragistics.Shared.UltraLicense license;

		// Properties
		private BorderStyle		borderStyle		 = BorderStyleDefault;
		/// <summary>
		/// The style-bearing fields below are read by CreateParams, so changing one only takes
		/// effect after the handle is recreated.
		/// </summary>
		private bool			autoPlay		 = AutoPlayDefault;
		private bool			autoCenter		 = AutoCenterDefault;
		private bool			useTimer		 = UseTimerDefault;
		/// <summary>
		/// An empty name is the starting value, so until a file is set, opening or playing from an
		/// AVI file has no file to load.
		/// </summary>
		private string			filename		 = string.Empty;
		private bool			transparent		 = TransparentDefault;
		private AnimationType	animationSource  = AnimationSourceDefault;

		// State variables
		private bool  isOpen;
		/// <summary>
		/// isPlaying follows the native start and stop notifications, and Stop also clears it
		/// directly.
		/// </summary>
		private bool  isPlaying;

		// Native variables
		private IntPtr hModuleShell		= System.IntPtr.Zero;

		#endregion	//Members / Fields

		#region AnimationControl
		/// <summary>
		/// Initializes a new instance of the <see cref="AnimationControl"/> class.
		/// </summary>
		public AnimationControl() : base()
		{
			// The license is validated before anything else is set up.
			this.license = Infragistics.Shared.Utilities.ValidateLicense(typeof(Infragistics.Win.Misc.CommonControls.AnimationControl), this);

			// prevents the animation control from receiving input focus
			this.SetStyle( ControlStyles.Selectable, false );
			// Hides the TabStop override's DefaultValue of false by actually making false the
			// starting value.
			this.TabStop = false;
		}
		#endregion AnimationControl

		#region Base Class Overrides

		#region CommonControlType
		/// <summary>
		/// The animate class has to be registered before the SysAnimate32 window can be created.
		/// </summary>
		protected override CommonControlClasses CommonControlType
		{
			get { return CommonControlClasses.AnimateClass; }
		}
		#endregion	//CommonControlType

		#region CreateParams
		/// <summary>
		/// Every ACS_ style here is fixed at creation time, which is why the property setters
		/// recreate the control.
		/// </summary>
		protected override CreateParams CreateParams
		{
			// Both demands apply because the getter builds native window creation parameters.
			[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode )]
			[SecurityPermission( SecurityAction.InheritanceDemand, Flags=SecurityPermissionFlag.UnmanagedCode )]
			get
			{
				CreateParams cp		 = base.CreateParams;
				// Creates the native animation window class instead of a standard WinForms window.
				cp.ClassName		 = "SysAnimate32";
				cp.Caption			 = string.Empty;

				// The border is written into the creation styles so a newly created window already
				// has it.
				this.AddBorderStyle( cp, this.borderStyle );

				if ( this.AutoCenter )
					cp.Style |= NativeWindowMethods.ACS_AUTOCENTER;

				if (this.AutoPlay )
					cp.Style |= NativeWindowMethods.ACS_AUTOPLAY;

				if ( this.Transparent )
					cp.Style |= NativeWindowMethods.ACS_TRANSPARENT;
				
				if ( this.UseTimer )
					cp.Style |= NativeWindowMethods.ACS_TIMER;

				return cp;
			}
		}
		#endregion	//CreateParams

		#region OnBackColorChanged
		/// <summary> Called when the BackColor property changes.
		/// <para class="body"> This method is called whenever the control's BackColor property is changed. If the control currently has an animation open then the entire control needs to be recreated to display the new color.</para>
		/// </summary>
		protected override void OnBackColorChanged(EventArgs e)
		{
			// A new background color shows only after the control is recreated while an animation
			// is open, so the animation is reopened with the new color.
			base.OnBackColorChanged(e);

			if (this.IsOpen)
				this.RecreateControl();
		}
		#endregion OnBackColorChanged
		#region OnHandleCreated
		/// <summary> Called when the control's handle is created.
		/// <para class="body"> This method is called when the control's handle is created. It sets the the isOpen and isPlaying flags of the AnimationControl to false, and opens the animation if AutoPlay is set to true.
		/// </para>
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			// A new native window starts with nothing open or playing, so any state kept from an
			// earlier handle is reset before handlers run.
			this.isOpen = false;
			this.isPlaying = false;
			// Handlers attached to the base event run before the automatic open below.
			base.OnHandleCreated(e);

			//	Open the animation
			if ( this.AutoPlay)
				this.Open();
		}
		#endregion OnHandleCreated

		#region Not Implemented
		
		#region Font
		/// <summary>
		/// Specifies the font to be used as the display font when a control renders 
		/// text.  If the Font property is null, the System.Windows.Forms.Control.DefaultFont
		/// is used.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override System.Drawing.Font Font
		{
			// The control draws no text, so Font is hidden but still passes through to the base
			// value.
			get { return base.Font; }
			set { base.Font = value; }
		}
		#endregion	//Font 

		#region ForeColor
		/// <summary>
		/// Gets or sets the foreground color of the control. (Not Applicable)
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override System.Drawing.Color ForeColor
		{
			// ForeColor is not used for drawing, so it is hidden but still passes through to the
			// base value.
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}
		#endregion	//ForeColor

		#region TabStop
		/// <summary>
		/// Gets or sets a value indicating whether the user can use the Tab key to give focus to 
		/// the control. (Not Applicable)
		/// </summary>
		[DefaultValue(false)]
		public new bool TabStop
		{
			// Re-declared so the designer default of false matches the value the constructor sets.
			get { return base.TabStop; }
			set { base.TabStop = value; }
		}
		#endregion	//TabStop

		#region ImeMode
		/// <summary>
		/// Gets or sets the IME mode of a control. By default, the value is set to <b>ImeMode.Disable.</b>
		/// </summary>
		protected override ImeMode DefaultImeMode
		{
			// The IME is disabled because the control never takes text input.
			get { return System.Windows.Forms.ImeMode.Disable; }
		}

		/// <summary>
		/// Gets or sets the IME mode of the control. (Not Applicable)
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public new System.Windows.Forms.ImeMode ImeMode
		{
			// Hidden from the designer; the value is still stored by the base control.
			get { return base.ImeMode; }
			set { base.ImeMode = value; }
		}
		#endregion	//ImeMode

		#region Text
		/// <summary>
		/// Gets or sets the text associated with this control. (Not Applicable)
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override string Text 
		{
			// The window caption is always empty, so Text is hidden; set values are kept but never
			// shown.
			get { return base.Text; }
			set { base.Text = value; }
		}
		#endregion	//Text

		#endregion	//Not Implemented

		#region ProcessCommandMessage

		/// <summary>
		/// This method process the notification message sent from the control indicating the control state has changed from stop to play or vice-versa.
		/// </summary>
		/// <param name="m">Message to process.</param>
		/// <param name="notificationCode">Notification code from the control.</param>
		[SecurityPermission( SecurityAction.LinkDemand, UnmanagedCode = true )]
		protected override void ProcessCommandMessage(ref Message m, int notificationCode)
		{
			// The native control sends its start and stop notifications through WM_COMMAND, and
			// these arrive here after reflection.
			switch (notificationCode)
			{
				case NativeWindowMethods.ACN_START:
                    // The flag is set before the event is raised, so handlers see the new
                    // IsPlaying value.
                    this.isPlaying = true;
                    this.OnStateChanged( EventArgs.Empty );
					break;
				case NativeWindowMethods.ACN_STOP:
                    this.isPlaying = false;
                    this.OnStateChanged( EventArgs.Empty );
					break;
				// Any other notification code is ignored.
				default:
					break;
			}
		}

		#endregion //ProcessCommandMessage

		#region Dispose
		
		/// <summary>
		/// Overloaded. Releases the unmanaged resources used by the animation control and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><strong>True</strong> to release both managed and unmanaged resources; <strong>False</strong> to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing ) 
		{
			// Close runs first so the native animation is stopped and closed while the handle is
			// still alive.
			this.Close();
			// The Shell32 module is freed only once nothing can play from it any longer.
			this.UnloadShellLibrary();
			// Close and unload run on both the disposing and the finalizer path, before the base
			// releases the handle.
			base.Dispose(disposing);
		}

		#endregion	//Dispose

		#region RecreateControl
		/// <summary>
		/// Recreate the control.
		/// <para class="body">This method destroys and then recreates the control. If an animation is playing, will set the animation back to playing again if it was playing before.</para>
		/// </summary>
		protected override void RecreateControl()
		{
			// The playing state is saved before Close clears it, so it can be restored after the
			// handle is recreated.
			bool wasPlaying = this.IsPlaying;
			if ( this.IsHandleCreated && this.IsOpen )
			{
				this.Close();
				// Close changes the state without a native stop notice arriving, so the event is
				// raised by hand.
				this.OnStateChanged( EventArgs.Empty );
			}

			// Recreating the handle resets isOpen and isPlaying in OnHandleCreated, and may reopen
			// the animation if AutoPlay is set.
			base.RecreateControl ();

			// If AutoPlay has already restarted playback, it is not started a second time.
			if ( wasPlaying && !this.IsPlaying )
				this.Play();
		}
		#endregion	//RecreateControl

		#region WndProc
		/// <summary>
		/// Processes control specific messages.
		/// </summary>
		/// <param name="m">Message to process</param>
		[SecurityPermission( SecurityAction.LinkDemand, UnmanagedCode = true )]
        protected override void WndProc(ref Message m)
        {
            // Hit testing is answered here so that a point inside the client area counts as client
            // and any other point counts as border.
            if (m.Msg == NativeWindowMethods.WM_NCHITTEST)
            {
                int longValue = m.LParam.ToInt32();
                // The x coordinate is cast through short to keep its sign on multi-monitor setups
                // with negative coordinates; for example, 0xFFF6 becomes -10.
                int x = (short)(longValue & 0xffff);
                // The arithmetic shift keeps the sign of y, which is stored in the high word.
                int y = longValue >> 16;

                // lParam is in screen coordinates, so it is converted to client coordinates before
                // the test.
                Point pos = this.PointToClient(new Point(x, y));
                Rectangle clientRect = this.ClientRectangle;

                if (clientRect.Contains(pos))
                    m.Result = new IntPtr(NativeWindowMethods.HTCLIENT);
                else
                    m.Result = new IntPtr(HitTestBorder);
            }
            else if (m.Msg == NativeWindowMethods.WM_ERASEBKGND && m.WParam != System.IntPtr.Zero && !this.IsOpen)
            {
                // When no animation is open, the background is painted here so that
                // the transparency is kept.

                // For any operations that create an object that accesses an expensive resource and must be disposed, 
                // we need to have a try-finally block with a dispose call in the finally block.
                Graphics graphics = null;
                // Runs only when wParam carries a device context and no animation is open;
                // otherwise the native control erases its own background.
                PaintEventArgs pe = null;
                // The device context belongs to the message, so only the Graphics wrapper is
                // disposed here.
                try
                {
                    // Graphics wraps the device context that came in wParam.
                    graphics = Graphics.FromHdc(m.WParam);
                    // The native client rectangle is used so the painted area matches what the
                    // window is erasing.
                    NativeWindowMethods.RECT rect = new NativeWindowMethods.RECT();
                    // This runs only while the handle exists, since the message is arriving on it.
                    NativeWindowMethods.GetClientRect(new System.Runtime.InteropServices.HandleRef(this, this.Handle), ref rect);
                    // The PaintEventArgs is built around the native client rectangle so
                    // OnPaintBackground fills the whole visible area.
                    pe = new PaintEventArgs(graphics, rect.ToRectangle());
                    // Painting goes through OnPaintBackground so BackColor and any overrides
                    // apply.
                    this.OnPaintBackground(pe);
                    // A nonzero result tells Windows the background has been erased.
                    m.Result = (IntPtr)1;
                }
                finally 
                {
                    // If disposing the first object throws, the second must still be disposed, so a 
                    // nested try-block wraps this code.
                    #region Wrapped in nested try-finally block

                    try 
                    {
                        // The event args are disposed before the Graphics they use.
                        if (pe != null)
                            pe.Dispose();
                    }
                    finally 
                    {
                        // The Graphics is disposed last, even if disposing the event args throws.
                        if (graphics != null)
                            graphics.Dispose();
                    }

                    #endregion Wrapped in nested try-finally block
                }
            }
            else
                base.WndProc(ref m);
        }
		#endregion //WndProc

		#endregion Base Class Overrides

        #region Properties

        #region Public Properties

        #region IsPlaying

		/// <summary>
		/// Gets a value indicating whether an AVI file is playing.
		/// <para class="body">If true indicates the control is playing a animation.</para>
		/// </summary>
		[Browsable( false )]
		public bool IsPlaying
		{
			// The value can be stale if the native control stops without a notice reaching
			// ProcessCommandMessage.
			get { return this.isPlaying; }
		}

        #endregion //IsPlaying

        #region IsOpen
		/// <summary>
		/// Indicates if there is an animation open.
		/// <para class="body">Will be true if an animation is open.</para>
		/// </summary>
		[Browsable( false )]
		public bool IsOpen
		{
			// True only after ACM_OPEN returned a nonzero result; Close and a new handle set it
			// back to false.
			get { return this.isOpen; }
		}

        #endregion //IsOpen

        #region FileName
		/// <summary>
		/// Gets or sets the AVI animation file.
		/// <para class="body">Gets or sets the path of the AVI animation file. When AnimationSource is set to AviFile, this is the file that the control will play.</para>
		/// <para class="body">Setting this property while an animation is playing will stop the animation and close the Avi animation.</para>
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_AnimationControl_P_FileName")]
		[DefaultValue("")]
		[Editor( "Infragistics.Win.Misc.CommonControls.Design.AVIFileEditor, Infragistics4.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor) )]
		public string FileName
		{
			// May be empty; only the AVI file source uses this value.
			get { return this.filename; }
			set 
			{ 
				// Setting the same name again does nothing, so playback is not restarted.
				if ( this.filename == value )
					return;

				// Playback from a Shell32 animation is not counted as playing here, because
				// changing the file does not affect that source.
				bool wasPlaying = this.IsPlaying && this.IsFileAnimation;
				// For a Shell32 source the current animation keeps running; only the stored name
				// changes.
				if ( this.IsFileAnimation )
				{
					if ( this.IsPlaying )
						this.Stop();

					if ( this.IsOpen )
						this.Close();
				}

				// The name is stored before Play is called, but Play opens with the value passed
				// to it anyway.
				this.filename = value;

				// Play(value) always switches the source to AviFile, even when the current source
				// was a Shell32 animation.
				if ( this.autoPlay || wasPlaying )
					this.Play( value );
			}
		}
        #endregion //FileName

		#region AutoPlay
		/// <summary>
		/// Gets or sets whether to start playing the AVI immediatly after it is opened.
		/// <para class="body">When set to true indicates the control should start playing the animation once it has been opened.</para>
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(AutoPlayDefault)]
		[LocalizedDescription("LD_AnimationControl_P_AutoPlay")]
		public bool AutoPlay
		{
			// AutoPlay is a creation style, so its value is applied the next time the window is
			// created.
			get { return this.autoPlay; }
			set 
			{ 
				// Setting the same value does nothing, so the control is not recreated.
				if ( this.autoPlay == value )
					return;
				
				this.autoPlay = value;

				// The new style takes effect only when the window is recreated; before a handle
				// exists, RecreateControl does nothing.
				this.RecreateControl();
			}
		}
		#endregion AutoPlay

		#region AutoCenter
		/// <summary>
		/// Gets or sets whether to automatically center the animation within the client area.
		/// <para class="body">When set to true, centers the animation in the control's client area.</para>
		/// <para class="note"><b>Note: </b>Since the client area is not changed by any operations the control, this has only limited affect.</para>
		/// </summary>
		[DefaultValue(AutoCenterDefault)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_AnimationControl_P_AutoCenter")]
		public bool AutoCenter
		{
			// A creation style, applied the next time the window is created.
			get { return this.autoCenter; }
			set 
			{
				// Setting the same value does nothing, so the control is not recreated.
				if ( this.autoCenter == value )
					return;
				
				this.autoCenter = value;

				// The ACS_AUTOCENTER style takes effect only after the window is recreated.
				this.RecreateControl();
			}
		}
		#endregion AutoCenter

		#region UseTimer
		/// <summary>
		/// Gets or sets whether the control uses its own timer to control the animation.
		/// <para class="body">When set to true instructs the control to use an internal timer to control the animation rather than the programs messages loop.</para>
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(UseTimerDefault)]
		[LocalizedDescription("LD_AnimationControl_P_UseTimer")]
		public bool UseTimer
		{
			// A creation style, applied the next time the window is created.
			get { return this.useTimer; }
			set 
			{
				// Setting the same value does nothing, so the control is not recreated.
				if ( this.useTimer == value )
					return;
				
				this.useTimer = value;

				// The ACS_TIMER style takes effect only after the window is recreated.
				this.RecreateControl();
			}
		}
		#endregion	//UseTimer

		#region Transparent
		/// <summary>
		/// Gets or sets whether to make the control transparent.
		/// <para class="body">When set to true the control is transparent, otherwise the control is opaque.</para>
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(TransparentDefault)]
		[LocalizedDescription("LD_AnimationControl_P_Transparent")]
		public bool Transparent
		{
			// A creation style, applied the next time the window is created.
			get { return this.transparent; }
			set 
			{
				// Setting the same value does nothing, so the control is not recreated.
				if ( this.transparent == value )
					return;
				
				this.transparent = value;

				// The ACS_TRANSPARENT style takes effect only after the window is recreated.
				this.RecreateControl();
			}
		}
		#endregion Transparent

		#region BorderStyle

		/// <summary>
		/// Gets or sets whether the AVI animation should have a border and of what type.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(BorderStyleDefault)]
		[LocalizedDescription("LD_AnimationControl_P_BorderStyle")]
		public BorderStyle BorderStyle
		{
			// The value is stored even without a handle, and CreateParams applies it when the
			// window is created.
			get { return this.borderStyle; }
			set 
			{
				// Setting the same value does nothing, so the control is not recreated.
				if( this.borderStyle == value )
					return;

				// Ensure value is a valid enum value
				//
				if ( !Enum.IsDefined( typeof(BorderStyle), value) )
				{
					// Values outside the enum are rejected before any state changes.
					throw new InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)value, typeof(BorderStyle));
				}

				// The value is stored before the handle check, so CreateParams uses it on the next
				// creation.
				this.borderStyle = value;

				// Update Native Control styles and re-create control.
				//
				if ( this.IsHandleCreated )
				{
					// Apply the BorderStyle
					//
					this.UpdateBorderStyle( value );

					// The control is recreated so the border change is actually redrawn and any
					// playback is resumed.
					this.RecreateControl();
				}
			}
		}

		#endregion //BorderStyle

		#region AnimationSource
		/// <summary>
		/// Specifies the animation source.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(AnimationType.AviFile)]
		[LocalizedDescription("LD_AnimationControl_P_AnimationSource")]
		public AnimationType AnimationSource
		{
			// The value is the enum member itself, and Open also passes it as the Shell32 resource
			// id.
			get { return this.animationSource; }
			set 
			{
				// Setting the same value does nothing, so the current animation is not closed.
				if ( this.animationSource == value )
					return;

				// Ensure value is a valid enum value
				//
				if ( !Enum.IsDefined( typeof(AnimationType), value) )
				{
					// An undefined value would be sent to Shell32 as a resource id, so it is
					// rejected first.
					throw new InvalidEnumArgumentException(SR.GetString("LE__Exception_2"), (int)value, typeof(AnimationType));
				}

				// The playing state is saved before Close clears it.
				bool wasPlaying = this.IsPlaying;
				// The open animation belongs to the old source, so it is closed before the source
				// changes.
				this.Close();
				
				// Play below reads AnimationSource, so this assignment has to come first.
				this.animationSource = value;

				// Playback resumes if AutoPlay is set or if the old source was playing.
				if ( this.AutoPlay || wasPlaying )
					this.Play();
			}
		}
		#endregion AnimationSource

        #region IsFileAnimation
		/// <summary>
		/// True only for the AviFile source; the other values name Shell32 animation resources.
		/// </summary>
		internal bool IsFileAnimation
		{
			// Decides whether the filename matters when comparing against what is already open.
			get { return this.animationSource == AnimationType.AviFile; }
		}

        #endregion //IsFileAnimation

        #region DefaultSize
		/// <summary>
		/// Specifies the default size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			// The default size of 184 by 60 pixels is used when the control is created in the
			// designer or in code.
			get { return new Size(184, 60); }
		}

        #endregion //DefaultSize

        #endregion //Public Properties

        #endregion //Properties

        #region Methods

        #region Open

		#region Open(AnimationType source, string filename)
		/// <summary>
		/// Opening does nothing without a handle, and the call is then repeated when the handle is
		/// created.
		/// </summary>
		private void Open( AnimationType source, string filename)
		{
			// Make sure the native control has been created.
			if ( !this.IsHandleCreated )
				return;

			// If the control is open & the source and filename (only relevant 
			// for animations from AVI files) haven't change then return.
			if ( this.IsOpen && source == this.AnimationSource )
				if ( !this.IsFileAnimation || filename == this.filename)
					return;

			// Close current animation
			this.Close();

			// Update library info
			this.animationSource = source;
			// A zero result from ACM_OPEN means the open failed, and isOpen then stays false.
			IntPtr rtnValue = IntPtr.Zero;

			// Open the current animation from an AVI file or an animation
			// resource defined in the Shell32 DLL
			//
			if ( (int)source == (int) AnimationType.AviFile )
			{
				// The filename field is assigned directly, skipping the FileName setter and its
				// stop, close and play steps.
				this.filename = filename;
				// This overload sends the filename string as the lParam of ACM_OPEN.
				rtnValue = NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.ACM_OPEN, IntPtr.Zero, filename);
			}
			else
			{
				// Shell32 resources are loaded from the module handle, so the library is loaded
				// lazily and only once.
				this.LoadShellLibrary();
				// The enum value is passed as the resource id, with the Shell32 module handle in
				// wParam.
				rtnValue = NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.ACM_OPEN, hModuleShell, (System.IntPtr)(int)source);
			}

			// A failed open leaves isOpen false, so Play returns without sending ACM_PLAY.
			if ( rtnValue != IntPtr.Zero )
				this.isOpen = true;			
		}
		#endregion Open(AnimationType source, string filename)

		#region Open( string filename )
		/// <summary>
		/// Sets the current animation to the specified file.
		/// </summary>
		/// <param name="filename">The path to the AVI animation file</param>
		/// <remarks>
		/// <p class="body">Sets the current animation file, <i>filename</i>, for display in the control's client area.</p>
		/// <p class="body">By default, the <see cref="AnimationControl.FileName"/> property is empty and opening a file is equivalent to intializing this property.</p>
		/// <p class="note"><b>Note: </b> The animation resource in Shell32 is not stopped when the animation control is closed.  If this resource is playing it must be stopped using <see cref="Stop"/>.</p>
		/// </remarks>
		public void Open( string filename )
		{
			// Always uses the AviFile source, so calling it switches away from any Shell32
			// animation.
			this.Open( AnimationType.AviFile, filename );
		}

		#endregion Open(string filename)

		#region Open()

		/// <summary>
		/// Opens the animation specified in the properties of the animation control.
		/// </summary>
		public void Open()
		{
			// Opens whatever the current properties describe.
			this.Open( this.AnimationSource, this.FileName );
		}

		#endregion Open()

		#endregion Open

		#region Stop
		/// <summary>
		/// Stops playback of an animation.
		/// </summary>
		/// <remarks>
		/// <p class="body">Stops playback of the AVI clip specified in a previous call to <see cref="AnimationControl.Play(int,int,int)"/> or <see cref="Play()"/>. If an animation is not playing the Stop method has no affect.</p>
		/// <p class="note"><b>Note: </b> The animation resource from Shell32 is not always stopped when the animation control is destroyed.  If this resource is playing it must be stopped using Stop.</p>
		/// </remarks>
		public void Stop() 
		{
			// If the control is not open then it can't be playing
			if ( !this.IsOpen )
				return;

			// There is no native control
			if ( !this.IsHandleCreated )
				return;

			// Stop playing
			NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.ACM_STOP, IntPtr.Zero, IntPtr.Zero); 
			// The flag is cleared right away, without waiting for the native ACN_STOP notice.
			this.isPlaying = false;
		}
		#endregion Stop

		#region Seek
		/// <summary>
		/// Seek forward or backward an AVI file.
		/// </summary>
		/// <param name="frame">Desired frame.</param>
		public void Seek( int frame ) 
		{
			// One repetition over a single frame displays just that frame, which is how seeking
			// works here.
			this.Play( 1, frame, frame );
		}
		#endregion Seek

		#region Close
		/// <summary>
		/// Closes the current animation.  
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b> The animation resource from Shell32 is not always stopped when the animation control is closed.  If this resource is playing it must be stopped using <see cref="Stop"/>.</p>
		/// </remarks>
		public void Close() 
		{
			// Stop runs first because it returns early once isOpen has been cleared.
			if (this.IsPlaying)
			{
				this.Stop();
			}

			// Closing when nothing is open, or before a handle exists, changes nothing.
			if (!this.isOpen || !this.IsHandleCreated)
				return;

			// isOpen is cleared before the native close is sent.
			this.isOpen = false;

			// Sending ACM_OPEN with a null lParam closes the current animation.
			NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.ACM_OPEN, IntPtr.Zero, IntPtr.Zero);

			// The displayed state has changed, so the control is invalidated to 
			// repaint it without the animation.
			//
			this.Invalidate();
		}
		#endregion Close

		#region Play

		#region Play(AnimationType source, string filename, int repetitions, int startFrame, int endFrame)
		/// <summary>
		/// Each play request goes through Open, which returns early when the same animation is
		/// already open.
		/// </summary>
		private void Play( AnimationType source, string filename, int repetitions, int startFrame, int endFrame)
		{
			// Make sure the animation is open.
			Open(  source, filename );

			// There was an error opening the animation 
			if ( !this.IsOpen )
				return;

			// There is no native control to play on
			if ( !this.IsHandleCreated )
				return;

			// Make sure the start and end frames are not greater than the max allowed
			startFrame = Math.Min( startFrame, MaxFrameNumber );
			// Clamping the end frame leaves -1 as it is, so the end-frame value for "to the end of
			// the clip" still works.
			endFrame = Math.Min( endFrame, MaxFrameNumber );
			// The start frame goes in the low word and the end frame in the high word; for
			// example, start 0 and end 10 give 0x000A0000.
			int frames = NativeWindowMethods.MakeLong( startFrame, endFrame );

			// Play the animation
			NativeWindowMethods.SendMessage(this.Handle, NativeWindowMethods.ACM_PLAY, (System.IntPtr)repetitions, (System.IntPtr)frames);
		}
		#endregion Play(AnimationType source, string filename, int repetitions, int startFrame, int endFrame)
		
        #region Play(string filename, int repetitions, int startFrame, int endFrame)

		/// <summary>
		/// Plays an AVI file as an overlay for the animation control's client area.
		/// </summary>
		/// <param name="filename">The path to the AVI clip.</param>
		/// <param name="repetitions">The number of times to play the clip. -1 will repeat playback indefinately</param>
		/// <param name="startFrame">The frame number at which to start playing</param>
		/// <param name="endFrame">The frame number at which to stop</param>
		/// <remarks>
		/// <p class="body">This method plays the animation from frame <b>startFrame</b> to frame <b>endFrame</b>.   The last frame to play is frame defined by this parameter.
		/// For example, if this parameter is set to 2, the clip stops playing after frame 1.</p>
		/// <p class="note"><b>Note: </b> To play a specific range of frames, the AVI file must be indexed.  To index the file you can use 
		/// <b>mciSendString</b> or the mciSendCommand functions.</p>
		/// </remarks>
		public void Play( string filename, int repetitions, int startFrame, int endFrame) 
		{
			// Always plays from an AVI file, replacing a Shell32 source.
			this.Play( AnimationType.AviFile, filename, repetitions, startFrame, endFrame );
		}

		#endregion Play(string filename, int repetitions, int startFrame, int endFrame)

		#region Play(string filename, int repetitions)

		/// <summary>
		/// Plays an AVI file as an overlay for the animation control's client area.
		/// </summary>
		/// <param name="filename">The path to the AVI clip.</param>
		/// <param name="repetitions">The number of times to play the clip. -1 will repeat playback indefinitely</param>
		/// <remarks>
		/// <p class="body">This method plays the animation.</p>
		/// </remarks>
		public void Play( string filename, int repetitions) 
		{
			// Plays the whole clip, from frame 0 to the end.
			this.Play( filename, repetitions, StartFrameDefault, EndFrameDefault);
		}
		#endregion Play(string filename, int repetitions)
			
		#region Play(string filename)

		/// <summary>
		/// Plays an AVI file as an overlay for the animation control's client area.
		/// </summary>
		/// <param name="filename">The path to the AVI clip.</param>
		/// <remarks>
		/// <p class="body">This method plays the animation indefinately.</p>
		/// </remarks>
		public void Play(string filename)
		{
			// Loops the clip until Stop or Close is called.
			this.Play( filename, IndefiniteRepetitions );
		}
		#endregion Play(string filename)

		#region Play(int repetitions, int startFrame, int endFrame)
		/// <summary>
		/// Begins playback of the specified AVI clip.  
		/// </summary>
		/// <param name="repetitions">The number of times to play the clip. -1 will repeat playback indefinately</param>
		/// <param name="startFrame">The frame number at which to start playing</param>
		/// <param name="endFrame">The frame number at which to stop
		/// This method plays a specified section of an AVI file without 
		/// changing the current AVI file indicated by the FileName property.
		/// </param>
		/// <remarks>
		/// <p class="note"><b>Note: </b> You can use the <see cref="Play(int,int,int)"/> method to open a file and play it at the same time. After the clip ends, the control remains open.</p>
		/// <p class="body">This method plays the animation from frame <b>startFrame</b> to frame <b>endFrame</b>.   The last frame to play is frame defined by this parameter.
		/// For example, if this parameter is set to 2, the clip stops playing after frame 1.</p>
		/// <p class="note"><b>Note: </b> To play a specific range of frames, the AVI file must be indexed.  To index the file you can use 
		/// <b>mciSendString</b> or the mciSendCommand functions</p>
		/// </remarks>
		public void Play( int repetitions, int startFrame, int endFrame)
		{
			// Uses the current AnimationSource and FileName, so this can also play Shell32
			// animations.
			this.Play( this.AnimationSource, this.FileName, repetitions, startFrame, endFrame);
		}
		#endregion Play(int repetitions, int startFrame, int endFrame)

		#region Play(int repetitions)
		/// <summary>
		/// Plays an AVI file as an overlay for a animation control. The AVI file plays until the control stops or is destroyed.
		/// </summary>
		/// <param name="repetitions">The number of times to play the clip. -1 will repeat playback indefinately</param>
		/// <remarks>
		/// <p class="note"><b>Note: </b> You can use the <see cref="Play(int)"/> method to open a file and play it at the same time. After the clip ends, the control remains open.</p>
		/// <p class="body">This method plays the animation the specified number of times.</p>
		/// </remarks>
		public void Play( int repetitions) 
		{
			// Plays the whole clip the given number of times.
			this.Play( repetitions, StartFrameDefault, EndFrameDefault);
		}
		#endregion Play(int repetitions)

		#region Play()
		/// <summary>
		/// Plays an AVI file as an overlay for a animation control.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note: </b> You can use the <see cref="Play()"/> method to open a file and play it at the same time. After the clip ends, the control remains open.</p>
		/// <p class="body">This method plays the animation indefinitely.</p>
		/// </remarks>
		public void Play()
		{
			// Loops the current animation until it is stopped.
			this.Play( IndefiniteRepetitions, StartFrameDefault, EndFrameDefault);
		}
		#endregion Play()

		#endregion //Play

		#region Library Management

		// The following properties/methods manage the Shell32 library 
		// which is required to play an animation resource from Shell32.
		// This library is only loaded when necessary and is unloaded
		// when the control is disposed.

		private bool IsShellModuleLoaded
		{
			// A zero handle means the module is not loaded, or LoadLibraryEx failed.
			get { return this.hModuleShell != System.IntPtr.Zero; }
		}

		private void LoadShellLibrary()
		{
			if ( this.IsShellModuleLoaded )
				return;

			// The module is loaded as a data file so that only its resources are mapped and none
			// of its code runs.
			this.hModuleShell = NativeWindowMethods.LoadLibraryEx("shell32.dll", System.IntPtr.Zero, NativeWindowMethods.LOAD_LIBRARY_AS_DATAFILE);
		}

		private void UnloadShellLibrary()
		{
			if ( !this.IsShellModuleLoaded )
				return;

			// The handle is reset after freeing so that a second Dispose does not free it again.
			NativeWindowMethods.FreeLibrary( this.hModuleShell );			
			this.hModuleShell = System.IntPtr.Zero;
		}

		#endregion Library Management

		#endregion	//Methods

		#region Events

		#region StateChanged
		/// <summary>
		/// A static key is used so the handler is stored in the control's shared event list.
		/// </summary>
		private static readonly object EventStateChanged = new object();

		/// <summary>
		/// Occurs when the animation state changes.
		/// <seealso cref="IsPlaying"/>
		/// </summary>
		[LocalizedCategory("LC_Property Changed")]
		[LocalizedDescription("LD_AnimationControl_E_StateChanged")]
		public event EventHandler StateChanged
		{
			// The handler is kept in the Events list, and OnStateChanged reads it from there.
			add { this.Events.AddHandler( EventStateChanged, value ); }
			remove { this.Events.RemoveHandler( EventStateChanged, value ); }
		}

		/// <summary>
		/// Invokes the StateChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains information about the event.</param>
		/// <remarks>
		/// <p class="note"><b>Note</b> If you are using an instance of this control handle this event in the Form in which you are using this control. You should rarely have to override this method to respond to the event. Calling this method will result in the StateChanged event being fired. </p>
		/// </remarks>
		protected virtual void OnStateChanged( EventArgs e ) 
		{
			// A null EventArgs is rejected; callers pass EventArgs.Empty.
			if ( e == null )
				throw new ArgumentNullException( SR.GetString("LE__Exception_6") );

			// The handler is copied to a local before it is checked and invoked.
			EventHandler eventHandler = (EventHandler)this.Events[EventStateChanged];

			if( null != eventHandler)
			{
				eventHandler(this, e);
			}
		}

		#endregion //StateChanged

		#endregion // Events	

        #region Infragistics Standard Properties

        #region About

        /// <summary>
        /// Shows the About dialog for Infragistics .NET controls in Design time
        /// </summary>
        [EditorAttribute(typeof(AboutDialogEditor),typeof(System.Drawing.Design.UITypeEditor))] 
        [MergableProperty(false),
        EditorBrowsable(EditorBrowsableState.Never), 
        DesignOnly(true),
        ParenthesizePropertyName(true),
        LocalizedCategory("LC_Design"),
        LocalizedDescription("LD_AnimationControl_P_About"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object About
        {
            // This returns nothing; the attached editor shows the About dialog at design time.
            get { return null; }
        }

        #endregion //About
        #endregion //Infragistics Standard Properties

        #region IUltraLicensedComponent Members

        Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
        {
            // Returns the license validated in the constructor.
            get { return this.license; }
        }

        #endregion //Infragistics.Shared.IUltraLicensedComponent.License
    }
}
