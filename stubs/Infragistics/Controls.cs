// Stand-in for the missing core of the control library: the control bases, and the group box, button and label, drawn and used as WinForms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public enum UIElementButtonStyle
	{
		Default, Borderless, Button, Button3D, ButtonSoft, Flat, FlatBorderless, Popup, PopupBorderless, PopupSoft,
		WindowsXPButton, WindowsXPCommandButton, Office2003ToolbarButton, OfficeXPToolbarButton, VisualStudio2005Button,
		Office2007RibbonButton, ScenicRibbonButton
	}

	/// <summary>Event data of a property change of a control.</summary>
	public class PropertyChangedEventArgs : EventArgs
	{
		private readonly PropChangeInfo changeInfo;

		public PropertyChangedEventArgs( PropChangeInfo changeInfo )
		{
			this.changeInfo = changeInfo;
		}

		public PropChangeInfo ChangeInfo { get { return this.changeInfo; } }
	}

	public delegate void PropertyChangedEventHandler( object sender, PropertyChangedEventArgs e );

	/// <summary>Base of the library's controls: initialisation, property-change notification, owner-drawn.</summary>
	public abstract partial class UltraControlBase : Control, ISupportInitialize, IUltraControl
	{
		private int initializing;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private ComponentRole componentRole;
		private UIElement elementUnderMouse;
		private AppearancesCollection appearances;
		private Infragistics.Win.Touch.GestureManager gestureManager;

		public event PropertyChangedEventHandler PropertyChanged;

		protected UltraControlBase()
		{
			this.SetStyle( ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true );
		}

		public bool IsInitializing { get { return this.initializing > 0; } }

		/// <summary>The appearances the control's objects may share.</summary>
		public AppearancesCollection Appearances
		{
			get
			{
				if ( this.appearances == null )
					this.appearances = new AppearancesCollection();
				return this.appearances;
			}
		}

		public DefaultableBoolean UseOsThemes { get; set; }

		/// <summary>The stand-in draws no operating-system themes.</summary>
		public bool UseOsThemesResolved { get { return false; } }

		public bool UseFlatModeResolved { get { return false; } }

		/// <summary>The control's gesture manager, made on first use.</summary>
		internal Infragistics.Win.Touch.GestureManager GestureManager
		{
			get
			{
				if ( this.gestureManager == null && !this.IsDisposed )
					this.gestureManager = Infragistics.Win.Touch.GestureManager.Create( this );
				return this.gestureManager;
			}
		}

		/// <summary>The control's link to the application's style library.</summary>
		public ComponentRole ComponentRole
		{
			get
			{
				if ( this.componentRole == null )
					this.componentRole = this.CreateComponentRole();
				return this.componentRole;
			}
		}

		protected virtual ComponentRole CreateComponentRole()
		{
			return null;
		}

		/// <summary>The root of the control's element tree, if it lays out its parts in elements.</summary>
		protected virtual ControlUIElementBase ControlUIElement { get { return null; } }

		/// <summary>Hands a mouse press to the element under the mouse and then to its ancestors, until one takes it.</summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );
			ControlUIElementBase root = this.ControlUIElement;
			if ( root == null || root.ProcessPreMouseDown( e ) )
				return;
			root.VerifyChildElements( true );
			UIElement capture = null;
			for ( UIElement element = root.ElementFromPoint( e.Location ); element != null; element = element.Parent )
				if ( element.OnMouseDown( e, false, ref capture ) )
					break;
			root.ElementWithMouseCapture = capture;
		}

		/// <summary>Hands a mouse release to the element that captured the press, or else the one under the mouse, and then to its ancestors.</summary>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );
			ControlUIElementBase root = this.ControlUIElement;
			if ( root == null )
				return;
			UIElement element = root.ElementWithMouseCapture ?? root.ElementFromPoint( e.Location );
			root.ElementWithMouseCapture = null;
			for ( ; element != null; element = element.Parent )
				if ( element.OnMouseUp( e ) )
					break;
		}

		/// <summary>Performs the action the control's key mappings give the key.</summary>
		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			ControlUIElementBase root = this.ControlUIElement;
			if ( !e.Handled && root != null && root.ProcessKeyDown( e ) )
				e.Handled = true;
		}

		/// <summary>Tells elements when the mouse enters and leaves them.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );
			ControlUIElementBase root = this.ControlUIElement;
			if ( root != null )
				this.SetElementUnderMouse( root.ElementFromPoint( e.Location ) );
		}

		protected override void OnMouseLeave( EventArgs e )
		{
			base.OnMouseLeave( e );
			this.SetElementUnderMouse( null );
		}

		private void SetElementUnderMouse( UIElement element )
		{
			if ( element == this.elementUnderMouse )
				return;
			if ( this.elementUnderMouse != null )
				this.elementUnderMouse.OnMouseLeave();
			this.elementUnderMouse = element;
			if ( element != null )
				element.OnMouseEnter();
		}

		public void BeginInit()
		{
			this.initializing++;
		}

		public void EndInit()
		{
			if ( this.initializing > 0 && --this.initializing == 0 )
				this.OnEndInit();
		}

		protected virtual void OnEndInit()
		{
		}

		/// <summary>The handler the control hooks to the SubObjectPropChanged events of its sub-objects.</summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( this.subObjectPropChangeHandler == null )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
				return this.subObjectPropChangeHandler;
			}
		}

		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.Invalidate();
		}

		protected void NotifyPropChange( object propId )
		{
			this.NotifyPropChange( propId, null );
		}

		protected void NotifyPropChange( object propId, PropChangeInfo trigger )
		{
			this.OnPropertyChanged( new PropertyChangedEventArgs( new PropChangeInfo( this, propId, trigger ) ) );
		}

		protected virtual void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ( handler != null )
				handler( this, e );
		}

		IUIElementDrawFilter IUltraControl.DrawFilter { get { return null; } }
		IUIElementCreationFilter IUltraControl.CreationFilter { get { return null; } }
		IUIElementCursorFilter IUltraControl.CursorFilter { get { return null; } }
		ISelectionManager IUltraControl.SelectionManager { get { return null; } }
		bool IUltraControl.IsFlatMode { get { return false; } }
		bool IUltraControl.SupportThemes { get { return false; } }
		Cursor IUltraControl.DefaultCursor { get { return this.Cursor; } }
		ComponentRole IUltraControl.ComponentRole { get { return this.ComponentRole; } }

		void IUltraControl.FireMouseEnterElement( UIElementEventArgs e )
		{
		}

		void IUltraControl.FireMouseLeaveElement( UIElementEventArgs e )
		{
		}

		/// <summary>Accessible object of the library's controls.</summary>
		public class UltraControlAccessibleObject : ControlAccessibleObject
		{
			public UltraControlAccessibleObject( UltraControlBase owner )
				: base( owner )
			{
			}

			public AccessibleObject GetChildControlAccessibleObject( int x, int y )
			{
				Control owner = this.Owner;
				Control child = owner.GetChildAtPoint( owner.PointToClient( new Point( x, y ) ) );
				return child == null ? null : child.AccessibilityObject;
			}
		}
	}

	/// <summary>Base of the library's styled controls.</summary>
	public abstract class ControlBase : UltraControlBase
	{
		private bool useAppStyling = true;

		public bool UseAppStyling { get { return this.useAppStyling; } set { this.useAppStyling = value; } }

		internal virtual void OnAppStyleChanged()
		{
			this.Invalidate();
		}
	}
}

