// Stand-in for the missing core of the control library: the control bases, and the group box, button and label, drawn and used as WinForms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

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
	public abstract class UltraControlBase : Control, ISupportInitialize
	{
		private int initializing;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		public event PropertyChangedEventHandler PropertyChanged;

		protected UltraControlBase()
		{
			this.SetStyle( ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true );
		}

		public bool IsInitializing { get { return this.initializing > 0; } }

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

		/// <summary>Accessible object of the library's controls.</summary>
		public class UltraControlAccessibleObject : ControlAccessibleObject
		{
			public UltraControlAccessibleObject( UltraControlBase owner )
				: base( owner )
			{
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

		public UltraGroupBox()
		{
			this.SetStyle( ControlStyles.ContainerControl, true );
		}

		public AppearanceBase Appearance { get { return this.GetAppearance( ref this.appearance ); } set { this.SetAppearance( ref this.appearance, value ); } }
		public AppearanceBase ContentAreaAppearance { get { return this.GetAppearance( ref this.contentAreaAppearance ); } set { this.SetAppearance( ref this.contentAreaAppearance, value ); } }
		public AppearanceBase HeaderAppearance { get { return this.GetAppearance( ref this.headerAppearance ); } set { this.SetAppearance( ref this.headerAppearance, value ); } }

		public GroupBoxBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; this.PerformLayout(); this.Invalidate(); }
		}

		public virtual GroupBoxBorderStyle BorderStyleResolved
		{
			get { return this.borderStyle == GroupBoxBorderStyle.Default ? GroupBoxBorderStyle.Rectangular3D : this.borderStyle; }
		}

		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; this.PerformLayout(); this.Invalidate(); }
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

		/// <summary>Height of the header band across the top.</summary>
		internal int HeaderHeight
		{
			get { return this.HeaderFont.Height + 2; }
		}

		/// <summary>The area inside the border and below the header, where the child controls sit.</summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle r = this.ClientRectangle;
				int side = this.BorderStyleResolved == GroupBoxBorderStyle.None ? 0 : 3;
				r = Rectangle.FromLTRB( r.Left + side, r.Top + this.HeaderHeight + 1, r.Right - side, r.Bottom - side );
				Padding p = this.Padding;
				return Rectangle.FromLTRB( r.Left + p.Left, r.Top + p.Top, Math.Max( r.Left + p.Left, r.Right - p.Right ), Math.Max( r.Top + p.Top, r.Bottom - p.Bottom ) );
			}
		}

		protected override void OnFontChanged( EventArgs e )
		{
			base.OnFontChanged( e );
			this.PerformLayout();
		}

		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.PerformLayout();
			this.Invalidate();
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			Graphics g = e.Graphics;
			Rectangle client = this.ClientRectangle;
			int header = this.HeaderHeight;
			if ( this.contentAreaAppearance != null )
			{
				Color content = AppearanceBase.ResolveBackColor( this.contentAreaAppearance, Color.Empty );
				if ( !content.IsEmpty && content.A > 0 )
					using ( Brush b = new SolidBrush( content ) )
						g.FillRectangle( b, this.DisplayRectangle );
			}

			Font font = this.HeaderFont;
			Size textSize = TextRenderer.MeasureText( g, this.Text, font );
			Rectangle textRect = new Rectangle( 8, ( header - textSize.Height ) / 2, this.Text.Length > 0 ? textSize.Width : 0, textSize.Height );
			Color border = this.appearance != null && !this.appearance.BorderColor.IsEmpty ? this.appearance.BorderColor : SystemColors.ControlDark;
			Rectangle frame = Rectangle.FromLTRB( client.Left, client.Top + header / 2, client.Right, client.Bottom );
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
				case GroupBoxBorderStyle.HeaderSolid:
				case GroupBoxBorderStyle.HeaderDoubleSolid:
					ControlPaint.DrawBorder3D( g, new Rectangle( client.Left, client.Top + header - 2, client.Width, 2 ), Border3DStyle.Etched, Border3DSide.Top ); break;
				case GroupBoxBorderStyle.Parallel3D:
					ControlPaint.DrawBorder3D( g, frame, Border3DStyle.Etched, Border3DSide.Top | Border3DSide.Bottom ); break;
				case GroupBoxBorderStyle.ParallelSolid:
				case GroupBoxBorderStyle.ParallelDoubleSolid:
					using ( Pen pen = new Pen( border ) )
					{
						g.DrawLine( pen, frame.Left, frame.Top, frame.Right, frame.Top );
						g.DrawLine( pen, frame.Left, frame.Bottom - 1, frame.Right, frame.Bottom - 1 );
					}
					break;
			}
			g.Clip = clip;
			Color fore = AppearanceBase.ResolveForeColor( this.headerAppearance, AppearanceBase.ResolveForeColor( this.appearance, this.ForeColor ) );
			TextRenderer.DrawText( g, this.Text, font, textRect, this.Enabled ? fore : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.NoPadding );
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
