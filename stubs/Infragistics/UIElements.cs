// Stand-in for the missing core of the control library: the element tree a control lays out its parts in (rectangles, children, contexts, mouse hooks).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>The child elements of an element, in order.</summary>
	public class UIElementsCollection : IEnumerable
	{
		private readonly List<UIElement> elements = new List<UIElement>();

		public UIElement this[ int index ] { get { return this.elements[ index ]; } }
		public int Count { get { return this.elements.Count; } }

		public void Add( UIElement element )
		{
			this.elements.Add( element );
		}

		public void Remove( UIElement element )
		{
			this.elements.Remove( element );
		}

		public void Clear()
		{
			this.elements.Clear();
		}

		public bool Contains( UIElement element )
		{
			return this.elements.Contains( element );
		}

		public int IndexOf( UIElement element )
		{
			return this.elements.IndexOf( element );
		}

		public UIElementEnumerator GetEnumerator()
		{
			return new UIElementEnumerator( this );
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		public class UIElementEnumerator : IEnumerator, IDisposable
		{
			private readonly UIElementsCollection collection;
			private int index = -1;

			public UIElementEnumerator( UIElementsCollection collection )
			{
				this.collection = collection;
			}

			public UIElement Current { get { return this.collection[ this.index ]; } }
			object IEnumerator.Current { get { return this.Current; } }

			public bool MoveNext()
			{
				return ++this.index < this.collection.Count;
			}

			public void Reset()
			{
				this.index = -1;
			}

			public void Dispose()
			{
			}
		}
	}

	/// <summary>One rectangle of a control's face: a header, a button, a caption. Parents position their children.</summary>
	public abstract class UIElement : IDisposable
	{
		private UIElement parent;
		protected UIElementsCollection childElementsCollection;
		private Rectangle rect;
		private bool childElementsDirty = true;
		private object primaryContext;
		private AccessibleObject accessibilityInstance;

		protected UIElement( UIElement parent )
		{
			this.parent = parent;
		}

		public UIElement Parent { get { return this.parent; } }

		public virtual UIElementsCollection ChildElements
		{
			get
			{
				if ( this.childElementsCollection == null )
					this.childElementsCollection = new UIElementsCollection();
				return this.childElementsCollection;
			}
		}

		public bool HasChildElements { get { return this.childElementsCollection != null && this.childElementsCollection.Count > 0; } }

		public virtual Rectangle Rect
		{
			get { return this.rect; }
			set
			{
				if ( this.rect == value )
					return;
				this.rect = value;
				this.childElementsDirty = true;
			}
		}

		public virtual Rectangle RectInsideBorders
		{
			get
			{
				UIElementBorderStyle style = this.BorderStyle;
				return style == UIElementBorderStyle.None || style == UIElementBorderStyle.Default ? this.rect : Rectangle.Inflate( this.rect, -1, -1 );
			}
		}

		public Rectangle ClipRect
		{
			get
			{
				Rectangle clip = this.rect;
				for ( UIElement p = this.parent; p != null; p = p.parent )
					clip.Intersect( p.rect );
				return clip;
			}
		}

		public virtual Control Control { get { return this.parent == null ? null : this.parent.Control; } }

		public virtual bool Enabled { get { return this.parent == null || this.parent.Enabled; } }

		public virtual ISelectableItem SelectableItem { get { return this.parent == null ? null : this.parent.SelectableItem; } }

		public virtual bool IsAccessibleElement { get { return false; } }

		public virtual UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Default; } set { } }

		public virtual UIRole UIRole { get { return null; } }

		public virtual Region Region { get { return null; } }

		protected virtual bool ClipSelf { get { return false; } }

		protected virtual bool ClipChildren { get { return false; } }

		protected virtual Rectangle ClipRectChildren { get { return this.ClipRect; } }

		public virtual Border3DSide BorderSides { get { return Border3DSide.All; } }

		/// <summary>The cursor of the element's resolved appearance.</summary>
		public Cursor Cursor
		{
			get
			{
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requested = AppearancePropFlags.Cursor;
				this.InitAppearance( ref appearance, ref requested );
				return appearance.Cursor;
			}
		}

		/// <summary>The root element of the control the element is in.</summary>
		public ControlUIElementBase ControlElement
		{
			get
			{
				UIElement e = this;
				while ( e.parent != null )
					e = e.parent;
				return e as ControlUIElementBase;
			}
		}

		/// <summary>The component role of the control the element is in.</summary>
		public ComponentRole GetComponentRole()
		{
			IUltraControl control = this.Control as IUltraControl;
			return control == null ? null : control.ComponentRole;
		}

		public object PrimaryContext { get { return this.primaryContext; } set { this.primaryContext = value; } }

		public virtual AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( this.accessibilityInstance == null )
					this.accessibilityInstance = this.CreateAccessibilityInstance();
				return this.accessibilityInstance;
			}
		}

		public AccessibleObject AccessibilityInstanceResolved
		{
			get
			{
				for ( UIElement e = this; e != null; e = e.parent )
					if ( e.IsAccessibleElement )
						return e.AccessibilityInstance;
				Control control = this.Control;
				return control == null ? null : control.AccessibilityObject;
			}
		}

		protected virtual AccessibleObject CreateAccessibilityInstance()
		{
			return null;
		}

		public virtual AccessibleObject HitTest( int x, int y )
		{
			return null;
		}

		public virtual AccessibleObject Navigate( AccessibleNavigation navdir )
		{
			return null;
		}

		/// <summary>Marks the children for positioning again.</summary>
		public void DirtyChildElements()
		{
			this.DirtyChildElements( true );
		}

		public virtual void DirtyChildElements( bool invalidate )
		{
			this.childElementsDirty = true;
			if ( invalidate )
				this.Invalidate();
		}

		/// <summary>Positions the children where they are marked for it, and then theirs.</summary>
		public void VerifyChildElements()
		{
			this.VerifyChildElements( true );
		}

		public virtual void VerifyChildElements( bool recursive )
		{
			if ( this.childElementsDirty )
			{
				this.childElementsDirty = false;
				this.PositionChildElements();
			}
			if ( recursive && this.childElementsCollection != null )
				foreach ( UIElement child in this.childElementsCollection )
					child.VerifyChildElements( true );
		}

		protected virtual void PositionChildElements()
		{
		}

		public void Invalidate()
		{
			Control control = this.Control;
			if ( control != null && control.IsHandleCreated )
				control.Invalidate( this.rect );
		}

		public bool Contains( Point point, bool ignoreClipping )
		{
			return ( ignoreClipping ? this.rect : this.ClipRect ).Contains( point );
		}

		/// <summary>The deepest element at the point.</summary>
		public UIElement ElementFromPoint( Point point )
		{
			if ( !this.rect.Contains( point ) )
				return null;
			if ( this.childElementsCollection != null )
				for ( int i = this.childElementsCollection.Count - 1; i >= 0; i-- )
				{
					UIElement hit = this.childElementsCollection[ i ].ElementFromPoint( point );
					if ( hit != null )
						return hit;
				}
			return this;
		}

		/// <summary>The context object of the given type of this element or its nearest ancestor that has one.</summary>
		public virtual object GetContext( Type type )
		{
			return this.GetContext( type, true );
		}

		/// <summary>The context object of the given type of this element, or else of its nearest ancestor that has one when asked to look there.</summary>
		public virtual object GetContext( Type type, bool checkParentElementContexts )
		{
			for ( UIElement e = this; e != null; e = checkParentElementContexts ? e.parent : null )
				if ( e.primaryContext != null && ( type == null || type.IsInstanceOfType( e.primaryContext ) ) )
					return e.primaryContext;
			return null;
		}

		public object GetContext()
		{
			return this.GetContext( null );
		}

		public UIElement GetAncestor( Type type )
		{
			for ( UIElement e = this.parent; e != null; e = e.parent )
				if ( type.IsInstanceOfType( e ) )
					return e;
			return null;
		}

		public UIElement GetDescendant( Type type )
		{
			if ( this.childElementsCollection != null )
				foreach ( UIElement child in this.childElementsCollection )
				{
					if ( type.IsInstanceOfType( child ) )
						return child;
					UIElement found = child.GetDescendant( type );
					if ( found != null )
						return found;
				}
			return null;
		}

		/// <summary>Takes the first element of the type out of the collection, for reuse; null if there is none.</summary>
		public static UIElement ExtractExistingElement( UIElementsCollection elements, Type type, bool remove )
		{
			if ( elements == null )
				return null;
			foreach ( UIElement element in elements )
				if ( element.GetType() == type )
				{
					if ( remove )
						elements.Remove( element );
					return element;
				}
			return null;
		}

		public virtual void Dispose()
		{
			if ( this.childElementsCollection != null )
				foreach ( UIElement child in this.childElementsCollection )
					child.Dispose();
		}

		protected virtual void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}

		protected virtual void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		protected virtual void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		protected virtual void DrawBorders( ref UIElementDrawParams drawParams )
		{
		}

		protected virtual void DrawForeground( ref UIElementDrawParams drawParams )
		{
		}

		protected virtual bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			return false;
		}

		protected virtual void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
		}

		protected internal virtual bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			return false;
		}

		protected internal virtual bool OnMouseUp( MouseEventArgs e )
		{
			return false;
		}

		protected internal virtual void OnMouseEnter()
		{
		}

		protected internal virtual void OnMouseLeave()
		{
		}
	}

	/// <summary>The root element of a control: it covers the control's client area.</summary>
	public abstract class ControlUIElementBase : UIElement
	{
		private readonly Control control;
		private readonly IUltraControl ultraControl;

		protected ControlUIElementBase( Control control, IUltraControl ultraControl )
			: base( null )
		{
			this.control = control;
			this.ultraControl = ultraControl;
		}

		public override Control Control { get { return this.control; } }

		public override bool Enabled { get { return this.control.Enabled; } }

		public IUltraControl UltraControl { get { return this.ultraControl; } }

		public UIElement ElementWithMouseCapture { get; set; }

		/// <summary>The key mappings of the control; null when it maps no keys.</summary>
		protected virtual KeyActionMappingsBase KeyActionMappings { get { return null; } }

		/// <summary>The control's state flags the key mappings are checked against.</summary>
		protected virtual long CurrentState { get { return 0; } }

		protected virtual bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			return false;
		}

		/// <summary>Called before a mouse press is handed to the elements; true stops it there.</summary>
		protected virtual bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			return false;
		}

		internal bool ProcessPreMouseDown( MouseEventArgs e )
		{
			MouseMessageInfo msgInfo = new MouseMessageInfo( e );
			return this.OnPreMouseDown( ref msgInfo );
		}

		/// <summary>Performs the action the key mappings give the key in the control's current state; true if one was performed.</summary>
		internal bool ProcessKeyDown( KeyEventArgs e )
		{
			KeyActionMappingsBase mappings = this.KeyActionMappings;
			if ( mappings == null )
				return false;
			SpecialKeys specialKeys = ( e.Shift ? SpecialKeys.Shift : SpecialKeys.None ) | ( e.Control ? SpecialKeys.Ctrl : SpecialKeys.None ) |
				( e.Alt ? SpecialKeys.Alt : SpecialKeys.None );
			KeyActionMappingBase mapping = mappings.FindMapping( e.KeyCode, this.CurrentState, specialKeys );
			return mapping != null && this.PerformKeyAction( mapping.ActionCode, e.Shift, e.Control );
		}

		/// <summary>Sends the mouse to the element until the button is released.</summary>
		public void CaptureMouseForElement( UIElement element )
		{
			this.ElementWithMouseCapture = element;
			this.control.Capture = element != null;
		}

		public override void VerifyChildElements( bool recursive )
		{
			Rectangle client = this.control.ClientRectangle;
			if ( this.Rect != client )
				this.Rect = client;
			base.VerifyChildElements( recursive );
		}
	}

	/// <summary>Shows an image.</summary>
	public class ImageUIElement : UIElement
	{
		private Image image;

		public ImageUIElement( UIElement parent, Image image )
			: base( parent )
		{
			this.image = image;
		}

		public Image Image { get { return this.image; } set { this.image = value; } }
		public bool Scaled { get; set; }
		public bool CenterImage { get; set; }
		public ColorMap[] ColorMaps { get; set; }

		protected void InitImageElement( Image image )
		{
			this.image = image;
		}
	}

	/// <summary>Shows an image and a text.</summary>
	public class ImageAndTextUIElementEx : UIElement
	{
		public ImageAndTextUIElementEx( UIElement parent )
			: base( parent )
		{
		}

		public string Text { get; set; }
		public Image Image { get; set; }
		public HAlign TextHAlign { get; set; }
		public VAlign TextVAlign { get; set; }
		public HAlign ImageHAlign { get; set; }
		public VAlign ImageVAlign { get; set; }
		public bool MultiLine { get; set; }
		public bool WrapText { get; set; }
		public bool Vertical { get; set; }
		public bool RotateText { get; set; }
		public HotkeyPrefix HotkeyPrefix { get; set; }
		public TextPlacement TextPlacement { get; set; }
	}

	public static class ImageAndTextUIElement
	{
		/// <summary>Size of an image and a text side by side (stacked when vertical), with padding, spacing and borders.</summary>
		public static Size CalculateImageAndTextSize( Size imageSize, Size textSize, Size padding, Size spacing, Size extra, bool vertical,
			UIElementBorderStyle borderStyle, Border3DSide borderSides, ContentAlignment alignment )
		{
			int gap = imageSize.IsEmpty || textSize.IsEmpty ? 0 : vertical ? spacing.Height : spacing.Width;
			Size size = vertical
				? new Size( Math.Max( imageSize.Width, textSize.Width ), imageSize.Height + gap + textSize.Height )
				: new Size( imageSize.Width + gap + textSize.Width, Math.Max( imageSize.Height, textSize.Height ) );
			int border = borderStyle == UIElementBorderStyle.None || borderStyle == UIElementBorderStyle.Default ? 0 : 2;
			return new Size( size.Width + 2 * padding.Width + extra.Width + border, size.Height + 2 * padding.Height + extra.Height + border );
		}
	}

	/// <summary>Event data naming an element.</summary>
	public class UIElementEventArgs : EventArgs
	{
		private readonly UIElement element;

		public UIElementEventArgs( UIElement element )
		{
			this.element = element;
		}

		public UIElement Element { get { return this.element; } }
	}

	public delegate void UIElementEventHandler( object sender, UIElementEventArgs e );

	public partial struct UIElementDrawParams
	{
		public AppearanceData AppearanceData;
		private Graphics graphics;
		private Rectangle invalidRect;
		private UIElement element;

		public UIElementDrawParams( UIElement element, Graphics graphics, Rectangle invalidRect, AppearanceData appearanceData )
		{
			this.element = element;
			this.graphics = graphics;
			this.invalidRect = invalidRect;
			this.AppearanceData = appearanceData;
		}

		public Graphics Graphics { get { return this.graphics; } }
		public Rectangle InvalidRect { get { return this.invalidRect; } }
		public UIElement Element { get { return this.element; } }
		public ControlUIElementBase ControlElement { get { return this.element == null ? null : this.element.ControlElement; } }
		public AlphaBlendMode AlphaBlendMode { get { return AlphaBlendMode.Optimized; } }

		/// <summary>The font of the appearance, applied to the control's font.</summary>
		public Font Font
		{
			get
			{
				Control control = this.element == null ? null : this.element.Control;
				Font baseFont = control == null ? Control.DefaultFont : control.Font;
				return this.AppearanceData.FontData.Resolve( baseFont );
			}
		}

		public SolidBrush CreateSolidBrush( Color color )
		{
			return new SolidBrush( color );
		}

		public void DrawBackColor( Rectangle rect )
		{
			this.DrawBackColor( ref this.AppearanceData, rect, this.invalidRect, this.element == null || this.element.Enabled );
		}

		/// <summary>Draws the sides of a border in the appearance's border colour.</summary>
		public void DrawBorders( UIElementBorderStyle borderStyle, Border3DSide sides, Rectangle rect )
		{
			if ( borderStyle == UIElementBorderStyle.None || rect.Width <= 0 || rect.Height <= 0 )
				return;
			Color color = this.AppearanceData.BorderColor.IsEmpty ? SystemColors.ControlDark : this.AppearanceData.BorderColor;
			ButtonBorderStyle style = borderStyle == UIElementBorderStyle.Dotted ? ButtonBorderStyle.Dotted :
				borderStyle == UIElementBorderStyle.Dashed ? ButtonBorderStyle.Dashed : ButtonBorderStyle.Solid;
			ControlPaint.DrawBorder( this.graphics, rect,
				color, 1, ( sides & Border3DSide.Left ) != 0 ? style : ButtonBorderStyle.None,
				color, 1, ( sides & Border3DSide.Top ) != 0 ? style : ButtonBorderStyle.None,
				color, 1, ( sides & Border3DSide.Right ) != 0 ? style : ButtonBorderStyle.None,
				color, 1, ( sides & Border3DSide.Bottom ) != 0 ? style : ButtonBorderStyle.None );
		}

		public void DrawBackColor( ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled )
		{
			this.DrawBackColor( ref appearance, rect, invalidRect, enabled, null );
		}

		public void DrawBackColor( ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled, Blend blend )
		{
			DrawUtility.DrawBackColor( this.element == null ? null : this.element.Control, this.graphics, ref appearance, rect, invalidRect, enabled, null, AlphaBlendMode.Optimized, blend );
		}

		public void DrawImageBackground( ref AppearanceData appearance, Rectangle rect, Rectangle invalidRect, bool enabled )
		{
			DrawUtility.DrawImageBackground( this.graphics, ref appearance, AlphaBlendMode.Optimized, invalidRect, this.element == null ? null : this.element.Control, rect, null, enabled );
		}
	}

	/// <summary>A mouse message as the control received it.</summary>
	public struct MouseMessageInfo
	{
		private readonly MouseEventArgs args;

		public MouseMessageInfo( MouseEventArgs args )
		{
			this.args = args;
		}

		public MouseEventArgs MouseEventArgs { get { return this.args; } }
	}

	/// <summary>The control a root element belongs to.</summary>
	public interface IUltraControlElement
	{
		ControlUIElementBase MainUIElement { get; }
	}

	/// <summary>A push button element: a press and release inside it raises ElementClick.</summary>
	public class ButtonUIElement : ButtonUIElementBase
	{
		protected readonly UIElement parentElement;

		public event UIElementEventHandler ElementClick;

		public ButtonUIElement( UIElement parent )
			: base( parent )
		{
			this.parentElement = parent;
		}

		public string Text { get; set; }

		protected virtual void InitControlAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
		}

		protected virtual void InitializeDefaultAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.InitControlAppearance( ref appearance, ref requestedProps );
			this.InitializeDefaultAppearance( ref appearance, ref requestedProps );
		}

		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( e.Button != MouseButtons.Left )
				return false;
			captureMouseForElement = this;
			return true;
		}

		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Left && this.Rect.Contains( e.Location ) )
			{
				UIElementEventHandler handler = this.ElementClick;
				if ( handler != null )
					handler( this, new UIElementEventArgs( this ) );
			}
			return true;
		}
	}

	/// <summary>An element the user can move or size with the mouse; the stand-in sizes nothing.</summary>
	public abstract class AdjustableUIElement : UIElement
	{
		private readonly bool supportsLeftRightAdjustments, supportsUpDownAdjustments;

		protected AdjustableUIElement( UIElement parent, bool supportsLeftRightAdjustments, bool supportsUpDownAdjustments )
			: base( parent )
		{
			this.supportsLeftRightAdjustments = supportsLeftRightAdjustments;
			this.supportsUpDownAdjustments = supportsUpDownAdjustments;
		}

		public virtual bool Adjustable { get { return true; } }
		public virtual bool CancelCaptureOnEscape { get { return true; } }
		protected virtual bool DrawAdjustmentBarWhileSizing { get { return true; } }
		protected virtual bool SupportsLeftRightAdjustmentsFromLeftBorder { get { return false; } }
		protected virtual bool SupportsUpDownAdjustmentsFromTopBorder { get { return false; } }

		protected internal virtual void OnMouseMove( MouseEventArgs e )
		{
		}

		protected internal virtual void OnCaptureAborted()
		{
		}
	}
}
