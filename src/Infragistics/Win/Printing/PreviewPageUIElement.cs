using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// UIElement for the page in the print preview page area.
	/// </summary>
	[ComVisible(true)]
	public class PreviewPageUIElement : UIElement
	{
		#region Private Members

		private UltraPreviewPageInfo page;
		private PreviewPageViewBoxUIElement viewBoxElement = null;

		#endregion // Private Members

		#region Constructor
		/// <summary>
		/// Infrstructure.
		/// </summary>
        /// <param name="parent">Parent element. Must be <see cref="PreviewPageFrameUIElement" />.</param>
        /// <param name="page">Preview page info object.</param>
		public PreviewPageUIElement(PreviewPageFrameUIElement parent, UltraPreviewPageInfo page)
			: base(parent)
		{
			this.Initialize(page);
		}
		#endregion // Constructor

		#region Page
		/// <summary>
		/// Returns the print document page that this element represents.
		/// </summary>
		public UltraPreviewPageInfo Page
		{
			get { return this.page; }
		}
		#endregion // Page
		
		#region PreviewControl
		private UltraPrintPreviewControlBase PreviewControl
		{
			get { return this.Control as UltraPrintPreviewControlBase; }
		}
		#endregion // PreviewControl

		#region MarginBounds
		/// <summary>
		/// Page margin bounds converted to display size at the visible zoom, rounded, then offset
		/// into this element's inner rectangle.
		/// </summary>
		private Rectangle MarginBounds
		{
			get
			{
				UltraPrintPreviewControlBase ppControl = this.PreviewControl;
				UltraPreviewPageInfo ppInfo = this.Page;

				if ( ppInfo == null || ppControl == null )
					return Rectangle.Empty;

				RectangleF mb = ppInfo.MarginBounds;

				mb = ppControl.Metrics.ConvertToDisplaySize(mb, (float)ppControl.Metrics.VisibleZoom);
				
				Rectangle m = new Rectangle((int)Infragistics.Win.Misc.Utilities.Round(mb.Left, false),
					(int)Infragistics.Win.Misc.Utilities.Round(mb.Top, false), 
					(int)Infragistics.Win.Misc.Utilities.Round(mb.Width, false), (int)Infragistics.Win.Misc.Utilities.Round(mb.Height, false));
				
				Rectangle ib = this.RectInsideBorders;
				m.Offset(ib.Location);

				return m;
			}
		}
		#endregion // MarginBounds

		#region ViewBoxElement
		/// <summary>
		/// The view box child is created once and reused across every layout pass.
		/// </summary>
		internal PreviewPageViewBoxUIElement ViewBoxElement
		{
			get
			{
				if ( this.viewBoxElement == null )
					this.viewBoxElement = new PreviewPageViewBoxUIElement( this );

				return this.viewBoxElement;
			}
		}
		#endregion // ViewBoxElement

		#region Initialize
		internal void Initialize(UltraPreviewPageInfo page)
		{
			this.page = page;
			// The page is also the primary context, so context lookups resolve to this page.
			this.PrimaryContext = page;
		}
		#endregion // Initialize

		#region DrawMarginOutline
		/// <summary>
		/// This method is compiled in only when PRINT_MARGIN_OUTLINE is defined; otherwise the
		/// calls to it are removed.
		/// </summary>
		[ Conditional( "PRINT_MARGIN_OUTLINE" ) ]
		private void DrawMarginOutline(Graphics g)
		{
			Rectangle pageArea = this.MarginBounds;
			ControlPaint.DrawFocusRectangle(g, pageArea, Color.Blue, Color.Red);
		}
		#endregion // DrawMarginOutline
		
		#region BorderStyle
		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UIElementBorderStyle"/> for the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			// The border style always comes from the control; setting it throws.
			get { return this.PreviewControl.PageBorderStyleResolved; }

			set { throw new System.NotSupportedException(); }
		}
		#endregion BorderStyle

		#region InitAppearance
		/// <summary>
		/// Resolves the appearance for the preview page UI element.
		/// </summary>
		/// <param name="appearance"><see cref="Infragistics.Win.AppearanceData"/> to populate with appearance properties.</param>
		/// <param name="requestedProps">Indentifies the unresolved appearance properties.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.PreviewControl.ResolvePageAppearance(this.Page, ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion // InitAppearance

		#region DrawImageBackground
		/// <summary>
		/// Draws the image background for the element.
		/// </summary>
		/// <param name="drawParams">Parameters used to draw the element.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// The page's own Image is drawn over the appearance background through a separate
			// AppearanceData.
			base.DrawImageBackground(ref drawParams);

			AppearanceData ad = new AppearanceData();
			ad.ImageBackground = this.Page.Image;

			DrawUtility.DrawImageBackground( drawParams.Graphics,
				ref ad, drawParams.AlphaBlendMode, drawParams.InvalidRect,
				this, null );
		}
		#endregion // DrawImageBackground

		#region PositionChildElements
		/// <summary>
		/// Override of PositionChildElements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// always recalc since we need to add these each time
			this.ChildElements.Clear();

			Rectangle pageBounds = this.RectInsideBorders;

			if (pageBounds.Width > 0 && pageBounds.Height > 0)
			{
                UltraPrintPreviewControlBase control = this.PreviewControl;

				if (control != null && control.PageCount>0)
				{
					// calc the view box
					Rectangle rectViewBox = control.Metrics.GetViewBoxRect(this.Page, this);

					// An empty view box is kept (as Empty) while it holds mouse capture, so
					// dragging continues. Otherwise no child is added for it.
					if (rectViewBox.Width <= 0 || rectViewBox.Height <= 0)
					{
						if (((IUltraControlElement)control).MainUIElement.ElementWithMouseCapture == this.ViewBoxElement)
                            rectViewBox = Rectangle.Empty;
                        else 
							return;
					}

					// increment the size by the borders (both sides)
					if ( false == rectViewBox.IsEmpty )
						rectViewBox.Inflate( 2, 2 );
					this.ViewBoxElement.Rect = rectViewBox;

					// add the view box
					this.ChildElements.Add( this.ViewBoxElement );
				}
			}
		}
		#endregion PositionChildElements

		#region ClipChildren
		/// <summary>
		/// Returns true if the child elements are to be clipped to the element's visible rect.
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; }
		}
		#endregion // ClipChildren

		#region ClipRectChildren
		/// <summary>
		/// Returns the rectangle used to limit the child elements clipping.
		/// </summary>
		protected override Rectangle ClipRectChildren
		{
			get 
			{ 
				// return the full rect instead of the visible rect in 
				// case part of the view box is out of the rect (which it 
				// should be visible)
				return this.Rect;
			}
		}
		#endregion // ClipRectChildren

		#region OnMouseDown
		/// <summary>
		/// Infrastructure. Handles mouse down processing.
		/// </summary>
		/// <param name="e">Arguments containing information about the mouse event.</param>
		/// <param name="adjustableArea">Indicates whether the mouse location is within an element's adjustable area. True indicates its within the adjustable area.</param>
		/// <param name="captureMouseForElement">Element to capture mouse events for. Will be null for most elements.</param>
		/// <returns>True if the mouse down has been processed.</returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			UltraPrintPreviewControlBase ppControl = this.PreviewControl;

			if (ppControl == null)
				return false;

			// Left clicks go to Metrics first; other buttons, or clicks Metrics does not handle,
			// fall through to the base.
			if ( e.Button == MouseButtons.Left &&
				ppControl.Metrics.ProcessPageMouseDown(this, e, ref captureMouseForElement) )
				return true;

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}
		#endregion // OnMouseDown

		#region OnMouseUp
		/// <summary>
		/// Infrastructure. Handles mouse up processing.
		/// </summary>
		/// <param name="e">Arguments containing information about the mouse event.</param>
		/// <returns>True if the mouse up has been processed.</returns>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			UltraPrintPreviewControlBase ppControl = this.PreviewControl;

			if (ppControl == null)
				return false;

			return base.OnMouseUp (e);
		}
		#endregion // OnMouseUp

		#region IsAccessibleElement
		/// <summary>
		/// Returns true since the page element is accessible.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}
		#endregion // IsAccessibleElement

		#region AccessibilityInstance
		/// <summary>
		/// Returns the accessible object for the page.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get 
			{ 
				// Accessible objects are indexed from zero, while PageNumber starts at 1.
				return this.PreviewControl.Metrics.GetPageAccessibleObject(this.Page.PageNumber-1);
			}
		}
		#endregion // AccessibilityInstance

		#region GetContext
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			// Asking for an int context returns the page number.
			if (type == typeof(int))
				return this.Page.PageNumber;

			return base.GetContext (type, checkParentElementContexts);
		}
		#endregion // GetContext

		#region UIRole
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return Infragistics.Win.Misc.StyleUtils.GetRole( this.PreviewControl, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewPage );
			}
		}
		#endregion // UIRole
	}
}
