using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// UIElement for the view box in the page element.
	/// </summary>
	[ComVisible(true)]
	public class PreviewPageViewBoxUIElement : AdjustableUIElement
	{
		#region Private Members

		private bool viewBeingRepositioned;

		private Point mouseDownLocation;
		private int mouseDownScrollValueX;
		private int mouseDownScrollValueY;
		private Rectangle mouseDownInsideBorderRect;

		private Point lastMousePoint;
	
		/// <summary>
		/// Values captured at mouse down. Every move is computed from these, not from the previous
		/// move, so rounding does not accumulate.
		/// </summary>
		private ScrollRange mouseDownPreviewScrollRange;
		#endregion // Private Members

		#region Constructor
		/// <summary>
		/// Infrstucutre. Initializes a new <see cref="PreviewPageViewBoxUIElement"/>.
		/// </summary>
        /// <param name="parent">Parent element. Must be <see cref="PreviewPageUIElement"/>.</param>
        public PreviewPageViewBoxUIElement(PreviewPageUIElement parent) : base(parent, true, true) { }

		#endregion // Constructor

		#region PreviewControl
		private UltraPrintPreviewControlBase PreviewControl
		{
			get { return this.Control as UltraPrintPreviewControlBase; }
		}
		#endregion // PreviewControl

		#region Page
		private UltraPreviewPageInfo Page
		{
			get
			{
				return ((PreviewPageUIElement)this.Parent).Page;
			}
		}
		#endregion // Page

		#region BorderStyle
		/// <summary>
		/// Returns the <see cref="Infragistics.Win.UIElementBorderStyle"/> for the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.PreviewControl.PageViewBoxBorderStyleResolved; }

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
			UltraPrintPreviewThumbnail control = this.PreviewControl as UltraPrintPreviewThumbnail;

			if (control != null)
				control.ResolveViewBoxAppearance(ref appearance, ref requestedProps);

			// If the cursor is not resolved set it here.
			//
			if (Infragistics.Win.Misc.Utilities.ShouldSetAppearanceProperty(ref appearance, ref requestedProps, AppearancePropFlags.Cursor))
			{
				// While dragging, the cursor is a closed hand. Otherwise an open hand appears only
				// when the box can move: in Free mode, or in RestrictWithinPage mode when the box
				// does not already cover the whole page.
				if (this.viewBeingRepositioned)
					appearance.Cursor = this.PreviewControl.GetCursor(CursorType.HandClosed);
				else
				{
					ViewBoxDragMode dragMode = control != null ? control.ViewBoxDragModeResolved : ViewBoxDragMode.None;

					if ( ViewBoxDragMode.Free == dragMode ||
						( ViewBoxDragMode.RestrictWithinPage == dragMode && Rectangle.Intersect( this.RectInsideBorders, this.Parent.RectInsideBorders ) !=  this.Parent.RectInsideBorders ) )
					{
						appearance.Cursor = this.PreviewControl.GetCursor(CursorType.HandOpen);
					}
				}

				if (appearance.Cursor != null)
					requestedProps &= ~AppearancePropFlags.Cursor;
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion // InitAppearance

		#region Rect
		/// <summary>
		/// Returns the inside borders based on the element rect.
		/// </summary>
		public override Rectangle RectInsideBorders
		{
			get 
			{
				Rectangle rect = this.Rect;
				// The 2-pixel border inset pairs with the 2-pixel inflate in the parent's layout.
				rect.Inflate(-2, -2);
				return rect;
			}
		}
		#endregion // RectInsideBorders

		#region DrawBorders
		/// <summary>
		/// Draws the element's borders.
		/// </summary>
		/// <param name="drawParams">Parameters used to draw the element.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
            base.DrawBorders(ref drawParams);

			// A second border is drawn one pixel inside the base border, giving a two-pixel frame.
			drawParams.DrawBorders( this.BorderStyle, this.BorderSides, Rectangle.Inflate( this.Rect, -1, -1 ) );
		}
		#endregion // DrawBorders

		#region SupportsLeftRightAdjustmentsFromLeftBorder
		/// <summary>
		/// Determines whether the element can be modified with left/right resizing.
		/// </summary>
		protected override bool SupportsLeftRightAdjustmentsFromLeftBorder
		{
			get { return true; }
		}
		#endregion // SupportsLeftRightAdjustmentsFromLeftBorder

        #region SupportsUpDownAdjustmentsFromTopBorder
        /// <summary>
        /// Determines whether the element can be modified with up/down resizing.
        /// </summary>
        protected override bool SupportsUpDownAdjustmentsFromTopBorder
        {
            get { return true; }
        }
        #endregion // SupportsUpDownAdjustmentsFromTopBorder

		#region DrawAdjustmentBarWhileSizing
		/// <summary>
		/// Determines whether a line is drawn (using XOR) when resizing is being done live.
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			get { return false; }
		}
		#endregion // DrawAdjustmentBarWhileSizing

		#region Adjustable
		/// <summary>
		/// Returns if this element is adjustable.
		/// </summary>
		public override bool Adjustable
		{
			get { return false; }
		}
		#endregion // Adjustable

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
			if ( this.InternalProcessMouseDown( e, adjustableArea, ref captureMouseForElement ) )
				return true;

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}
		#endregion // OnMouseDown

		#region OnMouseMove
		/// <summary>
		/// Infrastructure. Handles mouse move processing.
		/// </summary>
		/// <param name="e">Arguments containing information about the mouse event.</param>
		protected internal override void OnMouseMove(MouseEventArgs e)
		{
			// Identical mouse points are ignored to avoid repeated scroll and repaint work.
			if (this.viewBeingRepositioned && this.lastMousePoint != new Point(e.X, e.Y) )
			{
				// get the page rect
				Rectangle pageRect = this.Parent.RectInsideBorders;

				Rectangle ppInsideRect = this.mouseDownInsideBorderRect;

				// calc the new location of the inside border rect based on the current mouse location.
				Rectangle ppInsideRectNew = ppInsideRect;
				int deltaMouse_x = e.X - this.mouseDownLocation.X;
				int deltaMouse_y = e.Y - this.mouseDownLocation.Y;

				// store the mouse location
				this.lastMousePoint = new Point(e.X, e.Y);

				ppInsideRectNew.Offset(deltaMouse_x, deltaMouse_y);

				ControlUIElementBase cue = this.ControlElement;
				UltraPrintPreviewThumbnail ctrl = cue.Control as UltraPrintPreviewThumbnail;

				// The control is cast without a null check, so this drag path assumes a thumbnail
				// control; a drag only starts when the control is a thumbnail.
				bool isRestrictedWithinPage = (ctrl.ViewBoxDragModeResolved == ViewBoxDragMode.RestrictWithinPage);

				// if we are restricting the location of the viewbox within the page
				// then make sure it stays within the page when panning
				if (isRestrictedWithinPage)
				{
					// In restricted mode the box is shifted back inside the page. Right and bottom
					// are checked first, so when the box is larger than the page its right or
					// bottom edge is aligned.
					if (ppInsideRectNew.Right > pageRect.Right)
						ppInsideRectNew.X -= (ppInsideRectNew.Right - pageRect.Right);
					else if (ppInsideRectNew.Left < pageRect.Left)
						ppInsideRectNew.X -= (ppInsideRectNew.Left - pageRect.Left);

					if (ppInsideRectNew.Bottom > pageRect.Bottom)
						ppInsideRectNew.Y -= (ppInsideRectNew.Bottom - pageRect.Bottom);
					else if (ppInsideRectNew.Top < pageRect.Top)
						ppInsideRectNew.Y -= (ppInsideRectNew.Top - pageRect.Top);
				}

				// The offsets are passed relative to the mouse-down rectangle, together with the
				// starting scroll values and range.
				if (ctrl.Metrics.ScrollPreviewControl(this.Page, ppInsideRectNew.Left - ppInsideRect.Left, 
					ppInsideRectNew.Top - ppInsideRect.Top,
					this.mouseDownScrollValueX, this.mouseDownScrollValueY,
					isRestrictedWithinPage,
					this.mouseDownPreviewScrollRange ) )
				{
					// if the mouse action caused a change in the preview control, then redraw it
					//
					
					cue.DirtyChildElements(false);
					cue.Control.Invalidate(this.Parent.Rect);
					// Update forces an immediate repaint so the thumbnail follows the drag.
					cue.Control.Update();
				}
			}

			base.OnMouseMove (e);
		}
		#endregion // OnMouseMove

		#region OnMouseUp
		/// <summary>
		/// Infrastructure. Handles mouse up processing.
		/// </summary>
		/// <param name="e">Arguments containing information about the mouse event.</param>
		/// <returns>True if the mouse up has been processed.</returns>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			if (this.viewBeingRepositioned)
			{
	
				UltraPrintPreviewThumbnail t = this.ControlElement.Control as UltraPrintPreviewThumbnail;

				if ( null != t && null != t.PreviewControl )
				{
					// Only a drag that actually changed a scroll position adds a history entry.
					if ( this.mouseDownScrollValueX != t.PreviewControl.Metrics.HorizontalScrollInfo.Value
						 || this.mouseDownScrollValueY != t.PreviewControl.Metrics.VerticalScrollInfo.Value )
					{
						// add scroll positioning to the history only if
						// the scrollposition was actually changed.
						//
						t.PreviewControl.Metrics.AddToViewHistory();
					}
				}

				if ( null != t )
					t.EnsureCurrentPreviewPageIsInView();

				this.OnRepositionEnded();
			}


			return base.OnMouseUp (e);
		}
		#endregion // OnMouseUp

		#region OnCaptureAborted
		/// <summary>
		/// Indicates that the capture has been lost by the specified UIElement.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			if (this.viewBeingRepositioned)
				this.OnRepositionEnded();

			base.OnCaptureAborted ();
		}
		#endregion // OnCaptureAborted

		#region CancelCaptureOnEscape
		/// <summary>
		/// Indicates whether the capture should be aborted if the escape key is pressed.
		/// </summary>
		public override bool CancelCaptureOnEscape
		{
			get 
			{
				// Escape does not cancel capture mid-drag, so scroll state and history remain
				// consistent.
				if (this.viewBeingRepositioned)
					return false;

				return true;
			}
		}
		#endregion // CancelCaptureOnEscape

		#region UIRole
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return Infragistics.Win.Misc.StyleUtils.GetRole( this.PreviewControl, Infragistics.Win.Misc.StyleUtils.Role.PrintPreviewPageViewBox );
			}
		}
		#endregion // UIRole

		#region InternalProcessMouseDown
		/// <summary>
		/// Starts a drag on a left click outside the adjustable area. It returns true for every
		/// such click, even when no drag starts.
		/// </summary>
		internal bool InternalProcessMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// check for view moving here. Don't check for adjustable area since there isnt any adjustment
			if ( !adjustableArea && e.Button == MouseButtons.Left )
            {
				ControlUIElementBase ctrlElement = this.ControlElement;

				if ( ctrlElement != null && ctrlElement.Control is UltraPrintPreviewThumbnail )
				{
					UltraPrintPreviewThumbnail ctrl = ctrlElement.Control as UltraPrintPreviewThumbnail;

					ViewBoxDragMode dragMode = ctrl != null ? ctrl.ViewBoxDragModeResolved : ViewBoxDragMode.None;

					if ( null != ctrl && null != ctrl.PreviewControl )
					{
						if ( ViewBoxDragMode.Free == dragMode || 
							( ViewBoxDragMode.RestrictWithinPage == dragMode && Rectangle.Intersect( this.RectInsideBorders, this.Parent.RectInsideBorders ) !=  this.Parent.RectInsideBorders ) )
						{
							this.viewBeingRepositioned = true;

							this.mouseDownLocation = new Point(e.X, e.Y);
							this.lastMousePoint = this.mouseDownLocation;

							// Capture is taken before the scroll state is recorded. The check
							// further down ends the reposition if capture was not obtained.
							ctrlElement.CaptureMouseForElement(this);

							this.mouseDownScrollValueX = ctrl.PreviewControl.Metrics.HorizontalScrollInfo.Value;
							this.mouseDownScrollValueY = ctrl.PreviewControl.Metrics.VerticalScrollInfo.Value;

							this.mouseDownInsideBorderRect = this.RectInsideBorders;

							PreviewPageUIElement pe = this.GetAncestor( typeof( PreviewPageUIElement ) ) as PreviewPageUIElement;
							
							// Without an ancestor page element, the scroll range falls back to
							// Empty.
							if ( null != pe )
								this.mouseDownPreviewScrollRange = ctrl.PreviewControl.Metrics.CalculatePageScrollRange( pe.Page );
							else
								this.mouseDownPreviewScrollRange = ScrollRange.Empty;
						}
					}

					if( ctrlElement.ElementWithMouseCapture == this)
					{
	                    captureMouseForElement = this;
						Cursor.Current = this.Cursor;
					}
					else
						this.OnRepositionEnded();
				}

				return true;
			}

			return false;
		}
		#endregion // InternalProcessMouseDown

		#region OnRepositionEnded
		/// <summary>
		/// Clears all drag state and dirties the whole page area so the thumbnail redraws without
		/// remnants of the drag.
		/// </summary>
		private void OnRepositionEnded()
		{
			this.viewBeingRepositioned = false;
			this.mouseDownLocation = Point.Empty;
			this.mouseDownInsideBorderRect = Rectangle.Empty;
			this.mouseDownScrollValueX = 0;
			this.mouseDownScrollValueY = 0;
			this.lastMousePoint = new Point(0, 0);

			// dirty the whole area so the entire thumbnail area gets refreshed.
			//
			PreviewPageAreaUIElement area = this.GetAncestor( typeof( PreviewPageAreaUIElement ) ) as PreviewPageAreaUIElement;

			if ( null != area )
				area.DirtyChildElements( true );
		}
		#endregion OnRepositionEnded
	}
}