namespace Infragistics.Win.Misc
{
	public enum GroupBoxBorderStyle
	{
		Default, None, Rectangular3D, RectangularSolid, RectangularDoubleSolid, Rounded, Header3D, HeaderSolid, HeaderDoubleSolid,
		Parallel3D, ParallelSolid, ParallelDoubleSolid
	}

	/// <summary>A container with a border and a header that shows its Text.</summary>
	public class UltraGroupBox : ControlBase
	{
		private AppearanceBase appearance, contentAreaAppearance, headerAppearance;
		private GroupBoxBorderStyle borderStyle;
		private GroupBoxHeaderPosition headerPosition;
		private GroupBoxViewStyle viewStyle;
		private GroupBoxCaptionAlignment captionAlignment;
		private GroupBoxVerticalTextOrientation verticalTextOrientation;
		private DefaultableBoolean useOsThemes;
		private UltraGroupBoxUIElement uiElement;
		private bool useMnemonic = true, wrapText;
		internal UltraLicense license;

		public UltraGroupBox()
		{
			this.SetStyle( ControlStyles.ContainerControl, true );
		}

		public AppearanceBase Appearance { get { return this.GetAppearance( ref this.appearance ); } set { this.SetAppearance( ref this.appearance, value ); } }
		public AppearanceBase ContentAreaAppearance { get { return this.GetAppearance( ref this.contentAreaAppearance ); } set { this.SetAppearance( ref this.contentAreaAppearance, value ); } }
		public AppearanceBase HeaderAppearance { get { return this.GetAppearance( ref this.headerAppearance ); } set { this.SetAppearance( ref this.headerAppearance, value ); } }

		public GroupBoxBorderStyle BorderStyle { get { return this.borderStyle; } set { this.borderStyle = value; this.OnLayoutChanged(); } }
		public GroupBoxHeaderPosition HeaderPosition { get { return this.headerPosition; } set { this.headerPosition = value; this.OnLayoutChanged(); } }
		public GroupBoxCaptionAlignment CaptionAlignment { get { return this.captionAlignment; } set { this.captionAlignment = value; this.OnLayoutChanged(); } }
		public GroupBoxVerticalTextOrientation VerticalTextOrientation { get { return this.verticalTextOrientation; } set { this.verticalTextOrientation = value; this.OnLayoutChanged(); } }
		public DefaultableBoolean UseOsThemes { get { return this.useOsThemes; } set { this.useOsThemes = value; this.Invalidate(); } }
		public bool UseMnemonic { get { return this.useMnemonic; } set { this.useMnemonic = value; this.Invalidate(); } }
		public bool WrapText { get { return this.wrapText; } set { this.wrapText = value; this.OnLayoutChanged(); } }

		public virtual GroupBoxViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				GroupBoxViewStyle old = this.ViewStyleResolved;
				this.viewStyle = value;
				if ( old != this.ViewStyleResolved )
					this.OnViewStyleChanged( this.ViewStyleResolved );
				this.OnLayoutChanged();
			}
		}

		public GroupBoxViewStyle ViewStyleResolved { get { return this.viewStyle == GroupBoxViewStyle.Default ? GroupBoxViewStyle.Standard : this.viewStyle; } }

		public virtual GroupBoxBorderStyle BorderStyleResolved
		{
			get { return this.borderStyle == GroupBoxBorderStyle.Default ? GroupBoxBorderStyle.Rectangular3D : this.borderStyle; }
		}

		public virtual GroupBoxHeaderPosition HeaderPositionResolved
		{
			get { return this.headerPosition == GroupBoxHeaderPosition.Default ? GroupBoxHeaderPosition.Top : this.headerPosition; }
		}

		public GroupBoxCaptionAlignment CaptionAlignmentResolved
		{
			get
			{
				if ( this.captionAlignment != GroupBoxCaptionAlignment.Default )
					return this.captionAlignment;
				switch ( this.HeaderPositionResolved )
				{
					case GroupBoxHeaderPosition.TopCenter: case GroupBoxHeaderPosition.BottomCenter:
					case GroupBoxHeaderPosition.LeftCenter: case GroupBoxHeaderPosition.RightCenter:
						return GroupBoxCaptionAlignment.Center;
					case GroupBoxHeaderPosition.TopRight: case GroupBoxHeaderPosition.BottomRight:
					case GroupBoxHeaderPosition.LeftBottom: case GroupBoxHeaderPosition.RightBottom:
						return GroupBoxCaptionAlignment.Far;
					default:
						return GroupBoxCaptionAlignment.Near;
				}
			}
		}

		internal GroupBoxVerticalTextOrientation VerticalTextOrientationUnresolved { get { return this.verticalTextOrientation; } }

		public bool HeaderIsOnTop { get { GroupBoxHeaderPosition p = this.HeaderPositionResolved; return p == GroupBoxHeaderPosition.Top || p == GroupBoxHeaderPosition.TopCenter || p == GroupBoxHeaderPosition.TopRight; } }
		public bool HeaderIsOnBottom { get { GroupBoxHeaderPosition p = this.HeaderPositionResolved; return p == GroupBoxHeaderPosition.BottomLeft || p == GroupBoxHeaderPosition.BottomCenter || p == GroupBoxHeaderPosition.BottomRight; } }
		public bool HeaderIsOnLeft { get { GroupBoxHeaderPosition p = this.HeaderPositionResolved; return p == GroupBoxHeaderPosition.LeftTop || p == GroupBoxHeaderPosition.LeftCenter || p == GroupBoxHeaderPosition.LeftBottom; } }
		public bool HeaderIsOnRight { get { return !this.HeaderIsOnTop && !this.HeaderIsOnBottom && !this.HeaderIsOnLeft; } }
		public bool HeaderIsHorizontal { get { return this.HeaderIsOnTop || this.HeaderIsOnBottom; } }
		public bool HeaderIsVertical { get { return !this.HeaderIsHorizontal; } }

		/// <summary>The header is a band inside the border (the Header styles set on the box).</summary>
		public bool HeaderIsInsideBorder
		{
			get
			{
				GroupBoxBorderStyle b = this.borderStyle;
				return b == GroupBoxBorderStyle.Header3D || b == GroupBoxBorderStyle.HeaderSolid || b == GroupBoxBorderStyle.HeaderDoubleSolid;
			}
		}

		/// <summary>The header sits on the border line, outside the framed area.</summary>
		public bool HeaderIsOutsideBorder { get { return !this.HeaderIsInsideBorder && this.borderStyle != GroupBoxBorderStyle.None; } }

		public bool HeaderSpansEntireContentArea { get { return this.HeaderIsInsideBorder; } }

		public UIElementBorderStyle HeaderBorderStyleResolved
		{
			get
			{
				switch ( this.BorderStyleResolved )
				{
					case GroupBoxBorderStyle.Header3D: return UIElementBorderStyle.Etched;
					case GroupBoxBorderStyle.HeaderSolid: case GroupBoxBorderStyle.HeaderDoubleSolid: return UIElementBorderStyle.Solid;
					default: return UIElementBorderStyle.None;
				}
			}
		}

		/// <summary>Width of the border line.</summary>
		public int BorderWidth
		{
			get
			{
				switch ( this.BorderStyleResolved )
				{
					case GroupBoxBorderStyle.None: return 0;
					case GroupBoxBorderStyle.RectangularSolid: case GroupBoxBorderStyle.HeaderSolid: case GroupBoxBorderStyle.ParallelSolid: return 1;
					case GroupBoxBorderStyle.RectangularDoubleSolid: case GroupBoxBorderStyle.HeaderDoubleSolid: case GroupBoxBorderStyle.ParallelDoubleSolid: return 3;
					default: return 2;
				}
			}
		}

		public int HeaderInsideBorderOffset { get { return 1; } }
		public int HeaderOutsideBorderOffset { get { return 0; } }
		public int InsideHeaderCaptionPadding { get { return 3; } }
		public int ExpansionIndicatorOffsetFromBorder { get { return 2; } }
		public int ExpansionIndicatorOffsetFromCaption { get { return 3; } }
		public Size ExpansionIndicatorSize { get { return new Size( 12, 12 ); } }

		protected internal virtual bool HasExpansionIndicator { get { return false; } }

		/// <summary>The box is expanded: always, unless it is an expandable group box that is collapsed.</summary>
		internal bool IsExpanded
		{
			get
			{
				UltraExpandableGroupBox expandable = this as UltraExpandableGroupBox;
				return expandable == null || expandable.Expanded;
			}
		}

		internal bool IsDesignMode { get { return this.DesignMode; } }

		/// <summary>Set while the box changes its expansion itself, so that no expansion events are raised.</summary>
		internal bool SuppressExpansionEvents { get; set; }

		public UltraGroupBoxUIElement UIElement
		{
			get
			{
				if ( this.uiElement == null )
					this.uiElement = new UltraGroupBoxUIElement( this );
				return this.uiElement;
			}
		}

		protected override ControlUIElementBase ControlUIElement { get { return this.UIElement; } }

		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; this.OnLayoutChanged(); }
		}

		public override Color BackColor
		{
			get { return AppearanceBase.ResolveBackColor( this.appearance, base.BackColor ); }
			set { base.BackColor = value; }
		}

		/// <summary>The font the header text is drawn with.</summary>
		internal Font HeaderFont
		{
			get { return AppearanceBase.ResolveFont( this.headerAppearance, AppearanceBase.ResolveFont( this.appearance, this.Font ) ); }
		}

		/// <summary>Thickness of the header band.</summary>
		internal int HeaderHeight
		{
			get
			{
				int height = this.HeaderFont.Height + 2;
				return this.HasExpansionIndicator ? Math.Max( height, this.ExpansionIndicatorSize.Height + 2 * this.ExpansionIndicatorOffsetFromBorder ) : height;
			}
		}

		/// <summary>The area inside the border and beside the header, where the child controls sit.</summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle r = this.ClientRectangle;
				int side = this.BorderWidth + 1;
				int header = this.HeaderHeight + 1;
				r = Rectangle.FromLTRB( r.Left + ( this.HeaderIsOnLeft ? header : side ), r.Top + ( this.HeaderIsOnTop ? header : side ),
					r.Right - ( this.HeaderIsOnRight ? header : side ), r.Bottom - ( this.HeaderIsOnBottom ? header : side ) );
				Padding p = this.Padding;
				return Rectangle.FromLTRB( r.Left + p.Left, r.Top + p.Top, Math.Max( r.Left + p.Left, r.Right - p.Right ), Math.Max( r.Top + p.Top, r.Bottom - p.Bottom ) );
			}
		}

		/// <summary>Size of the whole control for the given size of its content area.</summary>
		public Size GetPreferredControlSize( Size contentSize )
		{
			Rectangle display = this.DisplayRectangle;
			return new Size( contentSize.Width + this.Width - display.Width, contentSize.Height + this.Height - display.Height );
		}

		/// <summary>Resolves the header's look: the header appearance, then the control's appearance.</summary>
		public void ResolveHeaderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveHeaderAppearanceInternal( ref appearance, ref requestedProps );
		}

		internal virtual void ResolveHeaderAppearanceInternal( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.headerAppearance != null )
				this.headerAppearance.MergeData( ref appearance, ref requestedProps );
			if ( this.appearance != null )
				this.appearance.MergeData( ref appearance, ref requestedProps );
		}

		internal bool ShouldHonorHeaderTextHAlign( ref AppearanceData appearance )
		{
			return this.captionAlignment == GroupBoxCaptionAlignment.Default;
		}

		internal virtual void OnViewStyleChanged( GroupBoxViewStyle newValue )
		{
		}

		protected internal virtual bool IsPointDesignTimeActive( Point pt )
		{
			return false;
		}

		protected virtual void RefreshPanel()
		{
		}

		internal override void OnAppStyleChanged()
		{
			this.OnLayoutChanged();
		}

		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			this.OnLayoutChanged();
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.OnLayoutChanged();
		}

		private void OnLayoutChanged()
		{
			this.UIElement.DirtyChildElements( false );
			this.PerformLayout();
			this.Invalidate();
			this.RefreshPanel();
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			Graphics g = e.Graphics;
			this.UIElement.VerifyChildElements( true );
			Rectangle header = this.UIElement.Header.Rect;
			if ( this.contentAreaAppearance != null )
			{
				Color content = AppearanceBase.ResolveBackColor( this.contentAreaAppearance, Color.Empty );
				if ( !content.IsEmpty && content.A > 0 )
					using ( Brush b = new SolidBrush( content ) )
						g.FillRectangle( b, this.DisplayRectangle );
			}

			Font font = this.HeaderFont;
			GroupBoxHeaderUIElement headerElement = this.UIElement.Header;
			Rectangle textRect = this.HeaderIsHorizontal && this.Text.Length > 0 ? headerElement.CaptionElem.Rect : Rectangle.Empty;
			Color border = this.appearance != null && !this.appearance.BorderColor.IsEmpty ? this.appearance.BorderColor : SystemColors.ControlDark;
			Rectangle client = this.ClientRectangle;
			Rectangle frame = Rectangle.FromLTRB( client.Left + ( this.HeaderIsOnLeft ? header.Width / 2 : 0 ), client.Top + ( this.HeaderIsOnTop ? header.Height / 2 : 0 ),
				client.Right - ( this.HeaderIsOnRight ? header.Width / 2 : 0 ), client.Bottom - ( this.HeaderIsOnBottom ? header.Height / 2 : 0 ) );
			Border3DSide parallel = this.HeaderIsHorizontal ? Border3DSide.Top | Border3DSide.Bottom : Border3DSide.Left | Border3DSide.Right;
			Region clip = g.Clip;
			g.ExcludeClip( textRect );
			switch ( this.BorderStyleResolved )
			{
				case GroupBoxBorderStyle.Rectangular3D:
				case GroupBoxBorderStyle.Rounded:
					ControlPaint.DrawBorder3D( g, frame, Border3DStyle.Etched ); break;
				case GroupBoxBorderStyle.RectangularSolid:
					ControlPaint.DrawBorder( g, frame, border, ButtonBorderStyle.Solid ); break;
				case GroupBoxBorderStyle.RectangularDoubleSolid:
					ControlPaint.DrawBorder( g, frame, border, ButtonBorderStyle.Solid );
					ControlPaint.DrawBorder( g, Rectangle.Inflate( frame, -2, -2 ), border, ButtonBorderStyle.Solid ); break;
				case GroupBoxBorderStyle.Header3D:
					ControlPaint.DrawBorder3D( g, client, Border3DStyle.Etched );
					ControlPaint.DrawBorder3D( g, header, Border3DStyle.Etched ); break;
				case GroupBoxBorderStyle.HeaderSolid:
				case GroupBoxBorderStyle.HeaderDoubleSolid:
					ControlPaint.DrawBorder( g, client, border, ButtonBorderStyle.Solid );
					ControlPaint.DrawBorder( g, header, border, ButtonBorderStyle.Solid ); break;
				case GroupBoxBorderStyle.Parallel3D:
					ControlPaint.DrawBorder3D( g, frame, Border3DStyle.Etched, parallel ); break;
				case GroupBoxBorderStyle.ParallelSolid:
				case GroupBoxBorderStyle.ParallelDoubleSolid:
					ControlPaint.DrawBorder( g, frame, border, 1, this.HeaderIsVertical ? ButtonBorderStyle.Solid : ButtonBorderStyle.None, border, 1, this.HeaderIsHorizontal ? ButtonBorderStyle.Solid : ButtonBorderStyle.None,
						border, 1, this.HeaderIsVertical ? ButtonBorderStyle.Solid : ButtonBorderStyle.None, border, 1, this.HeaderIsHorizontal ? ButtonBorderStyle.Solid : ButtonBorderStyle.None );
					break;
			}
			g.Clip = clip;
			if ( this.HasExpansionIndicator && headerElement.ExpansionElem != null )
			{
				Rectangle indicator = headerElement.ExpansionElem.Rect;
				g.FillRectangle( SystemBrushes.Window, indicator );
				g.DrawRectangle( SystemPens.ControlDark, indicator.X, indicator.Y, indicator.Width - 1, indicator.Height - 1 );
				int mid = indicator.Top + indicator.Height / 2;
				g.DrawLine( SystemPens.ControlText, indicator.Left + 3, mid, indicator.Right - 4, mid );
				if ( !this.IsExpanded )
					g.DrawLine( SystemPens.ControlText, indicator.Left + indicator.Width / 2, indicator.Top + 3, indicator.Left + indicator.Width / 2, indicator.Bottom - 4 );
			}
			AppearanceData data = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.ForeColor;
			this.ResolveHeaderAppearance( ref data, ref flags );
			Color fore = data.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) ? data.ForeColor : this.ForeColor;
			TextRenderer.DrawText( g, this.Text, font, textRect, this.Enabled ? fore : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding );
			base.OnPaint( e );
		}

		private AppearanceBase GetAppearance( ref AppearanceBase field )
		{
			if ( field == null )
				this.SetAppearance( ref field, new Infragistics.Win.Appearance() );
			return field;
		}

		private void SetAppearance( ref AppearanceBase field, AppearanceBase value )
		{
			field = AppearanceBase.Link( field, value, this.SubObjectPropChangeHandler );
			this.OnSubObjectPropChanged( null );
		}

		/// <summary>Accessible object of a group box.</summary>
		public class GroupBoxAccessibleObject : UltraControlAccessibleObject
		{
			public GroupBoxAccessibleObject( UltraGroupBox groupBox )
				: base( groupBox )
			{
			}
		}
	}

	/// <summary>Base of the push buttons: draws a button face with its text and image and raises Click on a click, Space or Enter.</summary>
	public abstract class UltraButtonBase : ControlBase, IButtonControl
	{
		private AppearanceBase appearance, hotTrackAppearance, pressedAppearance;
		private DialogResult dialogResult;
		private UIElementButtonStyle buttonStyle;
		private bool isDefault, pressed, hot;
		private bool showFocusRect = true, showOutline = true;

		protected UltraButtonBase()
		{
			this.SetStyle( ControlStyles.Selectable | ControlStyles.StandardClick, true );
		}

		public AppearanceBase Appearance { get { return this.GetAppearance( ref this.appearance ); } set { this.SetAppearance( ref this.appearance, value ); } }
		public AppearanceBase HotTrackAppearance { get { return this.GetAppearance( ref this.hotTrackAppearance ); } set { this.SetAppearance( ref this.hotTrackAppearance, value ); } }
		public AppearanceBase PressedAppearance { get { return this.GetAppearance( ref this.pressedAppearance ); } set { this.SetAppearance( ref this.pressedAppearance, value ); } }
		public UIElementButtonStyle ButtonStyle { get { return this.buttonStyle; } set { this.buttonStyle = value; this.Invalidate(); } }
		public DialogResult DialogResult { get { return this.dialogResult; } set { this.dialogResult = value; } }
		public bool ShowFocusRect { get { return this.showFocusRect; } set { this.showFocusRect = value; this.Invalidate(); } }
		public bool ShowOutline { get { return this.showOutline; } set { this.showOutline = value; this.Invalidate(); } }

		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; this.Invalidate(); }
		}

		public override Font Font
		{
			get { return AppearanceBase.ResolveFont( this.appearance, base.Font ); }
			set { base.Font = value; }
		}

		public override Color ForeColor
		{
			get { return AppearanceBase.ResolveForeColor( this.appearance, base.ForeColor ); }
			set { base.ForeColor = value; }
		}

		public override Color BackColor
		{
			get { return AppearanceBase.ResolveBackColor( this.appearance, base.BackColor ); }
			set { base.BackColor = value; }
		}

		/// <summary>Size the button needs for its text and image within the proposed size.</summary>
		protected virtual Size CalculatePreferredSize( Size proposedSize )
		{
			Size text = TextRenderer.MeasureText( this.Text, this.Font, new Size( Math.Max( 1, this.CalculateWidthAvailable( proposedSize.Width ) ), 0 ), TextFormatFlags.WordBreak );
			Image image = this.appearance != null ? this.appearance.Image as Image : null;
			int imageWidth = image == null ? 0 : image.Width + ( text.Width > 0 ? 2 : 0 );
			return new Size( text.Width + imageWidth + 8, Math.Max( text.Height, image == null ? 0 : image.Height ) + 8 );
		}

		/// <summary>Width left for the text inside the button's borders.</summary>
		protected virtual int CalculateWidthAvailable( int width )
		{
			return width <= 0 ? int.MaxValue / 2 : width - 8;
		}

		public override Size GetPreferredSize( Size proposedSize )
		{
			return this.CalculatePreferredSize( proposedSize );
		}

		/// <summary>The button's mnemonic was pressed: it clicks.</summary>
		internal virtual void OnMnemonicPressed()
		{
			this.PerformClick();
		}

		protected override bool ProcessMnemonic( char charCode )
		{
			if ( this.CanSelect && Control.IsMnemonic( charCode, this.Text ) )
			{
				this.OnMnemonicPressed();
				return true;
			}
			return false;
		}

		public void NotifyDefault( bool value )
		{
			this.isDefault = value;
			this.Invalidate();
		}

		public void PerformClick()
		{
			if ( this.CanSelect )
				this.OnClick( EventArgs.Empty );
		}

		protected override void OnClick( EventArgs e )
		{
			Form form = this.FindForm();
			if ( form != null && this.dialogResult != DialogResult.None )
				form.DialogResult = this.dialogResult;
			base.OnClick( e );
		}

		protected virtual void ButtonKeyDown( KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Space )
				this.SetPressed( true );
			else if ( e.KeyCode == Keys.Enter )
				this.PerformClick();
		}

		protected virtual void ButtonKeyUp( KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Space && this.pressed )
			{
				this.SetPressed( false );
				this.PerformClick();
			}
		}

		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
			if ( !e.Handled )
				this.ButtonKeyDown( e );
		}

		protected override void OnKeyUp( KeyEventArgs e )
		{
			base.OnKeyUp( e );
			if ( !e.Handled )
				this.ButtonKeyUp( e );
		}

		protected override void OnMouseDown( MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Left )
			{
				this.Focus();
				this.SetPressed( true );
			}
			base.OnMouseDown( e );
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			this.SetPressed( false );
			base.OnMouseUp( e );
		}

		protected override void OnMouseEnter( EventArgs e )
		{
			this.hot = true;
			this.Invalidate();
			base.OnMouseEnter( e );
		}

		protected override void OnMouseLeave( EventArgs e )
		{
			this.hot = false;
			this.Invalidate();
			base.OnMouseLeave( e );
		}

		protected override void OnGotFocus( EventArgs e )
		{
			this.Invalidate();
			base.OnGotFocus( e );
		}

		protected override void OnLostFocus( EventArgs e )
		{
			this.SetPressed( false );
			base.OnLostFocus( e );
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			Graphics g = e.Graphics;
			Rectangle r = this.ClientRectangle;
			AppearanceBase state = this.pressed && this.pressedAppearance != null ? this.pressedAppearance :
				this.hot && this.hotTrackAppearance != null ? this.hotTrackAppearance : this.appearance;
			bool borderless = this.buttonStyle == UIElementButtonStyle.Borderless || this.buttonStyle == UIElementButtonStyle.FlatBorderless ||
				( this.buttonStyle == UIElementButtonStyle.PopupBorderless && !this.hot );
			if ( !borderless )
				ControlPaint.DrawButton( g, r, !this.Enabled ? ButtonState.Inactive : this.pressed ? ButtonState.Pushed : ButtonState.Normal );
			Image image = ( state != null ? state.Image : null ) as Image;
			if ( image == null && this.appearance != null )
				image = this.appearance.Image as Image;
			Rectangle textRect = Rectangle.Inflate( r, -3, -3 );
			if ( image != null )
			{
				int x = this.Text.Length > 0 ? textRect.Left : r.Left + ( r.Width - image.Width ) / 2;
				g.DrawImage( image, x, r.Top + ( r.Height - image.Height ) / 2, image.Width, image.Height );
				if ( this.Text.Length > 0 )
					textRect = Rectangle.FromLTRB( x + image.Width + 2, textRect.Top, textRect.Right, textRect.Bottom );
			}
			Color fore = this.Enabled ? AppearanceBase.ResolveForeColor( state, this.ForeColor ) : SystemColors.GrayText;
			TextRenderer.DrawText( g, this.Text, AppearanceBase.ResolveFont( state, this.Font ), textRect, fore,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak );
			if ( this.Focused && this.showFocusRect && this.ShowFocusCues )
				ControlPaint.DrawFocusRectangle( g, Rectangle.Inflate( r, -3, -3 ) );
			else if ( this.isDefault && this.showOutline && !borderless )
				ControlPaint.DrawBorder( g, r, SystemColors.WindowFrame, ButtonBorderStyle.Solid );
			base.OnPaint( e );
		}

		private void SetPressed( bool value )
		{
			if ( this.pressed == value )
				return;
			this.pressed = value;
			this.Invalidate();
		}

		private AppearanceBase GetAppearance( ref AppearanceBase field )
		{
			if ( field == null )
				this.SetAppearance( ref field, new Infragistics.Win.Appearance() );
			return field;
		}

		private void SetAppearance( ref AppearanceBase field, AppearanceBase value )
		{
			field = AppearanceBase.Link( field, value, this.SubObjectPropChangeHandler );
			this.Invalidate();
		}
	}

	/// <summary>A push button.</summary>
	public class UltraButton : UltraButtonBase
	{
		protected override Size DefaultSize { get { return new Size( 75, 23 ); } }
	}

	/// <summary>A label whose appearance sets its font, colours and text alignment, with an optional outer and inner border.</summary>
	public class UltraLabel : Label, ISupportInitialize
	{
		private AppearanceBase appearance;
		private UIElementBorderStyle borderStyleInner, borderStyleOuter;
		private Color imageTransparentColor = Color.Empty;
		private bool useAppStyling = true;
		private ContentAlignment textAlign = ContentAlignment.TopLeft;

		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearance == null )
					this.Appearance = new Infragistics.Win.Appearance();
				return this.appearance;
			}
			set
			{
				this.appearance = AppearanceBase.Link( this.appearance, value, this.OnAppearanceChanged );
				this.OnAppearanceChanged( null );
			}
		}

		public UIElementBorderStyle BorderStyleInner { get { return this.borderStyleInner; } set { this.borderStyleInner = value; this.Invalidate(); } }
		public UIElementBorderStyle BorderStyleOuter { get { return this.borderStyleOuter; } set { this.borderStyleOuter = value; this.Invalidate(); } }

		/// <summary>Set from another thread (a worker's step), the text is set on the label's own thread, as a window's text is.</summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				if ( this.InvokeRequired && this.IsHandleCreated )
					this.Invoke( new MethodInvoker( () => base.Text = value ) );
				else
					base.Text = value;
			}
		}

		public Color ImageTransparentColor { get { return this.imageTransparentColor; } set { this.imageTransparentColor = value; } }
		public bool UseAppStyling { get { return this.useAppStyling; } set { this.useAppStyling = value; } }

		public override ContentAlignment TextAlign
		{
			get { return AppearanceBase.ResolveTextAlign( this.appearance, this.textAlign ); }
			set { this.textAlign = value; base.TextAlign = this.TextAlign; }
		}

		public override Font Font
		{
			get { return AppearanceBase.ResolveFont( this.appearance, base.Font ); }
			set { base.Font = value; }
		}

		public override Color ForeColor
		{
			get { return AppearanceBase.ResolveForeColor( this.appearance, base.ForeColor ); }
			set { base.ForeColor = value; }
		}

		public override Color BackColor
		{
			get { return AppearanceBase.ResolveBackColor( this.appearance, base.BackColor ); }
			set { base.BackColor = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			Color color = this.appearance != null ? this.appearance.BorderColor : Color.Empty;
			Rectangle r = this.ClientRectangle;
			AppearanceBase.DrawBorder( e.Graphics, r, this.borderStyleOuter, color );
			AppearanceBase.DrawBorder( e.Graphics, Rectangle.Inflate( r, -1, -1 ), this.borderStyleInner, color );
		}

		private void OnAppearanceChanged( PropChangeInfo propChange )
		{
			base.TextAlign = this.TextAlign;
			this.OnFontChanged( EventArgs.Empty );
			this.Invalidate();
		}
	}
}
